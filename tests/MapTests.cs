// The map / pause scroll of the hunt (NGUIMessages).
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : HostTest
{
	/// <summary>
	/// Sets the named bool edition field on LoadMainLoop by reflection. PCVersion and
	/// AndroidVersion are always set opposite to each other, and the tutorial flag is passed
	/// through to MapScene.Hunt.
	/// </summary>
	static NGUIMessages Hunt(string edition, bool pc = false, bool free = false, bool tutorial = false)
	{
		return MapScene.Hunt(l =>
		{
			typeof(LoadMainLoop).GetField(edition).SetValue(l, true);
			l.PCVersion = pc;
			l.AndroidVersion = !pc;
			l.FreeVersion = free;
		}, tutorial);
	}

	static void Open(NGUIMessages n)
	{
		n.PauseClicked();
		// Open and Close each wait up to 60 frames for the scroll's opening or closing to end, and
		// fail if it does not.
		Assert.True(Engine.RunUntil(() => !n.MapScrollOpening, 60));
	}

	static void Close(NGUIMessages n)
	{
		n.PauseResumeClicked();
		Assert.True(Engine.RunUntil(() => !n.MapScrollClosing, 60));
	}

	static string Shown(NGUIMessages n, string fields)
	{
		// Keeps the field names from the space-separated list whose GameObject is active, in list
		// order, joined by single spaces. The expected strings must therefore follow the same
		// order, and nothing active gives an empty string.
		return string.Join(" ", fields.Split(' ').Where(f => ((GameObject)typeof(NGUIMessages).GetField(f).GetValue(n)).activeSelf));
	}

	[Fact]
	public void EscapeOpensTheMapAndSpaceResumesTheHunt()
	{
		var n = Hunt("Safari2Game", pc: true);
		var elephant = MapScene.Elephant(n);
		// The jeep is given speed so the test can check that pausing sets its velocity to zero.
		n.OurJeep.JeepRigidbody.velocity = new Vector3(5, 0, 0);
		Engine.PressKey("escape");
		Engine.Frame();
		Assert.True(elephant.AnimalPause && n.OurSceneController.GamePaused && n.OurShooterGameCamera.GamePaused && Screen.showCursor);
		Assert.Equal(Vector3.zero, n.OurJeep.JeepRigidbody.velocity);
		Assert.False(n.JoyLeftObj.activeSelf || n.WeaponsGUIObj.activeSelf || n.PauseButtonObj.activeSelf || n.MapObj.activeSelf);
		// The map fades in once the unroll passes 40%, while the scroll still opens.
		Assert.True(Engine.RunUntil(() => n.MapObj.activeSelf, 60) && n.MapScrollOpening);
		// The map turns on when the ScrollQuestOpen clip is between 40% and 45% through, while
		// MapScrollOpening is still true.
		Assert.InRange(n.MapScrollAnimation["ScrollQuestOpen"].normalizedTime, 0.4f, 0.45f);
		Assert.True(Engine.RunUntil(() => !n.MapScrollOpening, 60));
		Assert.True(n.MapAllObjects.activeSelf && n.MapGCRangerObj.activeSelf && n.MapGCObj[MapScene.ElephantQuestNo].activeSelf);
		Engine.PressKey("space");
		Engine.Frame();
		// The elephant stays paused while the scroll closes and is released only after closing
		// ends.
		Assert.True(n.MapScrollClosing && elephant.AnimalPause);
		Assert.True(Engine.RunUntil(() => !n.MapScrollClosing, 60));
		Assert.False(elephant.AnimalPause || n.OurSceneController.GamePaused || n.OurShooterGameCamera.GamePaused || n.MapScrollObj.activeSelf || Screen.showCursor);
		Assert.True(n.JoyLeftObj.activeSelf && n.JoyRightObj.activeSelf && n.WeaponsGUIObj.activeSelf && n.PauseButtonObj.activeSelf);
	}

	[Fact]
	public void HomeFromThePauseMapLeavesTheNextHuntUnpaused()
	{
		var n = Hunt("Safari2Game");
		var elephant = MapScene.Elephant(n);
		Open(n);
		Assert.True(n.HomeButtonObj.activeSelf && elephant.AnimalPause);
		// The menu comes from the object the map keeps for it; FadeOut is called directly in place
		// of a click on the Home button.
		var menu = (MenuMainLoop)n.OurMenuScriptObj.GetComponent(typeof(MenuMainLoop));
		menu.FadeOut(); // the Home button
		Assert.True(Engine.RunUntil(() => menu.MenuScreen && menu.GameScript.InMenu, 100));
		Assert.True(Scenes.RunUntilPlayShows(menu));
		menu.PlayClicked();
		Assert.True(Engine.RunUntil(() => !menu.MenuScreen && !menu.GameScript.InMenu, 500));
		// After going home and playing again, none of the pause flags from the earlier open map
		// are still set, and a new Open pauses the elephant again.
		Assert.False(n.MapScrollObj.activeSelf || n.MapIsShowing || n.OurSceneController.GamePaused || n.OurShooterGameCamera.GamePaused || elephant.AnimalPause);
		Open(n);
		Assert.True(n.MapIsShowing && elephant.AnimalPause);
	}

	[Theory]
	[InlineData("open")]
	[InlineData("dead")]
	[InlineData("closing")]
	public void PauseIsRefusedWhilePausedAfterDeathOrWhileTheScrollMoves(string why)
	{
		var n = Hunt("Safari2Game");
		// The dead case calls the ranger's OnDie; the other two cases open the map first.
		if (why == "dead") n.OurAIHumanCharController.OnDie();
		else Open(n);
		if (why == "closing")
		{
			n.PauseResumeClicked();
			Engine.Run(10);
			// GamePaused is cleared during the closing animation, so only the check on the moving
			// scroll is left to refuse the pause.
			n.OurSceneController.GamePaused = false; // only the scroll's own check is left to refuse
		}
		// A snapshot of the scroll flags, the saved camera view, the scroll object and the open
		// clip's time; if both snapshots match, PauseClicked changed nothing.
		string Snap() => $"{n.MapScrollOpening} {n.MapScrollClosing} {n.GameCameraOldView} {n.MapScrollObj.activeSelf} {n.MapScrollAnimation["ScrollQuestOpen"].time}";
		string before = Snap();
		n.PauseClicked();
		Assert.Equal(before, Snap());
	}

	[Theory]
	[InlineData(false, "escape", true)]
	[InlineData(false, "m", true)]
	[InlineData(false, "space", false)]
	[InlineData(true, "escape", false)]
	public void KeysOpenTheMapOnlyOnDesktopBuilds(bool mobile, string key, bool opens)
	{
		var n = Hunt("Safari2Game", pc: !mobile);
		// MobileVersion is set after the hunt is built and Restart is called, so the key checks
		// run with that setting.
		n.OurSceneController.MobileVersion = mobile;
		n.Restart();
		Engine.PressKey(key);
		Engine.Frame();
		Assert.Equal(opens, n.MapScrollOpening);
	}

	[Theory]
	[InlineData(false, 0, true)]
	[InlineData(true, 0, false)]
	[InlineData(false, 3, false)]
	public void PauseShowsTheBottomBannerOnlyOnFreeAndroidWithAds(bool pc, int sungasBought, bool banner)
	{
		// Any bought count other than 0 turns the banner off, as in the third case where 3 were
		// bought.
		PlayerPrefs.SetInt("HaveBoughtSungas", sungasBought);
		var n = Hunt("Safari2Game", pc, free: true);
		Open(n);
		Assert.Equal(banner, AdMobAndroid.BannerShown && AdMobAndroid.BannerPlacement == AdMobAdPlacement.BottomCenter);
		Close(n);
		Assert.False(AdMobAndroid.BannerShown);
	}

	[Theory]
	[InlineData("foot", "JoyLeftObj JoyRightObj WeaponsGUIObj GunAimTarget")]
	[InlineData("gyro", "JoyLeftObj WeaponsGUIObj")]
	[InlineData("jeep", "JoyLeftObj WalkButtonJeep JeepZoom")]
	[InlineData("rifle", "JoyLeftObj GunAimTarget ScopeHDObj")]
	[InlineData("rifle+driver", "JoyLeftObj GunAimTarget ScopeHDObj BrakeGoGUIObj")]
	[InlineData("bike", "JoyLeftObj GunAimTarget WalkButtonBike")]
	[InlineData("horse", "JoyLeftObj GunAimTarget WalkButtonHorse")]
	public void ResumeRestoresTheControlsOfWhatTheRangerIsDoing(string riding, string shown)
	{
		if (riding == "gyro") PlayerPrefs.SetInt("ControlsGyroOn", 1);
		var n = Hunt("Safari2Game"); // the steering GUI's editions (4x4, dino safari) never reach a hunt in this build
		// The gyro case turns the gun off; in every other case the gun stays on.
		n.OurWeaponStateController.gunOn = riding != "gyro";
		n.OurJeep.CanJeepDrive = riding == "jeep";
		n.OurJeep.JeepPickRiffle = riding.StartsWith("rifle");
		n.OurJeep.DriverSteer = riding == "rifle+driver";
		n.OurBike.BikeRide = riding == "bike";
		n.OurHorse.HorseRide = riding == "horse";
		var pushed = new Vector3(5, 0, 0);
		// Both joysticks are moved away from the centre before the pause so the test can see which
		// ones Resume resets.
		n.JoyLeftObj.transform.localPosition = n.JoyRightObj.transform.localPosition = pushed;
		Open(n);
		Close(n);
		Assert.Equal(shown, Shown(n, "JoyLeftObj JoyRightObj WeaponsGUIObj GunAimTarget ScopeHDObj WalkButtonJeep JeepZoom DriverSteerGUIObj BrakeGoGUIObj WalkButtonBike WalkButtonHorse"));
		// MapScene sets the field of view to 40, so 60 after Resume shows that the view was reset
		// for every case except the rifle cases.
		Assert.Equal(n.OurJeep.JeepPickRiffle ? 40 : 60, n.GameCamera.fieldOfView);
		Assert.Equal(Vector3.zero, n.JoyLeftObj.transform.localPosition);
		// The right joystick is re-centred only when it is shown again; otherwise it keeps the
		// pushed offset.
		Assert.Equal(n.JoyRightObj.activeSelf ? Vector3.zero : pushed, n.JoyRightObj.transform.localPosition);
	}

	[Theory]
	[InlineData("Safari2Game", "MapGCRangerObj MapJeepObj MapBikeObj")]
	[InlineData("IceAgeGame", "MapGCRangerObj MapJeepObj MapSkidooObj")]
	[InlineData("AssassinGame", "MapGCAssassinObj MapJeepObj MapBikeObj")]
	public void OpeningPlacesThePlayerAndVehicleMarkersAtTheirHeights(string edition, string shown)
	{
		var n = Hunt(edition);
		// Jeep and bike markers are enabled. The expected lists show that the Ice Age edition
		// shows the skidoo instead of the bike and the Assassin edition shows the assassin instead
		// of the ranger.
		n.MapJeepOn = n.MapBikeOn = true;
		Open(n);
		Assert.Equal(shown, Shown(n, "MapGCAssassinObj MapGCRangerObj MapJeepObj MapBikeObj MapSkidooObj MapHorseObj"));
		// Positions from MapScene with the height replaced: assassin 15, ranger 14, jeep 13, bike
		// or skidoo 12, horse 11.
		Assert.Equal(new Vector3(1, 15, 2), n.MapGCAssassinTransform.position);
		Assert.Equal(new Vector3(10, 14, 20), n.MapGCRangerTransform.position);
		Assert.Equal(new Vector3(30, 13, 5), n.MapGCJeepTransform.position);
		Assert.Equal(new Vector3(4, 11, -9), n.MapGCHorseTransform.position);
		bool ice = edition == "IceAgeGame";
		Assert.Equal(ice ? new Vector3(-12, 12, 8) : new Vector3(-7, 12, 3), (ice ? n.MapGCSkidooTransform : n.MapGCBikeTransform).position);
		// The vehicle marker that the edition does not use stays at the origin.
		Assert.Equal(Vector3.zero, (ice ? n.MapGCBikeTransform : n.MapGCSkidooTransform).position);
	}

	[Theory]
	[InlineData(false, 1, "1")]
	[InlineData(false, 7, "7")]
	[InlineData(true, 1, "")]
	public void OnlyTheQuestAnimalsMarkerShowsAndNoneInTheTutorial(bool tutorial, int questNo, string shown)
	{
		var n = Hunt("Safari2Game", tutorial: tutorial);
		n.OurQuest.AnimalQuestNo = questNo;
		n.MapJeepOn = true;
		// Marker 3 is switched on in advance; opening leaves only the quest animal's marker on, or
		// no marker at all in the tutorial.
		n.MapGCObj[3].SetActive(true);
		Open(n);
		// Marker indices 1 to 35 are checked, which matches the 36-slot array built in MapScene.
		Assert.Equal(shown, string.Join(" ", Enumerable.Range(1, 35).Where(i => n.MapGCObj[i].activeSelf)));
		Assert.Equal(!tutorial, n.MapJeepObj.activeSelf);
		Assert.Equal(!tutorial, n.MapQuestObj.activeSelf);
	}

	[Fact]
	public void AnimalMarkersFollowEveryThirtiethPassWhileTheMapIsOpen()
	{
		var n = Hunt("Safari2Game");
		var elephant = MapScene.Elephant(n).transform;
		// The opening pass finds the area, the next working pass the elephant, the one after places it.
		Open(n);
		Engine.Run(59);
		// The opening pass plus 59 frames still leaves the marker at the origin; the 60th frame
		// puts it at the elephant's x and z at height 4.
		Assert.Equal(Vector3.zero, n.MapGCElephantTransform.position);
		Engine.Frame();
		Assert.Equal(new Vector3(50, 4, 60), n.MapGCElephantTransform.position);
		elephant.position = new Vector3(20, 0, 30);
		Engine.Run(29);
		// Once the elephant moves, 29 frames leave the marker where it was and the 30th frame
		// moves it to (20,4,30).
		Assert.Equal(new Vector3(50, 4, 60), n.MapGCElephantTransform.position);
		Engine.Frame();
		Assert.Equal(new Vector3(20, 4, 30), n.MapGCElephantTransform.position);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void QuestClickedOpensTheQuestPanelUnlessShownThenResumes(bool showing)
	{
		var n = Hunt("Safari2Game");
		if (showing) n.OurQuest.QuestOpen();
		Open(n);
		n.QuestClicked();
		Assert.True(n.OurQuest.QuestObj.activeSelf && n.MapScrollClosing);
		// QuestOpening is true only when the panel was not already shown; in both cases the panel
		// is active, the scroll closes, and the elephant is unpaused within 60 frames.
		Assert.Equal(!showing, n.OurQuest.QuestOpening);
		Assert.True(Engine.RunUntil(() => !MapScene.Elephant(n).AnimalPause, 60));
	}

	[Fact]
	public void RestartPutsTheOpenMapBackClosed()
	{
		var n = Hunt("Safari2Game");
		n.MapJeepOn = true;
		Open(n);
		// Restart on an open map clears the showing and opening flags and hides the scroll, the
		// map, the jeep marker and the elephant marker.
		n.Restart();
		Assert.False(n.MapIsShowing || n.MapScrollOpening || n.MapScrollObj.activeSelf || n.MapObj.activeSelf);
		Assert.False(n.MapJeepObj.activeSelf || n.MapGCObj[MapScene.ElephantQuestNo].activeSelf);
	}
}
