/*
 * Loads platform, store and game-variant flags from PlayerPrefs when the object wakes, then uses
 * them to build a store identifier and show a native rate-this-app dialog. Every flag except
 * IosVersion is overwritten in Awake by its stored value, so the Inspector settings of those flags
 * do not survive into play. DoRateMe must run after Awake: it reads only these fields and picks an
 * Apple ID for iPhone or iPad builds and a market URL for Android builds. OnRatePopUpClose then
 * writes the user's answer back to PlayerPrefs, and the purchase helpers build native message
 * boxes.
 */
using UnityEngine;

public class Etc : MonoBehaviour {


    public bool LowVersion;   //Lower Pixal Version

    //Derived Version
    public bool StreamVersion; //Special Version for Streaming
    public bool KindleVersion; //Kindle Version
    public bool AmazonVersion; //Amazon Version

    /// <summary>
    /// IpadVersion and IphoneVersion decide whether DoRateMe fills AppleID and which ID set it
    /// uses; when both are true, the iPhone branch is taken.
    /// </summary>
    public bool IpadVersion;
    public bool IphoneVersion;
    public bool UniversalVersion;

    /// <summary>
    /// FreeVersion chooses between the Free and the Pro ID of every game in DoRateMe; when it is
    /// false, the Pro IDs are used.
    /// </summary>
    public bool FreeVersion;  //Free 10 Level Version
    public bool PCVersion;  //PC Version
    public bool MacVersion;  //Mac Version

    /// <summary>
    /// When true, DoRateMe rebuilds AndroidID as a market URL and passes it to the popup.
    /// </summary>
    public bool AndroidVersion; //Android Version
    public bool BlackBerryVersion;  //Blackberry Version

    public bool Win8Version;  //Windows8 Version
    public bool WP8Version;  //Windows Mobile 8
    public bool IosVersion;

    /// <summary>
    /// DoRateMe tests these game flags one after another without else. When more than one is true,
    /// the Apple ID comes from the last match in its order, and the Android URL gets one package
    /// name appended for each match.
    /// </summary>
    [Header("Versions")]
    public bool ZombieGame;  //Zombie Game
    public bool ZombieFortress;  //Zombie Fortress
    public bool ZombieDinoGame;  //Zombie Dino
    public bool ZombieIceAgeGame;  //Zombie IceAge Game
    public bool ZombieSafariGame;
    public bool ZombieTrophyGame;

    public bool AssassinGame;  //Dino Assassin Game

    public bool IceAgeGame;  //IceAge Hunter 
    public bool Safari2Game;
    public bool Dino2Game;
    public bool TrophyHuntGame;

    public bool DinoSafariGame; //Dino Safari Game
    public bool Safari4x4Game;  // 4x4 Game

    /// <summary>
    /// Scratch value reused for every PlayerPrefs read in Awake; afterwards it holds only the last
    /// key's value.
    /// </summary>
    int PrefAm;
    /// <summary>
    /// Result of DoRateMe for iPhone and iPad builds. It is never cleared first, so when no game
    /// flag matches it keeps its previous or Inspector value.
    /// </summary>
    public string AppleID;
    /// <summary>
    /// Rebuilt on each DoRateMe call for Android builds as the market prefix followed by package
    /// names; with no game flag set it is the prefix alone.
    /// </summary>
    public string AndroidID;

    /// <summary>
    /// Header attributes only group fields in the Inspector. Each store ID is a serialized public
    /// string, so a value entered in the Inspector replaces the initializer, and DoRateMe uses that
    /// value.
    /// </summary>
    [Header("Zombie Versions")]
    [Header("Rate Me ID's - Apple")]
    public string ZombieFortressFreeItunesID = "950709484";
    public string ZombieFortressProItunesID = "950692414";

    public string ZombieDinoFreeItunesID = "950709912";
    public string ZombieDinoProItunesID = "950692986";

    public string ZombieIceAgeFreeItunesID = "950715245";
    public string ZombieIceAgeProItunesID = "950697252";

    public string ZombieSafariFreeItunesID = "950715482";
    public string ZombieSafariProItunesID = "950697144";

    public string ZombieTrophyFreeItunesID = "950715570";
    public string ZombieTrophyProItunesID = "950709656";

    [Header("Hunter Versions")]
    public string AssassinFreeItunesID = "665733177";
    public string AssassinProItunesID = "507873304";
    /// <summary>
    /// iPad builds use HD IDs for four games (AssassinGame, Safari2Game, DinoSafariGame,
    /// Safari4x4Game). The other games share one Apple ID across iPhone and iPad.
    /// </summary>
    public string AssassinHDProItunesID = "507873376";
    public string AssassinHDFreeItunesID = "665733862";

    public string DinoSafariProItunesID = "443129066";
    public string DinoSafariFreeItunesID = "458239646";
    public string DinoSafariHDProItunesID = "465024166";
    public string DinoSafariHDFreeItunesID = "467607764";

    public string Safari4x4ProItunesID = "392611718";
    public string Safari4x4nFreeItunesID = "398259537";
    public string Safari4x4HDProItunesID = "465242186";
    public string Safari4x4HDFreeItunesID = "498796455";

    public string IceAgeProItunesID = "765755514";
    public string IceAgeFreeItunesID = "765749606";

    public string Safari2ProItunesID = "545173330";
    public string Safari2FreeItunesID = "552798188";
    public string Safari2HDProItunesID = "545176254";
    public string Safari2HDFreeItunesID = "552798332";

    public string Dino2ProItunesID = "765840910";
    public string Dino2FreeItunesID = "765834179";

    public string TrophyHuntProItunesID = "326312820";
    public string TrophyHuntFreeItunesID = "765813973";

    [Header("Rate Me ID's - Android")]
    [Header("Zombie Versions")]
    public string ZombieFortressFreeAndroidID = "com.fenvavel.zombiefortressfree";
    /// <summary>
    /// These are bare package names. DoRateMe prepends the market details prefix, so they must not
    /// carry a prefix of their own.
    /// </summary>
    public string ZombieFortressProAndroidID = "com.fenvavel.zombiefortresspro";

    public string ZombieDinoFreeAndroidID = "com.fenvavel.zombiefortressdinofree";
    public string ZombieDinoProAndroidID = "com.fenvavel.zombiefortressdinopro";

    public string ZombieIceAgeFreeAndroidID = "com.fenvavel.zombiefortressiceagefree";
    public string ZombieIceAgeProAndroidID = "com.fenvavel.zombiefortressiceagepro";

    public string ZombieSafariFreeAndroidID = "com.fenvavel.zombiefortresssafarifree";
    public string ZombieSafariProAndroidID = "com.fenvavel.zombiefortresssafaripro";

    public string ZombieTrophyFreeAndroidID = "com.fenvavel.zombiefortresstrophyfree";
    public string ZombieTrophyProAndroidID = "com.fenvavel.zombiefortresstrophypro";

    [Header("Hunter Versions")]
    public string AssassinProAndroidID = "com.bravetia.dinosaurassassinhd";
    /// <summary>
    /// Unlike the Apple set, Android has a single ID per game and edition, with no separate HD
    /// variant.
    /// </summary>
    public string AssassinFreeAndroidID = "com.bravetia.dinosaurassassinfree";

    public string IceAgeProAndroidID = "com.fenvavel.iceagehunterpro";
    public string IceAgeFreeAndroidID = "com.fenvavel.iceagehunter";

    public string Safari2ProAndroidID = "com.bravetia.safari2";
    public string Safari2FreeAndroidID = "com.bravetia.safari2androidfree";

    public string Dino2ProAndroidID = "com.fenvavel.dinosafari2pro";
    public string Dino2FreeAndroidID = "com.fenvavel.dinosafari2";

    public string TrophyHuntProAndroidID = "com.trophyhuntpro";
    public string TrophyHuntFreeAndroidID = "com.trophyhunt";

    public string DinoSafariProAndroidID = "com.bravetia.dinosaursafari";
    public string DinoSafariFreeAndroidID = "com.bravetia.dinosaursafarifree";

    public string Safari4x4ProAndroidID = "com.bravetia.jeepsafari";
    public string Safari4x4nFreeAndroidID = "com.bravetia.jeepsafarifree";

    // Use this for initialization
    //FIRST
    public void Awake()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so on a fresh install every
        // flag reads as false. Only a stored value of exactly 1 turns a flag on; any other number,
        // such as 2 or -1, counts as false.
        PrefAm = PlayerPrefs.GetInt("LowVersion");
        if (PrefAm == 1)
        {
            LowVersion = true;  //Low Version
        }
        else
        {
            LowVersion = false;  //Normal and Higher Versions
        }

        PrefAm = PlayerPrefs.GetInt("StreamVersion");
        if (PrefAm == 1)
        {
            StreamVersion = true;  //Stream Version Activation
        }
        else
        {
            StreamVersion = false;
        }

        PrefAm = PlayerPrefs.GetInt("KindleVersion");
        if (PrefAm == 1)
        {
            KindleVersion = true;  //Kindle At Activation
        }
        else
        {
            KindleVersion = false;
        }

        PrefAm = PlayerPrefs.GetInt("AmazonVersion");
        if (PrefAm == 1)
        {
            AmazonVersion = true;  //Amazon Store Activation
        }
        else
        {
            AmazonVersion = false;
        }

        // The iPad and iPhone keys are read independently, so both may be 1; DoRateMe then follows
        // the iPhone branch.
        PrefAm = PlayerPrefs.GetInt("IpadVersion");
        if (PrefAm == 1)
        {
            IpadVersion = true;  //iStore Version
        }
        else
        {
            IpadVersion = false;  //iPhone Version
        }

        PrefAm = PlayerPrefs.GetInt("IphoneVersion");
        if (PrefAm == 1)
        {
            IphoneVersion = true;  //iStore Version
        }
        else
        {
            IphoneVersion = false;
        }

        PrefAm = PlayerPrefs.GetInt("UniversalVersion");
        if (PrefAm == 1)
        {
            UniversalVersion = true;  //iStore Version
        }
        else
        {
            UniversalVersion = false;
        }

        PrefAm = PlayerPrefs.GetInt("FreeVersion");
        if (PrefAm == 1)
        {
            FreeVersion = true;  //Free Version
        }
        else
        {
            FreeVersion = false;  //Pro Version
        }

        PrefAm = PlayerPrefs.GetInt("PCVersion");
        if (PrefAm == 1)
        {
            PCVersion = true;  //PC Version
        }
        else
        {
            PCVersion = false;  // Not PC Version
        }

        PrefAm = PlayerPrefs.GetInt("MacVersion");
        if (PrefAm == 1)
        {
            MacVersion = true;  //Mac Version
        }
        else
        {
            MacVersion = false;  //Not Mac Version
        }

        PrefAm = PlayerPrefs.GetInt("AndroidVersion");
        if (PrefAm == 1)
        {
            AndroidVersion = true;  //Android Version
        }
        else
        {
            AndroidVersion = false;  //Not Android Version
        }

        PrefAm = PlayerPrefs.GetInt("BlackBerryVersion");
        if (PrefAm == 1)
        {
            BlackBerryVersion = true;  // Blackberry Version
        }
        else
        {
            BlackBerryVersion = false;  //Not Blackberry Version
        }

        PrefAm = PlayerPrefs.GetInt("Win8Version");
        if (PrefAm == 1)
        {
            Win8Version = true;  // Windows8 Version
        }
        else
        {
            Win8Version = false;  //Not Windows8 Version
        }

        PrefAm = PlayerPrefs.GetInt("WP8Version");
        if (PrefAm == 1)
        {
            WP8Version = true;  //Windows Phone 8 Version
        }
        else
        {
            WP8Version = false;  //Not Windows Phone Version
        }

        // Each game key string matches its field name exactly. Renaming a field does not change
        // which PlayerPrefs key is read; the string must be edited as well.
        PrefAm = PlayerPrefs.GetInt("ZombieGame");
        if (PrefAm == 1)
        {
            ZombieGame = true;  //Zombie Game
        }
        else
        {
            ZombieGame = false;
        }

        PrefAm = PlayerPrefs.GetInt("ZombieFortress");
        if (PrefAm == 1)
        {
            ZombieFortress = true;  //Zombie Fortress Version
        }
        else
        {
            ZombieFortress = false;
        }

        PrefAm = PlayerPrefs.GetInt("ZombieDinoGame");
        if (PrefAm == 1)
        {
            ZombieDinoGame = true;  //Zombie Dino Version
        }
        else
        {
            ZombieDinoGame = false;
        }

        PrefAm = PlayerPrefs.GetInt("ZombieIceAgeGame");
        if (PrefAm == 1)
        {
            ZombieIceAgeGame = true;  //Zombie IceAge Version
        }
        else
        {
            ZombieIceAgeGame = false;
        }

        PrefAm = PlayerPrefs.GetInt("ZombieSafariGame");
        if (PrefAm == 1)
        {
            ZombieSafariGame = true;  //Zombie Safari Version
        }
        else
        {
            ZombieSafariGame = false;
        }

        PrefAm = PlayerPrefs.GetInt("ZombieTrophyGame");
        if (PrefAm == 1)
        {
            ZombieTrophyGame = true;  //Zombie Trophy Version
        }
        else
        {
            ZombieTrophyGame = false;
        }

        PrefAm = PlayerPrefs.GetInt("AssassinGame");
        if (PrefAm == 1)
        {
            AssassinGame = true;  //Assassin Game
        }
        else
        {
            AssassinGame = false;  //Not Assassin Game
        }

        PrefAm = PlayerPrefs.GetInt("IceAgeGame");
        if (PrefAm == 1)
        {
            IceAgeGame = true;  //IceAge Game
        }
        else
        {
            IceAgeGame = false;  //Not IceAge
        }

        PrefAm = PlayerPrefs.GetInt("Safari2Game");
        if (PrefAm == 1)
        {
            Safari2Game = true;  //Safari 2 Game
        }
        else
        {
            Safari2Game = false;  //Not Safari 2
        }

        PrefAm = PlayerPrefs.GetInt("Dino2Game");
        if (PrefAm == 1)
        {
            Dino2Game = true;  //Dino Safari 2 Game
        }
        else
        {
            Dino2Game = false;  //Not Dino Safari 2
        }

        PrefAm = PlayerPrefs.GetInt("TrophyHuntGame");
        if (PrefAm == 1)
        {
            TrophyHuntGame = true;  //Trophy Hunt
        }
        else
        {
            TrophyHuntGame = false;  //Not Trophy Hunt
        }

        PrefAm = PlayerPrefs.GetInt("DinoSafariGame");
        if (PrefAm == 1)
        {
            DinoSafariGame = true;  //Dino Safari Game
        }
        else
        {
            DinoSafariGame = false;  //Not Dino Safari
        }

        PrefAm = PlayerPrefs.GetInt("Safari4x4Game");
        if (PrefAm == 1)
        {
            Safari4x4Game = true;  // Safari 4x4 Game
        }
        else
        {
            Safari4x4Game = false; // Not Safari 4x4 
        }
    }

    /// <summary>
    /// Requires Awake to have filled the flags. Builds AppleID and/or AndroidID from them, creates
    /// the rate dialog, gives it the store target for each active platform, and starts it;
    /// OnRatePopUpClose receives the answer.
    /// </summary>
    public void DoRateMe()
    {

        //Zombie Fortress

        if (IphoneVersion || IpadVersion)
        {
            // Worked example: with ZombieFortress and FreeVersion true, AppleID becomes
            // ZombieFortressFreeItunesID; with FreeVersion false, the same path gives
            // ZombieFortressProItunesID.
            if (ZombieFortress == true)
            {
                if (FreeVersion == true)
                {
                    AppleID = ZombieFortressFreeItunesID;
                }
                else
                {
                    AppleID = ZombieFortressProItunesID;
                }
            }

            //Zombie Dino
            if (ZombieDinoGame == true)
            {
                if (FreeVersion == true)
                {
                    AppleID = ZombieDinoFreeItunesID;
                }
                else
                {
                    AppleID = ZombieDinoProItunesID;
                }
            }

            //Zombie Ice Age
            if (ZombieIceAgeGame == true)
            {
                if (FreeVersion == true)
                {
                    AppleID = ZombieIceAgeFreeItunesID;
                }
                else
                {
                    AppleID = ZombieIceAgeProItunesID;
                }
            }

            //Zombie Safari
            if (ZombieSafariGame == true)
            {
                if (FreeVersion == true)
                {
                    AppleID = ZombieSafariFreeItunesID;
                }
                else
                {
                    AppleID = ZombieSafariProItunesID;
                }
            }

            //Zombie Trophy
            if (ZombieTrophyGame == true)
            {
                if (FreeVersion == true)
                {
                    AppleID = ZombieTrophyFreeItunesID;
                }
                else
                {
                    AppleID = ZombieTrophyProItunesID;
                }
            }



            //Assassinating Dinosaurs
            if (IphoneVersion == true)
            {
                // Inside this branch IphoneVersion is true, so the four games below get their
                // phone IDs. The else branch runs only when IpadVersion alone is true, and it uses
                // the HD IDs instead.
                if (AssassinGame == true)
                {
                    if (FreeVersion == true)
                    {
                        AppleID = AssassinFreeItunesID;
                    }
                    else
                    {
                        AppleID = AssassinProItunesID;
                    }
                }

                if (Safari2Game == true)
                {
                    if (FreeVersion == true)
                    {
                        AppleID = Safari2FreeItunesID;
                    }
                    else
                    {
                        AppleID = Safari2ProItunesID;
                    }
                }

                //Dino Safari
                if (DinoSafariGame == true)
                {
                    if (FreeVersion == true)
                    {
                        AppleID = DinoSafariFreeItunesID;
                    }
                    else
                    {
                        AppleID = DinoSafariProItunesID;
                    }
                }

                //Safari 4x4
                if (Safari4x4Game == true)
                {

                    if (FreeVersion == true)
                    {
                        AppleID = Safari4x4nFreeItunesID;
                    }
                    else
                    {
                        AppleID = Safari4x4ProItunesID;
                    }
                }
            }
            else
            {
                // iPad-only path: the same four games as the iPhone branch, each mapped to its HD
                // Free or HD Pro ID.
                if (AssassinGame == true)
                {
                    if (FreeVersion == true)
                    {
                        AppleID = AssassinHDFreeItunesID;
                    }
                    else
                    {
                        AppleID = AssassinHDProItunesID;
                    }
                }

                if (Safari2Game == true)
                {
                    if (FreeVersion == true)
                    {
                        AppleID = Safari2HDFreeItunesID;
                    }
                    else
                    {
                        AppleID = Safari2HDProItunesID;
                    }
                }

                //Dino Safari
                if (DinoSafariGame == true)
                {
                    if (FreeVersion == true)
                    {
                        AppleID = DinoSafariHDFreeItunesID;
                    }
                    else
                    {
                        AppleID = DinoSafariHDProItunesID;
                    }
                }

                //Safari 4x4
                if (Safari4x4Game == true)
                {
                    if (FreeVersion == true)
                    {
                        AppleID = Safari4x4HDFreeItunesID;
                    }
                    else
                    {
                        AppleID = Safari4x4HDProItunesID;
                    }
                }
            }

            //IceAge Hunter
            if (IceAgeGame == true)
            {
                // From here on the IDs do not depend on iPhone versus iPad, so IceAgeGame,
                // Dino2Game and TrophyHuntGame resolve the same on both devices. These checks run
                // after the device split, so they override an ID set there.
                if (FreeVersion == true)
                {
                    AppleID = IceAgeFreeItunesID;
                }
                else
                {
                    AppleID = IceAgeProItunesID;
                }
            }

            //Dino Safari 2
            if (Dino2Game == true)
            {
                if (FreeVersion == true)
                {
                    AppleID = Dino2FreeItunesID;
                }
                else
                {
                    AppleID = Dino2ProItunesID;
                }
            }

            //Trophy Hunt
            if (TrophyHuntGame == true)
            {

                if (FreeVersion == true)
                {
                    AppleID = TrophyHuntFreeItunesID;
                }
                else
                {
                    AppleID = TrophyHuntProItunesID;
                }
            }
        }

        // Android is checked separately from the Apple devices, so a build with both kinds of flag
        // set fills both AppleID and AndroidID.
        if (AndroidVersion == true)
        {
            // Resetting to the bare prefix on each call keeps package names from earlier calls
            // from stacking up. Each matching game flag below then appends its package name; for
            // example, ZombieDinoGame with FreeVersion false yields the prefix followed by
            // ZombieDinoProAndroidID.
            AndroidID = "market://details?id=";

            if (ZombieFortress == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + ZombieFortressFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + ZombieFortressProAndroidID;
                }
            }

            if (ZombieDinoGame == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + ZombieDinoFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + ZombieDinoProAndroidID;
                }
            }

            if (ZombieIceAgeGame == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + ZombieIceAgeFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + ZombieIceAgeProAndroidID;
                }
            }

            if (ZombieSafariGame == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + ZombieSafariFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + ZombieSafariProAndroidID;
                }
            }

            if (ZombieTrophyGame == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + ZombieTrophyFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + ZombieTrophyProAndroidID;
                }
            }


            //Assassinating Dinosaurs
            if (AssassinGame == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + AssassinFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + AssassinProAndroidID;
                }
            }

            //IceAge Hunter
            if (IceAgeGame == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + IceAgeFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + IceAgeProAndroidID;
                }
            }

            //Safari 2
            if (Safari2Game == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + Safari2FreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + Safari2ProAndroidID;
                }
            }

            //Dino Safari 2
            if (Dino2Game == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + Dino2FreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + Dino2ProAndroidID;
                }
            }

            //Trophy Hunt
            if (TrophyHuntGame == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + TrophyHuntFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + TrophyHuntProAndroidID;
                }
            }

            //Dino Safari
            if (DinoSafariGame == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + DinoSafariFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + DinoSafariProAndroidID;
                }
            }

            //Safari 4x4
            if (Safari4x4Game == true)
            {
                if (FreeVersion == true)
                {
                    AndroidID = AndroidID + Safari4x4nFreeAndroidID;
                }
                else
                {
                    AndroidID = AndroidID + Safari4x4ProAndroidID;
                }
            }
        }
        // A new dialog is created on every call with fixed title and body text. The store target
        // is set just below, only for platforms whose flag is on.
        MobileNativeRateUs popup = new MobileNativeRateUs("Like this game?", "Please rate to support " + "future updates!");
        if (IphoneVersion || IpadVersion)
        {
            // If no game flag matched above, AppleID still holds its previous or Inspector value
            // here.
            popup.SetAppleId(AppleID);
        }

        if (AndroidVersion)
        {
            // AndroidID is already a full market URL, not a bare package name, because the prefix
            // was added above.
            popup.SetAndroidAppUrl(AndroidID);
        }

        // The handler is attached before Start so that it is in place whenever the dialog reports
        // the user's choice.
        popup.OnComplete += OnRatePopUpClose;
        popup.Start();
    }


	#region Popup EVENTS
	/// <summary>
	/// Formats the count with "f0", which prints an int as plain digits with no decimals; for
	/// example, 250 becomes "250". OnMessageClose is attached as the close handler.
	/// </summary>
	public void PurchaseSuccessful(int No)
    {
        MobileNativeMessage msg = new MobileNativeMessage("Purchase Successful", "Thanks for buying " + No.ToString("f0") + " Sungas.");
        msg.OnComplete += OnMessageClose;
    }

    /// <summary>
    /// Builds a fixed failure message with no parameters and attaches the same close handler as
    /// PurchaseSuccessful.
    /// </summary>
    public void PurchaseFailed()
    {
        MobileNativeMessage msg = new MobileNativeMessage("Purchase Failed", "Please try again.  You was not charged.");
        msg.OnComplete += OnMessageClose;
    }

    private void OnPreloaderTimeOut()
    {
        MNP.HidePreloader();
    }

    /// <summary>
    /// Records the rate dialog's outcome in PlayerPrefs. A result value with no case here leaves
    /// every key unchanged.
    /// </summary>
    private void OnRatePopUpClose(MNDialogResult result)
	{
		switch(result) {
			
		//rate button pressed
		case MNDialogResult.RATED:  // Don't Show again:
			// Rated: HasRated becomes 1, and RateMePlayCount is left as it was.
			PlayerPrefs.SetInt("HasRated", 1);
			break;

		//remind button pressed
		case MNDialogResult.REMIND:
			// Remind and decline store the same thing: the play counter goes back to 0 and
			// HasRated is not touched. The two answers therefore differ only in the result value,
			// not in what is saved.
			PlayerPrefs.SetInt("RateMePlayCount", 0);
			break;

		//declined button pressed
		case MNDialogResult.DECLINED:
			PlayerPrefs.SetInt("RateMePlayCount", 0);
			break;
		}
	}
	
	void OnDialogClose(MNDialogResult result) {
	}

	/// <summary>
	/// Close handler for both purchase messages; it takes no action when they close.
	/// </summary>
	void OnMessageClose() {
	}


	#endregion

}
