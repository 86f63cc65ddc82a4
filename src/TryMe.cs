/*
 * Opens a store page selected by TryMeNo: Apple store web links on iOS builds and market URLs on
 * Android builds. Awake loads the platform and Free flags from PlayerPrefs, overwriting their
 * Inspector values, and derives IosVersion from the three Apple device flags; TryMeButton relies
 * on that having happened. TryMeUpdate advances TryMeNo so that successive presses can point at
 * different pages.
 */
using UnityEngine;

public class TryMe : MonoBehaviour {

    [Header("Versions")]
    public bool FreeVersion;  //Free 10 Level Version
    public bool AndroidVersion; //Android Version
    public bool KindleVersion; //Kindle Version
    public bool AmazonVersion; //Amazon Version
    public bool IpadVersion;  //iPad Version
    public bool IphoneVersion;  //iPhone Version
    public bool UniversalVersion;  //iPhone Universal Version
    public bool PCVersion;  //PC Version
    public bool MacVersion;  //Mac Version
    public bool BlackBerryVersion;  //Blackberry Version
    public bool Win8Version;  //Windows8 Version
    public bool WP8Version;  //Windows Mobile 8
    public bool IosVersion;  //Universal Apple Version

    /// <summary>
    /// TryMeNo selects the page: each value from 0 to 10 maps to one page per platform, and any
    /// other value opens nothing.
    /// </summary>
    [Header("Globals")]
    public int TryMeNo;

    /// <summary>
    /// Scratch value for the PlayerPrefs reads in Awake.
    /// </summary>
    int PrefAm;

    // Use this for initialization
    void Awake ()
    {
        // GetInt returns 0 for keys never saved, so missing keys leave every flag false; only an
        // exact 1 sets a flag.
        PrefAm = PlayerPrefs.GetInt("FreeVersion");
        if (PrefAm == 1)
        {
            FreeVersion = true;  //Free Version
        }
        else
        {
            FreeVersion = false;  //Pro Version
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

        //IOS Version
        if ((IpadVersion == true) || (IphoneVersion == true) || (UniversalVersion == true))
        {
            // IosVersion is derived here rather than stored, so any one Apple device flag enables
            // the iOS links, including UniversalVersion on its own.
            IosVersion = true;
        }
        else
        {
            IosVersion = false;
        }
    }

    /// <summary>
    /// The two platform blocks are independent ifs. With iOS and Android flags both on, one press
    /// opens two URLs; with neither on, nothing opens.
    /// </summary>
    public void TryMeButton()
    {
        //IOS

        if (IosVersion == true)
        {
            // Values 0, 2, 6, 8, 9 and 10 have separate iPad and phone pages. A Universal or
            // iPhone build without IpadVersion takes the phone links in the else branch.
            if (IpadVersion == true)
            {
                if (TryMeNo == 0)
                {
                    Application.OpenURL("https://itunes.apple.com/app/safari-slider-for-ipad-free/id616838707?mt=8");
                }

                if (TryMeNo == 2)
                {
                    Application.OpenURL("https://itunes.apple.com/app/dinosaur-assassin-for-ipad/id665733862?mt=8");
                }

                if (TryMeNo == 6)
                {
                    Application.OpenURL("https://itunes.apple.com/app/4x4-safari-2-for-ipad-free/id552798332?mt=8");
                }

                if (TryMeNo == 8)
                {
                    Application.OpenURL("https://itunes.apple.com/app/dinosaur-safari-for-ipad-free/id467607764?mt=8");
                }

                if (TryMeNo == 9)
                {
                    Application.OpenURL("https://itunes.apple.com/app/4x4-safari-for-ipad/id498796455?mt=8");
                }

                if (TryMeNo == 10)
                {
                    Application.OpenURL("https://itunes.apple.com/app/dinosaur-slider-for-ipad-free/id616885975?mt=8");
                }
            }
            else
            {
                if (TryMeNo == 0)
                {
                    Application.OpenURL("https://itunes.apple.com/app/safari-slider-free/id458801724?mt=8");
                }

                if (TryMeNo == 2)
                {
                    Application.OpenURL("https://itunes.apple.com/app/dinosaur-assassin/id665733177?mt=8");
                }

                if (TryMeNo == 6)
                {
                    Application.OpenURL("https://itunes.apple.com/app/4x4-safari-2-free/id552798188?mt=8");
                }

                if (TryMeNo == 8)
                {
                    Application.OpenURL("https://itunes.apple.com/app/dinosaur-safari-free/id458239646?mt=8");
                }

                if (TryMeNo == 9)
                {
                    Application.OpenURL("https://itunes.apple.com/app/4x4-safari/id398259537?mt=8");
                }

                if (TryMeNo == 10)
                {
                    Application.OpenURL("https://itunes.apple.com/app/dinosaur-slider/id455969908?mt=8");
                }
            }
            // Values 1, 3, 4, 5 and 7 use one page for every Apple device, so they sit outside the
            // iPad check.
            if (TryMeNo == 1)
            {
                Application.OpenURL("https://itunes.apple.com/app/jurassic-free-fall/id924169929?mt=8");
            }

            if (TryMeNo == 3)
            {
                Application.OpenURL("https://itunes.apple.com/app/ice-age-hunter/id765749606?mt=8");
            }

            if (TryMeNo == 4)
            {
                Application.OpenURL("https://itunes.apple.com/app/zombe-fortress-dino/id950709912?mt=8");
            }

            if (TryMeNo == 5)
            {
                Application.OpenURL("https://itunes.apple.com/app/dino-safari-2/id765834179?mt=8");
            }

            if (TryMeNo == 7)
            {
                Application.OpenURL("https://itunes.apple.com/app/trophy-hunt-free/id765813973?mt=8");
            }
        }

        //Android
        if (AndroidVersion == true)
        {
            // Android has one market URL for each value from 0 to 10, with no tablet split.
            if (TryMeNo == 0)
            {
                Application.OpenURL("market://details?id=com.bravetia.androidsafarisliderfree");
            }

            if (TryMeNo == 1)
            {
                Application.OpenURL("market://details?id=com.zentavik.jurassicfreefall");
            }

            if (TryMeNo == 2)
            {
                Application.OpenURL("market://details?id=com.bravetia.dinosaurassassinfree");
            }

            if (TryMeNo == 3)
            {
                Application.OpenURL("market://details?id=com.fenvavel.iceagehunter");
            }

            if (TryMeNo == 4)
            {
                Application.OpenURL("market://details?id=com.fenvavel.zombiefortressdinofree");
            }

            if (TryMeNo == 5)
            {
                Application.OpenURL("market://details?id=com.fenvavel.dinosafari2");
            }

            if (TryMeNo == 6)
            {
                Application.OpenURL("market://details?id=com.bravetia.safari2androidfree");
            }

            if (TryMeNo == 7)
            {
                Application.OpenURL("market://details?id=com.trophyhunt");
            }

            if (TryMeNo == 8)
            {
                Application.OpenURL("market://details?id=com.bravetia.dinosaursafarifree");
            }

            if (TryMeNo == 9)
            {
                Application.OpenURL("market://details?id=com.bravetia.jeepsafarifree");
            }

            if (TryMeNo == 10)
            {
                Application.OpenURL("market://details?id=com.bravetia.dinosliderandroidfree");
            }
        }
    }

    /// <summary>
    /// Adds one with no upper bound. Starting from 0, ten calls reach 10, the last value with a
    /// page; an eleventh makes TryMeNo 11, for which TryMeButton opens nothing.
    /// </summary>
    public void TryMeUpdate()
    {
        TryMeNo++;
    }

}
