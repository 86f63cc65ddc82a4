// The start: plays the engine's part. Boots the game for an edition and a platform, runs the menu
// until its Play button shows, presses Play and runs until the hunt has taken over, printing what
// the game did. Usage: dotnet run --project example [edition] [platform]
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
		Engine.Reset();

		Console.WriteLine("Booting " + edition + " on " + platform + (free ? " (free)" : ""));
		var menu = Scenes.BootToMenu(loader =>
		{
			var flag = typeof(LoadMainLoop).GetField(edition);
			if (flag == null) throw new ArgumentException("unknown edition " + edition);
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
		Console.WriteLine("Menu up: " + (menu.DesktopPlayButtonObj.activeSelf ? "desktop Play and Quit" : "Android Play") + " buttons shown"
			+ ", banner " + (AdMobAndroid.BannerShown ? "shown at " + AdMobAndroid.BannerPlacement : "not shown")
			+ ", music " + (menu.MusicTheme.isPlaying ? "playing" : "off"));

		Console.WriteLine("Player presses Play");
		menu.PlayClicked();
		var game = (GameControlScripts)GameObject.FindWithTag("AreaParts").GetComponent(typeof(GameControlScripts));
		if (!Engine.RunUntil(() => !menu.MenuScreen && !game.InMenu, 500)) { Console.WriteLine("The hunt never started."); return 1; }
		Console.WriteLine("Scenes asked for: " + string.Join(", ", Application.LoadedLevels.Skip(Application.LoadedLevels.IndexOf("MenuScene") + 1)));
		Console.WriteLine("The hunt has taken over: menu hidden, InMenu=" + game.InMenu + ", tutorial=" + game.OurDinoMainLoop.Tutorial
			+ ", ranger health " + game.OurDinoMainLoop.RangerHealth);
		return 0;
	}
}
