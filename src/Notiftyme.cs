/*
 * Schedules a local Android notification through a Java class when the app is paused, and cancels
 * it when the app wakes or resumes. OnApplicationPause drives the cycle: true calls NotifyMe and
 * false calls CancelNotify. Awake also cancels, so a reminder left from the previous session is
 * cleared at start. NotifyMe picks the title from the Inspector flags, in a Free or Pro form, and
 * the text either fixed or taken in turn from HunterDinoMessage.
 */
using UnityEngine;

public class Notiftyme : MonoBehaviour {

    public bool FreeVersion;  //Free 10 Level Version


    [Header("Jurassic Free Fall Game")]
    public bool JurassicFreeFall;  //Jurassic

    [Header("Zombie Games")]
    public bool ZombieGame;  //Zombie Game
    public bool ZombieFortress;  //Zombie Fortress
    public bool ZombieDinoGame;  //Zombie Dino
    public bool ZombieIceAgeGame;  //Zombie IceAge Game
    public bool ZombieSafariGame;
    public bool ZombieTrophyGame;

    [Header("Assassin Game")]
    public bool AssassinGame;  //Dino Assassin Game

    [Header("Hunter Games")]
    public bool HunterGame; //Hunter Game family
    public bool IceAgeGame;  //IceAge Hunter 
    public bool Safari2Game;
    public bool Dino2Game;
    public bool TrophyHuntGame;

    [Header("Legacy Games")]
    public bool DinoSafariGame; //Dino Safari Game
    public bool Safari4x4Game;  // 4x4 Game 

    /// <summary>
    /// Name, Title and Message keep whatever NotifyMe last assigned. With no game flag set, the
    /// name is the initializer or the previous call's name.
    /// </summary>
    string Name = "Jurassic Free Fall";
    string Title = "Come back and PLAY!";
    string Message = "Full set of lives!";
    /// <summary>
    /// Index into HunterDinoMessage. It starts at its Inspector value, advances once per NotifyMe
    /// when ZombieGame or HunterGame is set, and wraps from 15 back to 0. It therefore cycles over
    /// 0 to 14, and the array needs at least 15 entries. It is not saved, so each launch restarts
    /// from the Inspector value.
    /// </summary>
    public int MessgaeNo;
    public string[] HunterDinoMessage;

    // Use this for initialization
    void Awake()
    {
        CancelNotify();
    }

    void Start()
    {
        //Nothing Here
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and false when it returns.
    /// Scheduling only on pause keeps a reminder from firing while the game is open.
    /// </summary>
    void OnApplicationPause(bool PauseStatus)
    {
        if (PauseStatus)
            NotifyMe();
        else
            CancelNotify();
    }
    public void CancelNotify()
    {
       // Asks the same native notifier class that NotifyMe uses to drop the pending reminder.
       AndroidJavaObject notifier = new AndroidJavaObject( "com.zeljkosassets.notifications.Notifier" ); 
       notifier.CallStatic( "cancelNotification" ); //Clear the reminder in the Java Program
    }

    public void NotifyMe()
    {
       AndroidJavaObject notifier = new AndroidJavaObject( "com.zeljkosassets.notifications.Notifier" ); 

        //Game Name
        if (JurassicFreeFall == true)
        {
            Name = "Jurassic Free Fall";
        }

        //Free Version
        if (FreeVersion == true)
        {
            // The game checks are separate ifs, so when several flags are set the last match in
            // this list sets Name; the Pro list below follows the same order.
            if (ZombieFortress == true)
            {
                Name = "Zombie Fortress";
            }
            if (ZombieDinoGame == true)
            {
                Name = "Zombie Fortress : Dino";
            }
            if (ZombieIceAgeGame == true)
            {
                Name = "Zombie Fortress : Ice Age";
            }
            if (ZombieSafariGame == true)
            {
                Name = "Zombie Fortress : Safari";
            }
            if (ZombieTrophyGame == true)
            {
                Name = "Zombie Fortress : Trophy";
            }
            if (AssassinGame == true)
            {
                Name = "Dinosaur Assassin";
            }
            if (IceAgeGame == true)
            {
                Name = "Ice Age Hunter";
            }
            if (Safari2Game == true)
            {
                Name = "Safari 2";
            }
            if (Dino2Game == true)
            {
                Name = "Dino Safari 2";
            }
            if (TrophyHuntGame == true)
            {
                Name = "Trophy Hunt";
            }
            if (DinoSafariGame == true)
            {
                Name = "Dinosaur Safari";
            }
            if (Safari4x4Game == true)
            {
                Name = "4x4 Safari";
            }
        }
        else
        {
            //Pro Version
            //Buy Version
            //Real Version
            if (ZombieFortress == true)
            {
                Name = "Zombie Fortress Pro";
            }
            if (ZombieDinoGame == true)
            {
                Name = "Zombie Fortress : Dino Pro";
            }
            if (ZombieIceAgeGame == true)
            {
                Name = "Zombie Fortress : Ice Age Pro";
            }
            if (ZombieSafariGame == true)
            {
                Name = "Zombie Fortress : Safari Pro";
            }
            if (ZombieTrophyGame == true)
            {
                Name = "Zombie Fortress : Trophy Pro";
            }
            if (AssassinGame == true)
            {
                Name = "Dinosaur Assassin Pro";
            }
            if (IceAgeGame == true)
            {
                Name = "Ice Age Hunter Pro";
            }
            if (Safari2Game == true)
            {
                Name = "Safari 2 Pro";
            }
            if (Dino2Game == true)
            {
                Name = "Dino Safari 2 Pro";
            }
            if (TrophyHuntGame == true)
            {
                Name = "Trophy Hunt Pro";
            }
            if (DinoSafariGame == true)
            {
                Name = "Dinosaur Safari Pro";
            }
            if (Safari4x4Game == true)
            {
                Name = "4x4 Safari Pro";
            }

        }




        //Title of Messgage
        Title = "Come back and PLAY!";

        //Message
        if (JurassicFreeFall == true)
        {
            Message = "Come back and PLAY! Full set of lives!";
        }

        //Hunter Games
        if ((ZombieGame == true) || (HunterGame == true))
        {
            // Runs after the JurassicFreeFall message and replaces it when a family flag is also
            // set. The entry is read before the increment: with MessgaeNo at 14, entry 14 is used,
            // the counter becomes 15 and resets to 0, so the next pause shows entry 0.
            Message = HunterDinoMessage[MessgaeNo];  //Store the Notification in a floating array
            MessgaeNo++; //Advance the floating arrays
            if (MessgaeNo > 14)
            {
                MessgaeNo = 0; //Reset Notifications if we have more than 15
            }
        }

      // 3*60*60 evaluates to 10800, which is three hours if the Java method counts seconds.
      notifier.CallStatic( "sendNotification", Name, Title, Message,3*60*60 ); //Send the Data to Java Program
    }
}
