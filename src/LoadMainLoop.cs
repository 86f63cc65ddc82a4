/*
 * Configures the running build from inspector flags, then loads the game's scenes additively while
 * lighting a row of loading-indicator images. Awake chooses the splash sprite, initialises AdMob
 * for each edition flag that is set, decides LowVersion, and applies quality, screen and
 * orientation settings. The Start coroutine then writes every flag to PlayerPrefs as 1 or 0,
 * assigns the player textures, and loads scenes in a fixed order, waiting on each async load
 * before it lights the next indicator slot. LowVersion and KindleVersion, settled in Awake, are
 * read again in Start, so Unity's Awake-then-Start order matters. The async field is reused by
 * every step, and MenuScene is always loaded last.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

/// <summary>
/// Edition, platform and quality flags are set in the inspector; one component holds the whole
/// launch sequence.
/// </summary>
[Serializable]
public class LoadMainLoop : MonoBehaviour
{
	/// <summary>
	/// Only written to PlayerPrefs in Start; this file reads it nowhere else.
	/// </summary>
	[Header("Paid")]
	public bool FreeVersion;
		/// <summary>
		/// Combined with a false KindleVersion, this enables the saved quality-level path in Awake.
		/// </summary>
		[Header("Android")]
	public bool AndroidVersion;
	/// <summary>
	/// Suppresses AdMob setup and the Android quality path, and in Start also suppresses the second
	/// dino tree bundle.
	/// </summary>
	public bool KindleVersion;
	public bool AmazonVersion;
		[Header("IOS")]
	public bool IpadVersion;
	public bool IphoneVersion;
	public bool UniversalVersion;
	/// <summary>
	/// GameCenter, like several other flags here, is only persisted to PlayerPrefs for other scenes
	/// to read.
	/// </summary>
	public bool GameCenter;
		[Header("Desktop")]
	public bool PCVersion;
	public bool MacVersion;
		[Header("Blackberry")]
	public bool BlackBerryVersion;
		[Header("Windows")]
	public bool Win8Version;
	/// <summary>
	/// Pins the quality level to 1 in Awake without touching LowVersion.
	/// </summary>
	public bool WP8Version;
		[Header("Zombie Games")]
	public bool ZombieGame;
	public bool ZombieFortress;
	public bool ZombieDinoGame;
	public bool ZombieIceAgeGame;
	public bool ZombieSafariGame;
	public bool ZombieTrophyGame;
		[Header("Assassin Game")]
	public bool AssassinGame;
		[Header("Hunter Games")]
	public bool IceAgeGame;
	public bool Safari2Game;
	public bool Dino2Game;
	public bool TrophyHuntGame;
		[Header("Legacy Games")]
	public bool DinoSafariGame;
	public bool Safari4x4Game;
		[Header("Globals")]
	public int AndroidQuality;
	/// <summary>
	/// The inspector value has no effect, because Awake sets this to true before deciding whether
	/// to clear it.
	/// </summary>
	public bool LowVersion;
	public bool StreamVersion;
	public string[] AdmobTestDevices;
	/// <summary>
	/// Every yield in Start follows an assignment to this field, so it is never null when yielded;
	/// a skipped step re-yields the last finished operation.
	/// </summary>
	public AsyncOperation async;
		[Header("GUI")]
	public Image[] LoadingSymbolGUIImage;
		[Header("IAP")]
	public GameObject AmazonIAPManagerObj;
	public GameObject BlackberryIAPManagerObj;
		[Header("Player Texture Materials")]
	public Material PlayerMaterial;
	public Material PlayerInvMaterial;
	//splash
		[Header("Splash")]
	public Image ReplacementSplash;
	/// <summary>
	/// Unity's serializer replaces these defaults with the inspector values when the component is
	/// loaded from a scene.
	/// </summary>
	public LoadMainLoop() {
		AdmobTestDevices = new string[]{"ADMOB_TEST_DEVICE_ID"};
		LoadingSymbolGUIImage = new Image[12];
	}

	public virtual void Awake()
	{
		// ZombieGame takes precedence for the splash; otherwise, when several flags are set, the
		// last matching check wins.
		if ( ZombieGame )
		{
			// Resources.Load returns null when no sprite exists at that path, which leaves the
			// splash image with no sprite.
			ReplacementSplash.sprite = (Resources.Load("Sprites/ZombieSplash", typeof(Sprite)) as Sprite);
		}
		else
		{
			if ( AssassinGame )
			{
				ReplacementSplash.sprite = (Resources.Load("Sprites/AssassinSplash", typeof(Sprite)) as Sprite);
			}
			if ( IceAgeGame )
			{
				ReplacementSplash.sprite = (Resources.Load("Sprites/IceAgeSplash", typeof(Sprite)) as Sprite);
			}
			if ( Safari2Game )
			{
				ReplacementSplash.sprite = (Resources.Load("Sprites/Safari2Splash", typeof(Sprite)) as Sprite);
			}
			if ( Dino2Game )
			{
				ReplacementSplash.sprite = (Resources.Load("Sprites/Dino2Splash", typeof(Sprite)) as Sprite);
			}
			if ( TrophyHuntGame )
			{
				ReplacementSplash.sprite = (Resources.Load("Sprites/TrophyHuntSplash", typeof(Sprite)) as Sprite);
			}
			if ( DinoSafariGame )
			{
				ReplacementSplash.sprite = (Resources.Load("Sprites/DinoSafariSplash", typeof(Sprite)) as Sprite);
			}
			if ( Safari4x4Game )
			{
				ReplacementSplash.sprite = (Resources.Load("Sprites/Safari4x4Splash", typeof(Sprite)) as Sprite);
			}
		}
		// Kindle builds skip AdMob entirely; any other build calls init once for each edition flag
		// that is set.
		if ( !KindleVersion )
		{
			if ( ZombieFortress )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_ZOMBIE_FORTRESS");
			}
			if ( ZombieDinoGame )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_ZOMBIE_DINO");
			}
			if ( ZombieIceAgeGame )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_ZOMBIE_ICE_AGE");
			}
			if ( ZombieSafariGame )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_ZOMBIE_SAFARI");
			}
			if ( ZombieTrophyGame )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_ZOMBIE_TROPHY");
			}
			if ( AssassinGame )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_ASSASSIN");
			}
			if ( IceAgeGame )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_ICE_AGE");
			}
			if ( Safari2Game )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_SAFARI2");
			}
			if ( Dino2Game )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_DINO2");
			}
			if ( TrophyHuntGame )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_TROPHY_HUNT");
			}
			if ( DinoSafariGame )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_DINO_SAFARI");
			}
			if ( Safari4x4Game )
			{
				AdMobAndroid.init("ADMOB_AD_UNIT_ID_SAFARI_4X4");
			}
			AdMobAndroid.setTestDevices(AdmobTestDevices);
		}
		// Defaults to low; only the BlackBerry legacy editions and Android builds with a quality
		// above zero clear it.
		LowVersion = true;
		// BlackBerry builds are low quality unless one of the two legacy editions is set.
		if ( BlackBerryVersion )
		{
			BlackberryIAPManagerObj.SetActive(true);
			if ( DinoSafariGame || Safari4x4Game )
			{
				LowVersion = false;
			}
		}
		if ( MacVersion || PCVersion )
		{
			// The fullScreen argument and the following property both request fullscreen, so the
			// window starts fullscreen either way.
			Screen.SetResolution( 1024, 768, true );
			Screen.fullScreen = true;
			Screen.showCursor = false;
		}
		if ( AndroidVersion && !KindleVersion )
		{
			// HavePlayedBefore being 0 or absent marks a first run, which gets quality level 1
			// saved.
			AndroidQuality = PlayerPrefs.GetInt("HavePlayedBefore");
			// For example, with no HavePlayedBefore key GetInt returns 0, so level 1 is saved and
			// applied and LowVersion is cleared; a returning player with no stored AndroidQuality
			// gets 0, level 0, and stays low.
			if ( AndroidQuality == 0 )
			{
				PlayerPrefs.SetInt("AndroidQuality", 1);
				AndroidQuality = 1;
			}
			else
			{
				AndroidQuality = PlayerPrefs.GetInt("AndroidQuality");
			}
			// Passing false for applyExpensiveChanges switches level without forcing costly
			// changes such as anti-aliasing to be reapplied at once.
			QualitySettings.SetQualityLevel( AndroidQuality, false );
			// This only changes LowVersion; the quality level saved below on a first run is 2,
			// whatever was applied here.
			if ( AndroidQuality > 0 )
			{
				LowVersion = false;
			}
		}
		// Runs after the Android block, so a build with both flags ends on level 1.
		if ( WP8Version )
		{
			QualitySettings.SetQualityLevel( 1, false );
		}
		// High priority favours load speed over frame rate, which suits the chain of async scene
		// loads in Start.
		Application.backgroundLoadingPriority = ThreadPriority.High;
		// -1 sets the platform's default frame rate, and -1 for sleepTimeout keeps the screen from
		// dimming.
		Application.targetFrameRate = -1;
		Screen.sleepTimeout = -1;
		// Only landscape-left is allowed on most builds; iPad builds may also rotate to
		// landscape-right.
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = true;
		if ( IpadVersion )
		{
			Screen.autorotateToLandscapeRight = true;
		}
		else
		{
			Screen.autorotateToLandscapeRight = false;
		}
		// Turning off GUILayout for this component skips the layout pass that OnGUI would
		// otherwise trigger.
		useGUILayout = false;
		// A first run stores quality 2 for the next launch; later launches keep the stored level.
		if ( PlayerPrefs.GetInt("HavePlayedBefore") == 0 )
		{
			AndroidQuality = 2;
			PlayerPrefs.SetInt( "AndroidQuality", AndroidQuality );
		}
		// Writes the quality value and any other pending keys to disk before Start runs.
		PlayerPrefs.Save();
	}
	// Use this for initialization
	public virtual IEnumerator Start()
	{
		// Every flag is written as 1 or 0 so that values left over from an earlier build cannot
		// persist.
		if ( LowVersion )
		{
			PlayerPrefs.SetInt("LowVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("LowVersion", 0);
		}
		if ( StreamVersion )
		{
			PlayerPrefs.SetInt("StreamVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("StreamVersion", 0);
		}
		if ( KindleVersion )
		{
			PlayerPrefs.SetInt("KindleVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("KindleVersion", 0);
		}
		if ( AmazonVersion )
		{
			PlayerPrefs.SetInt("AmazonVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("AmazonVersion", 0);
		}
		if ( IpadVersion )
		{
			PlayerPrefs.SetInt("IpadVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("IpadVersion", 0);
		}
		if ( IphoneVersion )
		{
			PlayerPrefs.SetInt("IphoneVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("IphoneVersion", 0);
		}
		if ( UniversalVersion )
		{
			PlayerPrefs.SetInt("UniversalVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("UniversalVersion", 0);
		}
		if ( GameCenter )
		{
			PlayerPrefs.SetInt("GameCenter", 1);
		}
		else
		{
			PlayerPrefs.SetInt("GameCenter", 0);
		}
		// Each key is the field's own name, so other scenes read the flags under those exact
		// strings.
		if ( FreeVersion )
		{
			PlayerPrefs.SetInt("FreeVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("FreeVersion", 0);
		}
		if ( PCVersion )
		{
			PlayerPrefs.SetInt("PCVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("PCVersion", 0);
		}
		if ( MacVersion )
		{
			PlayerPrefs.SetInt("MacVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("MacVersion", 0);
		}
		if ( AndroidVersion )
		{
			PlayerPrefs.SetInt("AndroidVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("AndroidVersion", 0);
		}
		if ( BlackBerryVersion )
		{
			PlayerPrefs.SetInt("BlackBerryVersion", 1);
		}
		else
		{
			PlayerPrefs.SetInt("BlackBerryVersion", 0);
		}
		if ( Win8Version )
		{
			PlayerPrefs.SetInt("Win8Version", 1);
		}
		else
		{
			PlayerPrefs.SetInt("Win8Version", 0);
		}
		if ( WP8Version )
		{
			PlayerPrefs.SetInt("WP8Version", 1);
		}
		else
		{
			PlayerPrefs.SetInt("WP8Version", 0);
		}
		if ( ZombieGame )
		{
			PlayerPrefs.SetInt("ZombieGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("ZombieGame", 0);
		}
		if ( ZombieFortress )
		{
			PlayerPrefs.SetInt("ZombieFortress", 1);
		}
		else
		{
			PlayerPrefs.SetInt("ZombieFortress", 0);
		}
		if ( ZombieDinoGame )
		{
			PlayerPrefs.SetInt("ZombieDinoGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("ZombieDinoGame", 0);
		}
		if ( ZombieIceAgeGame )
		{
			PlayerPrefs.SetInt("ZombieIceAgeGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("ZombieIceAgeGame", 0);
		}
		if ( ZombieSafariGame )
		{
			PlayerPrefs.SetInt("ZombieSafariGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("ZombieSafariGame", 0);
		}
		if ( ZombieTrophyGame )
		{
			PlayerPrefs.SetInt("ZombieTrophyGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("ZombieTrophyGame", 0);
		}
		if ( AssassinGame )
		{
			PlayerPrefs.SetInt("AssassinGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("AssassinGame", 0);
		}
		if ( IceAgeGame )
		{
			PlayerPrefs.SetInt("IceAgeGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("IceAgeGame", 0);
		}
		if ( Safari2Game )
		{
			PlayerPrefs.SetInt("Safari2Game", 1);
		}
		else
		{
			PlayerPrefs.SetInt("Safari2Game", 0);
		}
		if ( Dino2Game )
		{
			PlayerPrefs.SetInt("Dino2Game", 1);
		}
		else
		{
			PlayerPrefs.SetInt("Dino2Game", 0);
		}
		if ( TrophyHuntGame )
		{
			PlayerPrefs.SetInt("TrophyHuntGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("TrophyHuntGame", 0);
		}
		if ( DinoSafariGame )
		{
			PlayerPrefs.SetInt("DinoSafariGame", 1);
		}
		else
		{
			PlayerPrefs.SetInt("DinoSafariGame", 0);
		}
		if ( Safari4x4Game )
		{
			PlayerPrefs.SetInt("Safari4x4Game", 1);
		}
		else
		{
			PlayerPrefs.SetInt("Safari4x4Game", 0);
		}
		// Flags are saved before any scene loads, so scenes loaded below can read them.
		PlayerPrefs.Save();
		// When several edition flags are set, the last matching assignment decides the texture.
		if ( AssassinGame )
		{
			// Hunter editions are checked first and zombie editions last, so with IceAgeGame and
			// ZombieTrophyGame both set the material ends with TrophyManUV; ZombieGame alone sets
			// no texture here.
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/AssassinUV", typeof(Texture)) as Texture);
		}
		if ( IceAgeGame )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/IceAgeManUV", typeof(Texture)) as Texture);
		}
		if ( Safari2Game )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( Dino2Game )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( TrophyHuntGame )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/TrophyManUV", typeof(Texture)) as Texture);
		}
		if ( DinoSafariGame )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( Safari4x4Game )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( ZombieFortress )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( ZombieDinoGame )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( ZombieIceAgeGame )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/IceAgeManUV", typeof(Texture)) as Texture);
		}
		if ( ZombieSafariGame )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( ZombieTrophyGame )
		{
			PlayerMaterial.mainTexture = (Resources.Load("PlayerTextures/TrophyManUV", typeof(Texture)) as Texture);
		}
		// Same order as above, so both materials always end with the same texture.
		if ( AssassinGame )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/AssassinUV", typeof(Texture)) as Texture);
		}
		if ( IceAgeGame )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/IceAgeManUV", typeof(Texture)) as Texture);
		}
		if ( Safari2Game )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( Dino2Game )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( TrophyHuntGame )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/TrophyManUV", typeof(Texture)) as Texture);
		}
		if ( DinoSafariGame )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( Safari4x4Game )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( ZombieFortress )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( ZombieDinoGame )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( ZombieIceAgeGame )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/IceAgeManUV", typeof(Texture)) as Texture);
		}
		if ( ZombieSafariGame )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/RangerUV", typeof(Texture)) as Texture);
		}
		if ( ZombieTrophyGame )
		{
			PlayerInvMaterial.mainTexture = (Resources.Load("PlayerTextures/TrophyManUV", typeof(Texture)) as Texture);
		}
		// These two maps load synchronously, before the first indicator slot is lit.
		if ( ZombieGame )
		{
			Application.LoadLevelAdditive("MapZom9");
			Application.LoadLevelAdditive("MapZom13");
		}
		// Sets slot 1 of the loading indicator fully opaque; slots 1 to 11 are lit in order as the
		// steps finish, and slot 0 is never touched.
		LoadingSymbolGUIImage[1].color = new Color(LoadingSymbolGUIImage[1].color.r, LoadingSymbolGUIImage[1].color.g, LoadingSymbolGUIImage[1].color.b, 1);
		// Each matching flag issues its own load, so with Dino2Game and Safari2Game both set
		// MenuBundleRanger is requested twice.
		if ( !ZombieGame )
		{
			if ( AssassinGame )
			{
				Application.LoadLevelAdditive("MenuBundleRangerAssassin");
			}
			if ( IceAgeGame )
			{
				Application.LoadLevelAdditive("MenuBundleRangerIceDuffle");
			}
			if ( TrophyHuntGame )
			{
				Application.LoadLevelAdditive("MenuBundleRangerDuffle");
			}
			if ( DinoSafariGame || Dino2Game )
			{
				Application.LoadLevelAdditive("MenuBundleRanger");
			}
			if ( Safari2Game || Safari4x4Game )
			{
				Application.LoadLevelAdditive("MenuBundleRanger");
			}
			if ( ZombieFortress )
			{
				Application.LoadLevelAdditive("MenuBundleRanger");
			}
			if ( ZombieDinoGame )
			{
				Application.LoadLevelAdditive("MenuBundleRanger");
			}
			if ( ZombieIceAgeGame )
			{
				Application.LoadLevelAdditive("MenuBundleRangerIceDuffle");
			}
			if ( ZombieSafariGame )
			{
				Application.LoadLevelAdditive("MenuBundleRanger");
			}
			if ( ZombieTrophyGame )
			{
				Application.LoadLevelAdditive("MenuBundleRangerDuffle");
			}
		}
		// Synchronous additive loads are applied at the end of the frame, while each async load is
		// awaited before its indicator slot lights.
		Application.LoadLevelAdditive("HunterScene");
		// Zombie builds load map scenes in the slots where other builds load menu bundles.
		if ( ZombieGame )
		{
			async = Application.LoadLevelAdditiveAsync("MapZom24");
		}
		else
		{
			async = Application.LoadLevelAdditiveAsync("MenuBundle1Scene");
		}
		// Yielding an AsyncOperation resumes the coroutine only once that scene has finished
		// loading.
		yield return async;
		LoadingSymbolGUIImage[2].color = new Color(LoadingSymbolGUIImage[2].color.r, LoadingSymbolGUIImage[2].color.g, LoadingSymbolGUIImage[2].color.b, 1);
		if ( ZombieGame )
		{
			async = Application.LoadLevelAdditiveAsync("MapZom27");
		}
		else
		{
			async = Application.LoadLevelAdditiveAsync("MenuBundle2Scene");
		}
		yield return async;
		LoadingSymbolGUIImage[3].color = new Color(LoadingSymbolGUIImage[3].color.r, LoadingSymbolGUIImage[3].color.g, LoadingSymbolGUIImage[3].color.b, 1);
		// These animal scenes load synchronously; the assassin edition takes the safari, ice age
		// and dinosaur sets together.
		if ( AssassinGame )
		{
			Application.LoadLevelAdditive("AnimalsSafari");
			Application.LoadLevelAdditive("AnimalsIceAge");
			Application.LoadLevelAdditive("AnimalsDinosaur");
		}
		if ( TrophyHuntGame || ZombieTrophyGame )
		{
			Application.LoadLevelAdditive("AnimalsTrophy");
		}
		if ( IceAgeGame || ZombieIceAgeGame )
		{
			Application.LoadLevelAdditive("AnimalsIceAge");
		}
		if ( Safari2Game || ZombieSafariGame )
		{
			Application.LoadLevelAdditive("AnimalsSafari");
		}
		if ( Dino2Game || ZombieDinoGame )
		{
			Application.LoadLevelAdditive("AnimalsDinosaur");
		}
		// When this condition is false, async still holds the previous finished operation, so the
		// yield returns immediately.
		if ( !DinoSafariGame && !Safari4x4Game )
		{
			async = Application.LoadLevelAdditiveAsync("AssassinWaterBundle");
		}
		yield return async;
		LoadingSymbolGUIImage[4].color = new Color(LoadingSymbolGUIImage[4].color.r, LoadingSymbolGUIImage[4].color.g, LoadingSymbolGUIImage[4].color.b, 1);
		if ( !DinoSafariGame && !Safari4x4Game )
		{
			// With DinoSafariGame or Safari4x4Game set, this and the next step re-yield the
			// finished MenuBundle2Scene operation.
			async = Application.LoadLevelAdditiveAsync("SafariAreaBundle");
		}
		yield return async;
		LoadingSymbolGUIImage[5].color = new Color(LoadingSymbolGUIImage[5].color.r, LoadingSymbolGUIImage[5].color.g, LoadingSymbolGUIImage[5].color.b, 1);
		if ( !DinoSafariGame && !Safari4x4Game )
		{
			async = Application.LoadLevelAdditiveAsync("IceAgeAreaBundle");
		}
		yield return async;
		LoadingSymbolGUIImage[6].color = new Color(LoadingSymbolGUIImage[6].color.r, LoadingSymbolGUIImage[6].color.g, LoadingSymbolGUIImage[6].color.b, 1);
		if ( ZombieGame )
		{
			async = Application.LoadLevelAdditiveAsync("MapZom25");
		}
		else
		{
			async = Application.LoadLevelAdditiveAsync("MenuBundle3Scene");
		}
		// Issued after the async MapZom25 request, so AnimalsZombie's place in the load order
		// relative to that scene depends on Unity's queueing.
		if ( ZombieGame )
		{
			Application.LoadLevelAdditive("AnimalsZombie");
		}
		yield return async;
		LoadingSymbolGUIImage[7].color = new Color(LoadingSymbolGUIImage[7].color.r, LoadingSymbolGUIImage[7].color.g, LoadingSymbolGUIImage[7].color.b, 1);
		// Only the two legacy editions load tree bundles; other builds pass through this slot and
		// the next one immediately.
		if ( DinoSafariGame || Safari4x4Game )
		{
			async = Application.LoadLevelAdditiveAsync("DinoTreeBundle1");
		}
		yield return async;
		LoadingSymbolGUIImage[8].color = new Color(LoadingSymbolGUIImage[8].color.r, LoadingSymbolGUIImage[8].color.g, LoadingSymbolGUIImage[8].color.b, 1);
		if ( DinoSafariGame || Safari4x4Game )
		{
			// The second tree bundle is loaded only on full-quality, non-Kindle builds.
			if ( !LowVersion && !KindleVersion )
			{
				async = Application.LoadLevelAdditiveAsync("DinoTreeBundle2");
			}
		}
		yield return async;
		LoadingSymbolGUIImage[9].color = new Color(LoadingSymbolGUIImage[9].color.r, LoadingSymbolGUIImage[9].color.g, LoadingSymbolGUIImage[9].color.b, 1);
		// Legacy editions get the 4x4 area, zombie builds the zombie dino area, and every other
		// build the standard dino area.
		if ( DinoSafariGame || Safari4x4Game )
		{
			async = Application.LoadLevelAdditiveAsync("Dino4x4AreaBundle");
		}
		else
		{
			if ( ZombieGame )
			{
				async = Application.LoadLevelAdditiveAsync("DinoZombieAreaBundle");
			}
			else
			{
				async = Application.LoadLevelAdditiveAsync("DinoAreaBundle");
			}
		}
		yield return async;
		LoadingSymbolGUIImage[10].color = new Color(LoadingSymbolGUIImage[10].color.r, LoadingSymbolGUIImage[10].color.g, LoadingSymbolGUIImage[10].color.b, 1);
		// Only zombie builds wait here; other builds go straight to the last indicator slot.
		if ( ZombieGame )
		{
			async = Application.LoadLevelAdditiveAsync("ZombieAreaBundle");
			yield return async;
		}
		LoadingSymbolGUIImage[11].color = new Color(LoadingSymbolGUIImage[11].color.r, LoadingSymbolGUIImage[11].color.g, LoadingSymbolGUIImage[11].color.b, 1);
		// MenuScene is requested last and not awaited, so the coroutine ends as soon as the
		// request is issued.
		Application.LoadLevelAdditive("MenuScene");
	}
	public virtual void Main()
	{
	}
}
