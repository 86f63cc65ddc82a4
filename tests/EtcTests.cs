// Rate me and purchase messages (Etc), try-me (TryMe), the come-back reminder (Notiftyme) and the
// Testing toggles.
using System.Linq;
using UnityEngine;
using Xunit;

public class EtcTests : HostTest
{
	/// <summary>Boots with the loader flags given, then adds T to the next scene.</summary>
	static T Booted<T>(string flags) where T : MonoBehaviour
	{
		Scenes.Boot(MenuTests.Ed(flags));
		Assert.True(Engine.RunUntil(() => Application.LoadedLevels.Contains("MenuScene"), 100));
		// Etc gets "Etc" as its second argument and every other type gets "Untagged". One frame
		// runs before the test touches the component.
		var c = Scenes.Add<T>(typeof(T).Name, typeof(T) == typeof(Etc) ? "Etc" : "Untagged");
		Engine.Frame();
		return c;
	}

	[Theory]
	[InlineData(MNDialogResult.RATED, 1, 10)]
	[InlineData(MNDialogResult.REMIND, 0, 0)]
	[InlineData(MNDialogResult.DECLINED, 0, 0)]
	public void RateMeShowsThePopupAndKeepsTheAnswer(MNDialogResult answer, int hasRated, int plays)
	{
		// The count is set before boot. Rated answers keep 10 and save HasRated as 1. Remind and
		// decline reset the count to 0, and HasRated reads 0 because the key is missing.
		PlayerPrefs.SetInt("RateMePlayCount", 10);
		var etc = Booted<Etc>("Dino2Game AndroidVersion FreeVersion");
		Assert.True(etc.Dino2Game && etc.AndroidVersion && etc.FreeVersion && !etc.IphoneVersion);
		etc.gameObject.SendMessage("DoRateMe");
		var popup = MobileNativeRateUs.Shown;
		// An Android edition gets a store URL and no apple id.
		Assert.Equal("market://details?id=com.fenvavel.dinosafari2", popup.androidAppUrl);
		Assert.Null(popup.appleId);
		popup.Answer(answer);
		Assert.Equal(hasRated, PlayerPrefs.GetInt("HasRated"));
		Assert.Equal(plays, PlayerPrefs.GetInt("RateMePlayCount"));
	}

	[Theory]
	[InlineData(MNDialogResult.RATED, false)]
	[InlineData(MNDialogResult.REMIND, true)]
	public void TheAnswerHoldsOnEveryWayBackToTheMenu(MNDialogResult answer, bool askedAfterTenMore)
	{
		// Starting at 9, the first play and return makes the tenth play and shows the popup. Shown
		// is cleared so a later popup can be detected. Neither the other menu routes nor nine more
		// plays may show it. The tenth does only after a remind.
		PlayerPrefs.SetInt("RateMePlayCount", 9);
		var menu = MenuTests.MenuUp("IceAgeGame AndroidVersion");
		MenuTests.PlayAndBack(menu);
		MobileNativeRateUs.Shown.Answer(answer);
		MobileNativeRateUs.Shown = null;
		menu.UpgradeItemsClicked();
		menu.ClickedBackButton();
		menu.MoreClicked();
		menu.MoreClosed();
		for (int play = 1; play <= 9; play++) MenuTests.PlayAndBack(menu);
		Assert.Null(MobileNativeRateUs.Shown);
		MenuTests.PlayAndBack(menu);
		Assert.Equal(askedAfterTenMore, MobileNativeRateUs.Shown != null);
	}

	[Theory]
	[InlineData("AssassinGame IphoneVersion FreeVersion", "665733177", null)]
	[InlineData("AssassinGame IpadVersion FreeVersion", "665733862", null)]
	[InlineData("AssassinGame IpadVersion", "507873376", null)]
	[InlineData("IceAgeGame IphoneVersion", "765755514", null)]
	[InlineData("ZombieGame ZombieSafariGame IpadVersion FreeVersion", "950715482", null)]
	[InlineData("Safari2Game AndroidVersion", null, "market://details?id=com.bravetia.safari2")]
	[InlineData("Safari2Game AndroidVersion FreeVersion", null, "market://details?id=com.bravetia.safari2androidfree")]
	public void RateMeIdsPerEditionAndDeviceBuiltFreshEachCall(string flags, string appleId, string androidUrl)
	{
		var etc = Booted<Etc>(flags);
		// The second call must still carry this edition's ids, not ones left by the first.
		etc.DoRateMe();
		etc.DoRateMe();
		Assert.Equal(appleId, MobileNativeRateUs.Shown.appleId);
		Assert.Equal(androidUrl, MobileNativeRateUs.Shown.androidAppUrl);
	}

	[Fact]
	public void PurchaseResultsShowTheirMessages()
	{
		var etc = Booted<Etc>("IceAgeGame AndroidVersion");
		etc.gameObject.SendMessage("PurchaseSuccessful", 500);
		etc.gameObject.SendMessage("PurchaseFailed");
		// The successful purchase's amount, 500, appears in its text.
		Assert.Equal(new[] { "Purchase Successful: Thanks for buying 500 Sungas.", "Purchase Failed: Please try again.  You was not charged." },
			MobileNativeMessage.Shown.Select(m => m.title + ": " + m.message));
	}

	[Theory]
	[InlineData("IpadVersion", 0, "https://itunes.apple.com/app/safari-slider-for-ipad-free/id616838707?mt=8")]
	[InlineData("IphoneVersion", 0, "https://itunes.apple.com/app/safari-slider-free/id458801724?mt=8")]
	[InlineData("UniversalVersion", 3, "https://itunes.apple.com/app/ice-age-hunter/id765749606?mt=8")]
	[InlineData("AndroidVersion", 9, "market://details?id=com.bravetia.jeepsafarifree")]
	[InlineData("AndroidVersion", 11, null)] // past the last game
	[InlineData("PCVersion", 0, null)]
	public void TryMeOpensTheNextGamesStorePage(string platform, int game, string url)
	{
		var tryMe = Booted<TryMe>("TrophyHuntGame " + platform);
		Assert.Equal(!platform.StartsWith("Android") && !platform.StartsWith("PC"), tryMe.IosVersion);
		// TryMeUpdate is expected to step TryMeNo on from game - 1 to the game whose page opens.
		// Game 11 and the PC edition open nothing.
		tryMe.TryMeNo = game - 1;
		tryMe.TryMeUpdate();
		tryMe.TryMeButton();
		Assert.Equal(url == null ? new string[0] : new[] { url }, Application.OpenedURLs);
	}

	[Theory]
	[InlineData(true, "Ice Age Hunter")]
	[InlineData(false, "Ice Age Hunter Pro")]
	public void PauseSendsTheReminderAndResumeCancelsIt(bool free, string name)
	{
		var n = Scenes.Add<Notiftyme>("Notiftyme");
		n.HunterGame = n.IceAgeGame = true;
		n.FreeVersion = free;
		n.HunterDinoMessage = Enumerable.Range(0, 15).Select(i => "m" + i).ToArray();
		// MessgaeNo 14 picks m14. The reminder's delay of 10800 seconds is three hours.
		n.MessgaeNo = 14;
		Engine.Frame();
		Engine.ApplicationPause(true);
		Assert.Equal(new object[] { name, "Come back and PLAY!", "m14", 10800 }, Assert.Single(AndroidJavaObject.PendingNotifications));
		// Resuming calls cancelNotification, which the bridge stub answers by emptying the pending
		// list.
		Engine.ApplicationPause(false);
		Assert.Empty(AndroidJavaObject.PendingNotifications);
		var cancel = AndroidJavaObject.Calls.Last();
		Assert.Equal(("com.zeljkosassets.notifications.Notifier", "cancelNotification"), (cancel.className, cancel.method));
		Engine.ApplicationPause(true);
		Assert.Equal("m0", AndroidJavaObject.PendingNotifications.Single()[2]); // wraps after 15
	}

	[Fact]
	public void TestingTogglesKeepObjectsAndFlagsInStep()
	{
		var t = Scenes.Add<Testing>("Testing");
		// All three start off. The first round of toggles turns on every flag with its object or
		// light, and the second turns them all off.
		t.EFXObj.SetActive(false);
		t.BumpObj.SetActive(false);
		t.OurLight.enabled = false;
		Engine.Frame();
		foreach (var on in new[] { true, false })
		{
			t.gameObject.SendMessage("EFxToggleButton");
			t.gameObject.SendMessage("LightToggleButton");
			t.gameObject.SendMessage("BumpToggleButton");
			Assert.Equal(new[] { on, on, on, on, on, on },
				new[] { t.EFXToggle, t.EFXObj.activeSelf, t.LightToggle, t.OurLight.enabled, t.BumpToggle, t.BumpObj.activeSelf });
		}
	}
}
