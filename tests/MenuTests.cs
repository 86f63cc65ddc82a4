// Boot, menu, play and back, ads, try-me.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	/// <summary>Sets the named loader flags, e.g. "IceAgeGame AndroidVersion FreeVersion".</summary>
	public static Action<LoadMainLoop> Ed(string flags) =>
		l => { foreach (var f in flags.Split(' ')) typeof(LoadMainLoop).GetField(f).SetValue(l, true); };

	/// <summary>
	/// Boots to the menu with the given flags and fails the test unless the play button comes up,
	/// so callers get a menu that is ready for clicks.
	/// </summary>
	public static MenuMainLoop MenuUp(string flags)
	{
		var menu = Scenes.BootToMenu(Ed(flags));
		Assert.True(Scenes.RunUntilPlayShows(menu));
		return menu;
	}

	/// <summary>Play, then quit the hunt back to the menu.</summary>
	internal static void PlayAndBack(MenuMainLoop menu)
	{
		menu.PlayClicked();
		// Both conditions must flip, the menu screen closing and the game script leaving its menu
		// state, before the hunt counts as running.
		Assert.True(Engine.RunUntil(() => !menu.MenuScreen && !menu.GameScript.InMenu, 500));
		menu.FadeOut();
		Assert.True(Engine.RunUntil(() => menu.MenuScreen && menu.GameScript.InMenu, 100));
		// Waiting for the play button again lets callers chain another play straight after.
		Assert.True(Scenes.RunUntilPlayShows(menu));
	}

	/// <summary>A new launch: a clean engine with the saved prefs kept.</summary>
	static void Relaunch()
	{
		// The prefs file text is read before Engine.Reset and written back afterwards. Reload then
		// makes PlayerPrefs read it, so the next boot sees the earlier launch's saved values and
		// not defaults.
		var saved = File.ReadAllText(PlayerPrefs.FilePath);
		Engine.Reset();
		File.WriteAllText(PlayerPrefs.FilePath, saved);
		PlayerPrefs.Reload();
	}

	[Fact]
	public void BootSavesFlagsLightsSlotsAndAsksForTheScenesInOrder()
	{
		PlayerPrefs.SetInt("IceAgeGame", 1); // left by an earlier build
		var loader = Scenes.Boot(Ed("Safari2Game AndroidVersion FreeVersion"));
		var slots = loader.LoadingSymbolGUIImage;
		Engine.Frame();
		// After one frame only slot 1 is lit (alpha 1) and slot 2 is still dark, so the slots
		// light up one at a time.
		Assert.Equal(new[] { 1f, 0f }, new[] { slots[1].color.a, slots[2].color.a });
		Assert.True(Engine.RunUntil(() => Application.LoadedLevels.Contains("MenuScene"), 100));
		Assert.Equal(new[] { "MenuBundleRanger", "HunterScene", "MenuBundle1Scene", "MenuBundle2Scene", "AnimalsSafari", "AssassinWaterBundle",
			"SafariAreaBundle", "IceAgeAreaBundle", "MenuBundle3Scene", "DinoAreaBundle", "MenuScene" }, Application.LoadedLevels);
		Assert.Equal(new[] { 0f }.Concat(Enumerable.Repeat(1f, 11)), slots.Select(s => s.color.a));
		Assert.Equal("Sprites/Safari2Splash", loader.ReplacementSplash.sprite.name);
		Assert.Equal("PlayerTextures/RangerUV", loader.PlayerMaterial.mainTexture.name);
		Assert.Equal(new[] { "ADMOB_AD_UNIT_ID_SAFARI2" }, AdMobAndroid.InitIds);

		var menu = Scenes.Menu();
		Engine.Frame();
		// The flags are checked on three receivers, the menu, Etc and TryMe, so each of them gets
		// the boot's flags.
		var etc = (Etc)GameObject.FindWithTag("Etc").GetComponent(typeof(Etc));
		var tryMe = menu.TryMeEventObj.GetComponent<TryMe>();
		Assert.True(menu.Safari2Game && menu.FreeVersion && menu.AndroidVersion && !menu.IceAgeGame && !menu.PCVersion);
		Assert.True(etc.Safari2Game && etc.FreeVersion && etc.AndroidVersion && !etc.IceAgeGame && !etc.IpadVersion);
		Assert.True(tryMe.FreeVersion && tryMe.AndroidVersion && !tryMe.IosVersion);
	}

	/// <summary>
	/// Columns: quality level after the first, second and third launch, then the ad init count. In
	/// the Android case the first boot sets 1, the second sets 2, and the third applies the 0 the
	/// player stored.
	/// </summary>
	[Theory]
	[InlineData("", 1, 2, 0, 1)]                 // Android: quality 1 on the first run, 2 on the next, then the chosen level
	[InlineData(" KindleVersion", -1, -1, -1, 0)] // Kindle: no ads, quality left alone
	public void AndroidQualityPerLaunchAndNoAdsOnKindle(string kindle, int first, int later, int chosen, int ads)
	{
		var flags = "IceAgeGame AndroidVersion" + kindle;
		Scenes.BootToMenu(Ed(flags));
		Engine.Frame();
		Assert.Equal(first, QualitySettings.GetQualityLevel());
		Assert.Equal(ads, AdMobAndroid.InitIds.Count);
		Relaunch();
		Scenes.Boot(Ed(flags));
		Engine.Frame();
		Assert.Equal(later, QualitySettings.GetQualityLevel());
		// The AndroidQuality pref is 2 after the second launch in both cases. With KindleVersion
		// the value is saved even though the quality level stays at -1.
		Assert.Equal(2, PlayerPrefs.GetInt("AndroidQuality"));
		PlayerPrefs.SetInt("AndroidQuality", 0); // the player picks low quality
		PlayerPrefs.Save();
		Relaunch();
		Scenes.Boot(Ed(flags));
		Engine.Frame();
		Assert.Equal(chosen, QualitySettings.GetQualityLevel());
		Assert.Equal(0, PlayerPrefs.GetInt("AndroidQuality"));
	}

	[Theory]
	[InlineData("PCVersion", true)]
	[InlineData("AndroidVersion", false)]
	[InlineData("IphoneVersion", false)]
	[InlineData("IphoneVersion GameCenter", false)]
	public void MenuScrollsOpenThenShowsThePlatformsPlayButtons(string platform, bool desktop)
	{
		var menu = Scenes.BootToMenu(Ed("Dino2Game " + platform));
		// Only PCVersion runs full screen. Every platform is landscape.
		Assert.Equal(desktop, Screen.fullScreen);
		Assert.True(Screen.width > Screen.height); // landscape on every platform
		// Three frames in, the scroll is still opening and no play button is visible yet.
		Engine.Run(3);
		Assert.True(menu.ScrollMenuAnimation.IsPlaying("ScrollOpen"));
		Assert.False(menu.DesktopPlayButtonObj.activeSelf || menu.AndroidPlayButtonObj.activeSelf);
		Assert.True(Scenes.RunUntilPlayShows(menu));
		var gameCenter = platform.EndsWith("GameCenter");
		// Buttons per platform: PCVersion shows desktop play and quit. AndroidVersion and plain
		// IphoneVersion show the Android play button. GameCenter shows the iOS one. TryMe shows
		// everywhere except the desktop.
		Assert.Equal(desktop, menu.DesktopPlayButtonObj.activeSelf && menu.DesktopQuitButtonObj.activeSelf);
		Assert.Equal(!desktop && !gameCenter, menu.AndroidPlayButtonObj.activeSelf);
		Assert.Equal(gameCenter, menu.IosPlayButtonObj.activeSelf);
		Assert.Equal(!desktop, menu.TryMeObj.activeSelf);
		Assert.Equal("Sprites/Dino2Burn", menu.ReplacementSprite.nextSprite.name);
		Assert.Equal("Audio/MusicThemeSafari", menu.MusicTheme.clip.name);
	}

	[Fact]
	public void OptionsAreSavedAndReadBackOnTheNextLaunch()
	{
		var menu = MenuUp("IceAgeGame AndroidVersion");
		Assert.True(menu.MusicOn && menu.MusicTheme.isPlaying);
		menu.MoreClicked();
		Assert.True(menu.MoreUIObj.activeSelf && menu.PlayTutorialButtonObj.activeSelf);
		menu.MusicCheckbox.value = false; menu.MusicClicked();
		menu.GyroCheckbox.value = true; menu.GyroClicked();
		menu.InvertYCheckbox.value = true; menu.InvertYClicked();
		menu.SensitivitySliderUI.value = 0.01f; menu.OnSliderChange();
		// A slider value of 0.01 comes back as 0.05, so OnSliderChange raises values below that
		// floor.
		Assert.Equal(0.05f, menu.SensitivitySliderUI.value);
		menu.MoreClosed();
		// Closing the options applies the music switch, and the theme stops within 100.
		Assert.True(Engine.RunUntil(() => !menu.MusicTheme.isPlaying, 100));

		Relaunch();
		menu = MenuUp("IceAgeGame AndroidVersion");
		Assert.False(menu.MusicOn || menu.MusicCheckbox.value || menu.MusicTheme.isPlaying);
		Assert.True(menu.GyroOn && menu.GyroCheckbox.value && menu.InvertYOn && menu.InvertYCheckbox.value);
		Assert.Equal(0.05f, menu.SensitivitySliderUI.value);
		var hunt = menu.OurDinoMainLoop;
		// OptionsClosed on the hunt's main loop reads the same saved values, so the menu's
		// settings and the hunt's settings agree.
		hunt.OptionsClosed();
		Assert.True(!hunt.MusicOn && hunt.GyroOn && hunt.InvertYOn && hunt.ControlsSlider == 0.05f);
		menu.HelpOn();
		Assert.False(menu.PlayTutorialButtonObj.activeSelf);
		menu.MusicCheckbox.value = true; menu.MusicClicked();
		// The music fades up to a volume of 0.7 or more rather than starting at full volume.
		Assert.True(Engine.RunUntil(() => menu.MusicTheme.volume >= 0.7f, 100));
		Assert.True(menu.MusicTheme.isPlaying && PlayerPrefs.GetInt("ControlsMusicOn") == 1);
	}

	/// <summary>
	/// Row 1: a stored count of 9 becomes 10 on the return, and the rating prompt appears. Row 2: 8
	/// becomes 9, so no prompt. Row 3: HasRated 1 suppresses the prompt even at the tenth play.
	/// </summary>
	[Theory]
	[InlineData(9, 0, true)]  // the tenth play asks for a rating
	[InlineData(8, 0, false)]
	[InlineData(9, 1, false)] // already rated
	public void PlayHandsOverToTheHuntAndFadeOutBringsTheMenuBack(int plays, int rated, bool rateMe)
	{
		PlayerPrefs.SetInt("RateMePlayCount", plays);
		PlayerPrefs.SetInt("HasRated", rated);
		PlayerPrefs.SetInt("TutorialNo", 3);
		var menu = MenuUp("IceAgeGame AndroidVersion FreeVersion");
		var game = menu.GameScript;
		// The banner is shown on the menu and hidden as soon as play is pressed.
		Assert.True(AdMobAndroid.BannerShown);
		menu.TutorialPlayClicked();
		Assert.False(AdMobAndroid.BannerShown);
		Assert.True(Engine.RunUntil(() => !menu.MenuScreen && !game.InMenu, 500));
		Assert.Equal("TutorialScene", Application.LoadedLevels.Last());
		Assert.True(game.OurDinoMainLoop.Tutorial);
		Assert.False(menu.MenuViewObj.activeSelf || menu.MenuAudioListenerObj.activeSelf);

		menu.FadeOut();
		Assert.True(Engine.RunUntil(() => menu.MenuScreen && game.InMenu, 100));
		Assert.Equal(plays + 1, PlayerPrefs.GetInt("RateMePlayCount"));
		// Shown is null when no rating dialog was opened, so the comparison is false and matches
		// rateMe false.
		Assert.Equal(rateMe, MobileNativeRateUs.Shown?.androidAppUrl == "market://details?id=com.fenvavel.iceagehunter");
		Assert.True(menu.MenuViewObj.activeSelf && menu.MenuAudioListenerObj.activeSelf && AdMobAndroid.BannerShown);
		// The fade image must reach alpha 0 before the play button is expected.
		Assert.True(Engine.RunUntil(() => menu.FadeScript.FadeImage.color.a == 0, 100));
		Assert.True(Scenes.RunUntilPlayShows(menu));

		menu.PlayClicked();
		Assert.True(Engine.RunUntil(() => !menu.MenuScreen && !game.InMenu, 500));
		// A plain play after the tutorial loads no second TutorialScene, so the list holds exactly
		// one.
		Assert.Single(Application.LoadedLevels, "TutorialScene");
	}

	[Fact]
	public void TheFirstPlayIsTheTutorialThenPlainHuntsUntilTheTutorialButton()
	{
		var menu = MenuUp("IceAgeGame AndroidVersion");
		// Presses a button, records whether that hunt ran as the tutorial, then fades back to the
		// menu and waits for play before returning.
		bool Tutorial(System.Action press)
		{
			press();
			Assert.True(Engine.RunUntil(() => !menu.MenuScreen && !menu.GameScript.InMenu, 500));
			bool tutorial = menu.OurDinoMainLoop.Tutorial;
			menu.FadeOut();
			Assert.True(Engine.RunUntil(() => menu.MenuScreen && menu.GameScript.InMenu, 100));
			Assert.True(Scenes.RunUntilPlayShows(menu));
			return tutorial;
		}
		// Array elements are evaluated left to right, so the presses happen in order. The first
		// play ever is the tutorial, the next is plain, TutorialPlayClicked forces a tutorial, and
		// a plain play follows again.
		Assert.Equal(new[] { true, false, true, false },
			new[] { Tutorial(menu.PlayClicked), Tutorial(menu.PlayClicked), Tutorial(menu.TutorialPlayClicked), Tutorial(menu.PlayClicked) });
	}

	[Theory]
	[InlineData("AndroidVersion FreeVersion", true)]
	[InlineData("AndroidVersion", false)]                   // pro
	[InlineData("AndroidVersion KindleVersion FreeVersion", false)]
	[InlineData("AndroidVersion FreeVersion bought", false)] // sungas bought: AdRemove
	public void BannerOnlyForFreeNonKindleBuildsWithoutAdRemove(string flags, bool shown)
	{
		// "bought" is not a loader field, so it is stripped before Ed sees it. Setting
		// HaveBoughtSungas to 5 stands in for the ad removal from a purchase.
		if (flags.EndsWith(" bought")) { PlayerPrefs.SetInt("HaveBoughtSungas", 5); flags = flags.Replace(" bought", ""); }
		var menu = MenuUp("TrophyHuntGame " + flags);
		// When the banner shows it moves between top and bottom placements. HideAds hides it in
		// every case. In the three rows where it is off, all three show calls leave it hidden.
		Assert.Equal(shown, AdMobAndroid.BannerShown && AdMobAndroid.BannerPlacement == AdMobAdPlacement.TopCenter);
		menu.ShowAdsBottom();
		Assert.Equal(shown, AdMobAndroid.BannerShown && AdMobAndroid.BannerPlacement == AdMobAdPlacement.BottomCenter);
		menu.HideAds();
		Assert.False(AdMobAndroid.BannerShown);
		menu.ShowAds();
		Assert.Equal(shown, AdMobAndroid.BannerShown && AdMobAndroid.BannerPlacement == AdMobAdPlacement.TopCenter);
	}

	[Theory]
	[InlineData("IpadVersion", 1, "https://itunes.apple.com/app/dinosaur-assassin-for-ipad/id665733862?mt=8")]
	[InlineData("IphoneVersion", 1, "https://itunes.apple.com/app/dinosaur-assassin/id665733177?mt=8")]
	[InlineData("AndroidVersion", 2, "market://details?id=com.fenvavel.zombiefortressdinofree")] // skips Ice Age itself
	[InlineData("AndroidVersion", 10, "market://details?id=com.bravetia.androidsafarisliderfree")] // wraps
	[InlineData("PCVersion", 1, null)]
	public void TryMeGamesListAndQuit(string platform, int shownBefore, string url)
	{
		var menu = Scenes.BootToMenu(Ed("IceAgeGame " + platform));
		menu.TryMeNo = shownBefore;
		Assert.True(Scenes.RunUntilPlayShows(menu));
		if (url != null) Assert.Same(menu.TryMeReplaceSprite[menu.TryMeNo], menu.TryMeSprite.sprite);
		menu.TryMe();
		// PCVersion opens no store page from TryMe.
		Assert.Equal(url == null ? new string[0] : new[] { url }, Application.OpenedURLs);
		menu.GamesListClicked();
		Assert.Equal("http://games.example", Application.OpenedURLs.Last());
		menu.DesktopQuitClicked();
		Assert.True(Application.QuitCalled);
	}
}
