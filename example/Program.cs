// The start: plays the engine's part. Boots the game for an edition and a platform, runs the menu
// until its Play button shows, presses Play and runs until the hunt has taken over, then quits the
// hunt ten times (the menu then asks for a rating), presses Try Me and sends the app to the
// background and back, printing what the game did.
// Usage: dotnet run --project example [edition] [platform] [free]
//   edition: IceAgeGame (default), AssassinGame, Safari2Game, Dino2Game, TrophyHuntGame, ZombieDinoGame, ...
//   platform: Android (default), Kindle, PC, Mac, Ipad, Iphone; add "free" for the free edition.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string edition = args.Length > 0 ? args[0] : "IceAgeGame";
		string platform = args.Length > 1 ? args[1] : "Android";
		bool free = args.Contains("free");
		var flag = typeof(LoadMainLoop).GetField(edition);
		if (flag == null || flag.FieldType != typeof(bool)) { Console.WriteLine("unknown edition " + edition); return 2; }
		Engine.Reset();

		Console.WriteLine("Booting " + edition + " on " + platform + (free ? " (free)" : ""));
		var menu = Scenes.BootToMenu(loader =>
		{
			flag.SetValue(loader, true);
			if (edition.StartsWith("Zombie")) loader.ZombieGame = true;
			loader.FreeVersion = free;
			loader.AndroidVersion = platform == "Android" || platform == "Kindle";
			loader.KindleVersion = platform == "Kindle";
			loader.PCVersion = platform == "PC";
			loader.MacVersion = platform == "Mac";
			loader.IpadVersion = platform == "Ipad";
			loader.IphoneVersion = platform == "Iphone";
		});
		Console.WriteLine("Scenes asked for: " + string.Join(", ", Application.LoadedLevels));
		Console.WriteLine("Prefs saved: FreeVersion=" + PlayerPrefs.GetInt("FreeVersion") + " AndroidVersion=" + PlayerPrefs.GetInt("AndroidVersion")
			+ " " + edition + "=" + PlayerPrefs.GetInt(edition) + " AndroidQuality=" + PlayerPrefs.GetInt("AndroidQuality"));
		Console.WriteLine("Ads initialised: " + (AdMobAndroid.InitIds.Count == 0 ? "none" : string.Join(", ", AdMobAndroid.InitIds)));

		if (!Scenes.RunUntilPlayShows(menu)) { Console.WriteLine("The Play button never showed."); return 1; }
		PrintMenu(menu);
		var game = menu.GameScript;
		for (int play = 1; play <= 10; play++)
		{
			menu.PlayClicked();
			if (!Engine.RunUntil(() => !menu.MenuScreen && !game.InMenu, 500)) { Console.WriteLine("The hunt never started."); return 1; }
			if (play == 1)
			{
				Console.WriteLine("Player presses Play; scenes asked for: " + string.Join(", ", Application.LoadedLevels.Skip(Application.LoadedLevels.IndexOf("MenuScene") + 1)));
				Console.WriteLine("The hunt has taken over: menu hidden, InMenu=" + game.InMenu + ", tutorial=" + game.OurDinoMainLoop.Tutorial
					+ ", ranger health " + game.OurDinoMainLoop.RangerHealth + ", banner " + (AdMobAndroid.BannerShown ? "shown" : "not shown"));
			}
			menu.FadeOut();
			if (!Engine.RunUntil(() => menu.MenuScreen && game.InMenu, 500) || !Scenes.RunUntilPlayShows(menu)) { Console.WriteLine("The menu never came back."); return 1; }
			if (play == 1) { Console.Write("Player quits the hunt, the screen fades to black and back: "); PrintMenu(menu); }
		}
		var rate = MobileNativeRateUs.Shown;
		Console.WriteLine("After " + PlayerPrefs.GetInt("RateMePlayCount") + " hunts: " + (rate == null ? "no rate popup"
			: "rate popup \"" + rate.title + "\" with Apple id " + (rate.appleId ?? "-") + ", Android URL " + (rate.androidAppUrl ?? "-")));
		if (rate != null)
		{
			rate.Answer(MNDialogResult.REMIND);
			Console.WriteLine("Player answers REMIND: RateMePlayCount=" + PlayerPrefs.GetInt("RateMePlayCount"));
		}

		menu.TryMe();
		menu.GamesListClicked();
		Console.WriteLine("Player presses Try Me and More Games: URLs opened: " + string.Join(", ", Application.OpenedURLs));

		var notify = Scenes.Add<Notiftyme>("Notiftyme");
		var notifyFlag = typeof(Notiftyme).GetField(edition);
		if (notifyFlag != null) notifyFlag.SetValue(notify, true);
		notify.ZombieGame = edition.StartsWith("Zombie");
		notify.HunterGame = !notify.ZombieGame;
		notify.FreeVersion = free;
		notify.HunterDinoMessage = Enumerable.Range(1, 15).Select(i => "Come back for hunt " + i + "!").ToArray();
		Engine.Frame();
		Engine.ApplicationPause(true);
		Console.WriteLine("App paused: reminder " + string.Join(" | ", AndroidJavaObject.PendingNotifications.Single()));
		Engine.ApplicationPause(false);
		Console.WriteLine("App resumed: " + AndroidJavaObject.Calls.Last().method + ", reminders pending: " + AndroidJavaObject.PendingNotifications.Count);
		return 0;
	}

	static void PrintMenu(MenuMainLoop menu)
	{
		Console.WriteLine("Menu up: " + (menu.DesktopPlayButtonObj.activeSelf ? "desktop Play and Quit" : "Play") + " buttons shown"
			+ (menu.TryMeObj.activeSelf ? ", Try Me game " + menu.TryMeNo : "")
			+ ", banner " + (AdMobAndroid.BannerShown ? "shown at " + AdMobAndroid.BannerPlacement : "not shown")
			+ ", music " + (menu.MusicTheme.isPlaying ? "playing" : "off"));
	}
}
