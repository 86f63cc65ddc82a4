// Stand-in for the native popups plug-in (MNP, MobileNativeRateUs, MobileNativeMessage,
// MNDialogResult). Nothing is drawn: the popup shown is recorded and the host gives the player's
// answer with Answer.
using System;
using System.Collections.Generic;

public enum MNDialogResult { RATED, REMIND, DECLINED, YES, NO, CLOSED }

public static class MNP
{
	public static bool PreloaderShown;
	public static void HidePreloader() { PreloaderShown = false; }
}

public class MobileNativeRateUs
{
	/// <summary>The rate popup started last.</summary>
	public static MobileNativeRateUs Shown;
	public readonly string title, message;
	public string appleId, androidAppUrl;
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs(string title, string message) { this.title = title; this.message = message; }
	public void SetAppleId(string id) { appleId = id; }
	public void SetAndroidAppUrl(string url) { androidAppUrl = url; }
	public void Start() { Shown = this; }
	/// <summary>The player's answer.</summary>
	public void Answer(MNDialogResult result) { OnComplete?.Invoke(result); }
}

/// <summary>A message box, shown when made.</summary>
public class MobileNativeMessage
{
	public static readonly List<MobileNativeMessage> Shown = new List<MobileNativeMessage>();
	public readonly string title, message;
	public event Action OnComplete;

	public MobileNativeMessage(string title, string message)
	{
		this.title = title;
		this.message = message;
		Shown.Add(this);
	}
	public void Answer() { OnComplete?.Invoke(); }
}
