/*
 * Runs a game's main menu. Awake turns PlayerPrefs keys into platform and game flags that pick the
 * burn sprite, music, camera layout and Sunga labels. Start then swaps textures, removes unused
 * shop items, loads settings and purchases through Prefs, and draws the menu with MenuInit. UI
 * callbacks move between the menu, an upgrade shop paid in saved Sunga currency, and a Sunga shop
 * whose packs are bought through GoogleIAB and end in PaidForSuccessfull or FailedToBuy. Update
 * fades the music, runs the scroll animations that lead from Play into scene loading, and times
 * out stalled store calls.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MenuMainLoop : MonoBehaviour
{
	[Header("Paid")]
	public bool FreeVersion; //Set Free Version on/off

	[Header("Android")]
	public bool AndroidVersion; //Set Android Version on/off
	public bool KindleVersion; //Set Kindle Version on/off
	public bool AmazonVersion; //Set Amazon Version on/off

	[Header("IOS")]
	public bool IpadVersion; //Set i Pad Version on/off
	public bool IphoneVersion; //Set i Phone Version on/off
	public bool UniversalVersion; //Set Universal Version on/off
	public bool GameCenter; //Game Center on/off

	[Header("Desktop")]
	public bool PCVersion;
	public bool MacVersion;

	[Header("Blackberry")]
	public bool BlackBerryVersion; //Set Blackberry on/off

	[Header("Windows")]
	public bool Win8Version; //Set Win8 on/off
	public bool WP8Version; //Set WP8 on/off

	/// <summary>
	/// Awake sets this to true when IpadVersion, IphoneVersion or UniversalVersion is on and never
	/// clears it, so otherwise it keeps its serialized value.
	/// </summary>
	public bool IosVersion; //Set Ios on/off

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

	[Header("Android Quality")]
	public int AndroidQuality;

	[Header("Globals")]
	public int HavePlayedBefore;
	/// <summary>
	/// True in paid builds, or when HaveBoughtSungas is above 2 (PaidForSuccessfull writes 5).
	/// ShowAds and ShowAdsBottom create no banner while it is set.
	/// </summary>
	public bool AdRemove;
	/// <summary>
	/// A value below 1 lets Prefs run the one-time purchase migration for Safari4x4Game,
	/// Safari2Game and DinoSafariGame. The migration then saves 1 under UpdateNewNo.
	/// </summary>
	public int UpdateNewNo;
	public string TmpString;
	/// <summary>
	/// Shared loop counter reused by most methods. Every loop resets it before use, so no method
	/// relies on a value left in it by another call.
	/// </summary>
	int iLoop;
	int TmpLoadValue;
	/// <summary>
	/// Scratch int for reading 0/1 PlayerPrefs flags; only exactly 1 turns a flag on.
	/// </summary>
	int PrefAmount;

	[Header("Slider Game")]
	public bool SliderGame;
	public bool SliderGamePlay;

	[Header("Game Load")]
	public bool TutorialBeginLoad;
	/// <summary>
	/// Update runs ScrollMenuUpdate while MenuScreenUpdate is on and ScrollLoadUpdate while
	/// LoadScreenUpdate is on, in both cases only while MenuScreen is true. PlayClicked switches
	/// from the first to the second.
	/// </summary>
	public bool MenuScreenUpdate;
	public bool LoadScreenUpdate;
	public AsyncOperation async;
	public AsyncOperation asyncTutorial;
	public bool HuntSceneBeginLoad;
	public bool MenuOnce;
	public bool MenuMainReturn;
	public bool MainAllLoaded;

	[Header("Outside Scripts")]
	public GameControlScripts GameScript;
	public MainLoop OurDinoMainLoop;
	public GameObject OurGameCameraObj;
	public GameObject OurLoadingScriptObj;
	public GameObject OurEtc;
	public GameObject MenuScene1Obj;
	public GameObject MenuScene2Obj;
	public GameObject MenuScene3Obj;
	public GameObject LoadingViewObj;
	public GameObject MenuRangerObj;

	[Header("Sungas")]
	public int SungaAmount;
	public UILabel MenuSungaAmount;
	public UILabel ShopSungaAmount;

	[Header("Settings")]
	public bool MusicOn;
	public UISlider SensitivitySliderUI;
	/// <summary>
	/// Control sensitivity: 0.275 on a first launch, and never below 0.05 after OnSliderChange. It
	/// is written to ControlsSlider in Prefs and MoreClosed, not on every slider move.
	/// </summary>
	public float SensitivityNo;
	public GameObject GyroCheckboxObj;
	public GameObject QualityHighObj;
	public GameObject QualityNormObj;
	public GameObject QualityLowObj;
	public UICheckbox QualityHighCheckbox;
	public UICheckbox QualityNormCheckbox;
	public UICheckbox QualityLowCheckbox;
	public UIToggle MusicCheckbox;
	public UIToggle InvertYCheckbox;
	public UIToggle GyroCheckbox;
	public bool GyroOn;
	public bool InvertYOn;
	/// <summary>
	/// Start takes this from SystemInfo.supportsGyroscope and forces it off for desktop builds.
	/// MoreClicked rereads it from the device alone and hides the gyro checkbox when it is false.
	/// </summary>
	public bool GyroAvailable;

	[Header("IAP")]
	public OurStoreKitEventListener OurStoreKitScript;
	public GameObject AmazonIAPManagerObj;
	public GameObject AmazonIAPEventListenerObj;
	/// <summary>
	/// While true, a store purchase is pending and Back, Buy No and repeated Buy Yes taps are
	/// ignored. Update counts ContactingStoreWait per menu frame and ContactingStoreCount once
	/// every 31 frames, and gives up once the count passes 15.
	/// </summary>
	public bool ContactingStore;
	public int ContactingStoreCount;
	public int ContactingStoreWait;
	public bool BlackberryWaiting;

	[Header("Menu")]
	public GameObject MenuViewObj;
	public GameObject ViewItemsCameraObj;

	[Header("Loading Burn")]
	public GameObject LoadingBurnObj;
	public GameObject LoadingWordObj;
	public UITweener LoadingBurnAlpha;
	public TweenAlpha LoadingWordAlpha;

	[Header("Menu Buttons")]
	public GameObject IosPlayButtonObj;
	public GameObject AndroidPlayButtonObj;
	public GameObject MenuAwardsButtonObj;
	public GameObject MenuLeaderButtonObj;
	public GameObject DesktopPlayButtonObj;
	public GameObject DesktopQuitButtonObj;
	public GameObject UpgradeButtonObj;
	public GameObject MoreButtonObj;

	[Header("Shop")]
	public bool SungaShopScene;
	public GameObject SungaShopAllItemsObj;
	public GameObject SungaShopButtonObj;
	public GameObject ShopSliderChooseObj;
	public GameObject SungaShopFadeObj;
	public GameObject SungaShopPleaseWaitObj;
	public GameObject SungaShopDisclosureObj;
	public GameObject SungaShopDiscloseAndroidObj;
	public GameObject SungaShopDisAndroiPaidObj;
	public GameObject SungaShopDiscloseAmazonObj;
	public GameObject SungaShopDisAmazonPaidObj;
	public GameObject SungaShopDisBlackberryObj;
	/// <summary>
	/// Seven entries each, one per Sunga pack, indexed by ShopSungaItemNo from 0 (handful) to 6
	/// (shed), matching the product ids used in ClickedBuyYesButton and purchaseSucceededEvent.
	/// </summary>
	public UILabel[] SungaShopPriceLbl = new UILabel[7];
	public UILabel[] SungaShopAmountsLbl = new UILabel[7];
	public UILabel[] SungaShopBuyNowPriceLbl = new UILabel[7];
	public UILabel[] SungaShopBuyNowAmountsLbl = new UILabel[7];
	public GameObject SungaShopDisabledObj;
	public GameObject BackButtonDisableObj;
	/// <summary>
	/// Zombie price and amount texts. Awake copies them into the four Sunga label arrays only for
	/// ZombieGame; otherwise the labels keep their own text.
	/// </summary>
	public string[] SungaShopZombiePrice = new string[7];
	[Header("Versions Sunga Amounts")]
	public string[] SungaShopZombieAmounts = new string[7];
	public GameObject[] SungaShopBuyChoiceObj = new GameObject[7];
	public GameObject[] SungaShopBuyCostObj = new GameObject[7];
	public GameObject[] SungaShopCashCostObj = new GameObject[7];
	/// <summary>
	/// Sungas credited per pack. PaidForSuccessfull adds SungaZombieShopSungas[ShopSungaItemNo] for
	/// ZombieGame and SungaShopSungas[ShopSungaItemNo] otherwise.
	/// </summary>
	public int[] SungaZombieShopSungas = new int[7];
	public int[] SungaShopSungas = new int[7];
	public GameObject ShopConfirmObj;
	public GameObject ShopBuyYesObj;
	public GameObject ShopNoYesObj;
	public GameObject ShopBuyAmountObj;
	public UILabel ShopBuyAmountLabel;
	public GameObject ShopBuySungaObj;
	/// <summary>
	/// Number of upgrade slots walked by the shop loops. Those loops index the 65-element ShopSQ,
	/// ShopItemsObj and per-game availability arrays, so it has to stay within their length.
	/// </summary>
	public int ShopMaxItems;
	/// <summary>
	/// Sunga pack index from 0 to 6, set only by the seven Shop…ItemClicked handlers. It has to
	/// stay unchanged between the purchase request and the GoogleIAB callback, because
	/// purchaseSucceededEvent uses it to pick the product to consume and the amount to credit.
	/// </summary>
	public int ShopSungaItemNo;
	/// <summary>
	/// Upgrade slot being considered, set by ShopBuyItemClicked and reset to 0 by ShopInit.
	/// </summary>
	public int ShopItemNo;
	/// <summary>
	/// Counts every Yes tap in the Sunga shop, including taps ignored while ContactingStore is set.
	/// </summary>
	public int ShopClickedYesCount;

	public GameObject Shop2DUICameraObj;
	public Camera Shop2DUICamera;
	public GameObject Shop2DUIAllItemsObj;
	public GameObject ShopSQAllItemsObj;
	public GameObject ShopSQBackGroundObj;
	public GameObject ShopSQBackButtonObj;
	public Transform ShopSungaAmountTrans;
	public GameObject ShopSungaObj;
	public GameObject[] ShopBuyChoiceObj = new GameObject[65];
	public GameObject[] ShopSQImageObj = new GameObject[65];
	public GameObject[] ShopSQDarkImageObj = new GameObject[65];
	public GameObject[] ShopSQSunga = new GameObject[65];
	public GameObject[] ShopSQSungaCostObj = new GameObject[65];
	public UILabel[] ShopSQSungaPaidLabel = new UILabel[65];
	/// <summary>
	/// Owned flag per upgrade slot. Prefs rebuilds it from the keys ShopSQBought1 up to
	/// ShopSQBought(ShopMaxItems-1), where any value of 1 or more counts as owned. ShopInit forces
	/// slots 0 and 1 to owned, and MenuInit marks every slot that costs 0.
	/// </summary>
	public bool[] ShopSQBought = new bool[65];
	/// <summary>
	/// Cost currently in effect, copied by MenuInit from ShopSQSungaFreeCost in free builds or
	/// ShopSQSungaPaidCost in paid ones. A cost of 0 makes the slot owned.
	/// </summary>
	public int[] ShopSQSungaCost = new int[65];
	public int[] ShopSQSungaFreeCost = new int[65];
	public int[] ShopSQSungaPaidCost = new int[65];
	/// <summary>
	/// Raw PlayerPrefs values behind ShopSQBought; purchases and migrations store 2.
	/// </summary>
	public int[] ShopSQBoughtData = new int[65];
	public GameObject[] ShopItemsObj = new GameObject[65];
	[Header("Version Shop Items Data")]
	public bool[] ShopTrophyHunt = new bool[65];
	public bool[] ShopIceAge = new bool[65];
	public bool[] ShopDinoSafari2 = new bool[65];
	public bool[] ShopSafari2 = new bool[65];
	public bool[] ShopAssassin = new bool[65];
	public bool[] ShopDinoSafari = new bool[65];
	public bool[] Shop4x4Safari = new bool[65];
	public bool[] ShopZombieFortress = new bool[65];

	[Header("More Options/Info")]
	public GameObject MoreUIObj;
	public GameObject PlayTutorialButtonObj;
	/// <summary>
	/// Start turns on one panel per game: 0 for AssassinGame, 1 for Dino2Game and ZombieDinoGame, 2
	/// for IceAgeGame and ZombieIceAgeGame, 3 for Safari2Game and ZombieSafariGame, 4 for
	/// TrophyHuntGame and ZombieTrophyGame, 5 for DinoSafariGame and 6 for Safari4x4Game.
	/// </summary>
	public GameObject[] MoreAnimalInfoObj = new GameObject[8];
	public GameObject MoreHintsTipsObj;
	public GameObject MoreHintsTipsZomObj;
	public GameObject MorePortalObj;

	[Header("Scroll")]
	public bool ScrollOpen;
	public bool ScrollClose;
	public int ScrollOpenTime;
	public bool ScrollIntoQuest;
	public bool ScrollIntoMenu;
	public Animation ScrollMenuAnimation;
	public Transform ScrollMenuTransform;
	
	[Header("Menu")]
	public bool MenuScreen;
	public Transform MenuUITransform;
	public Transform MenuZombieUITransform;
	public Transform MenuAudioZombieTransform;
	public Transform MenuAudioHunterTransform;
	public GameObject MenuSceneItemsObj;
	public GameObject MenuJeepObj;
	public GameObject MenuTentObj;
	public GameObject MenuCamerasObj;
	public GameObject MenuCameraObj;
	public GameObject MenuCameraZombieObj;
	public UI2DSprite ReplacementSprite;
	[Header("Menu Finds")]
	public Animation MenuRangerAnimation;

	//Menu Sounds
	public Transform MenuAudioTransform;
	public AudioListener MenuAudioListener;
	public GameObject MenuAudioListenerObj;

	public AudioSource GunReloadSound;

	[Header("Rate Me")]
	public int RateMePlayCount;
	public bool HasRated;

	[Header("Sounds")]
	public AudioSource MusicTheme;
	public AudioSource ScrollMenuSound;
	public AudioListener ShopAudioListener;

	//Menu Canvas
	[Header("Canvas")]
	public RectTransform CanvasRectTransform;
	public UnityEngine.UI.CanvasScaler OurCanvasScaler;

	/// <summary>
	/// Start sets the main texture of these shared materials for the running game, so every
	/// renderer that uses one shows the swapped texture.
	/// </summary>
	[Header("Texture Swap")]
	public Material GrassSafariMaterial;
	//Dino - Grass Dino
	//Ice Age - Grass Snow

	public Material SpruceMaterial;
	//Dino -  Spruce UV
	//Ice Age - Spruce Snow UV
	public Material SpruceSnowMaterial;
	//Dino -  SpruceUV
	//Ice Age - Spruce Snow 

	public Material FernMaterial;
	//Dino - FernLeaves UV
	//Ice Age - FernSnow Leaves UV
	public Material FernSnowMaterial;
	//Dino - FernLeaves UV
	//Ice Age - FernSnow Leaves UV

	public Material TropicalFernMaterial;
	//Dino - TropicalFern UV
	//Ice Age - TropicalSnowFern UV

	public Material MenuScrollMaterial;

	[Header("Safari/Dino/Ice Age - Splat 2")]
	public Material TutorialMaterial;
	public Material IslandDinoMaterial;
	public Material IslandSafariMaterial;
	public Material IslandIceAgeMaterial;

	[Header("Fades")]
	public GameObject FadeCanvasObj;
	public Fade FadeScript;

	[Header("Try Me")]
	public Vector3 TryMeVector;
	public GameObject TryMeObj;
	public GameObject TryMeEventObj;
	public UnityEngine.UI.Image TryMeSprite;
	public TweenPosition TryMeTweenPosition;
	/// <summary>
	/// TryMeNo picks the cross-promotion slot, from 0 to TryMeMax. MenuInit advances it and shows
	/// TryMeReplaceSprite[TryMeNo], and TryMe opens the store page for the same slot.
	/// </summary>
	public int TryMeNo;
	public int TryMeMax;
	public bool[] IsMeTryMe = new bool[30];
	public Sprite[] TryMeReplaceSprite = new Sprite[30];

	/// <summary>
	/// Unity runs this before Start, so the flags, theme clip and label texts set here are ready
	/// when Start calls Prefs and MenuInit.
	/// </summary>
	public virtual void Awake()
	{
		// High background loading priority favours the async scene load started later in
		// ScrollLoadUpdate over frame rate.
		Application.backgroundLoadingPriority = ThreadPriority.High;

		// The end of Awake moves MenuAudioTransform, so the scene needs an object tagged
		// AudioListener for that step.
		MenuAudioListenerObj = GameObject.FindWithTag("AudioListener");
		if (MenuAudioListenerObj != null)
		{
			MenuAudioListener = (AudioListener)MenuAudioListenerObj.GetComponent(typeof(AudioListener));
			MenuAudioTransform = MenuAudioListenerObj.transform;
		}
		if (MenuRangerObj != null)
		MenuRangerAnimation ["AimStraight"].wrapMode = WrapMode.PingPong;
		
		// GameControlScripts comes from the object tagged AreaParts. Its OurDinoMainLoop is cached
		// and told to FindParts before the menu uses it for loading and for returning from games.
		GameScript = (GameControlScripts)GameObject.FindWithTag("AreaParts").GetComponent(typeof(GameControlScripts));
		if (GameScript != null)
		{
			OurDinoMainLoop = GameScript.OurDinoMainLoop;
			OurDinoMainLoop.FindParts();
		}
		// Each flag is on only when its key holds exactly 1. A missing key reads 0 and turns the
		// flag off, so these keys override whatever the inspector set.
		PrefAmount = PlayerPrefs.GetInt("KindleVersion"); if (PrefAmount == 1) KindleVersion = true; else KindleVersion = false;
		PrefAmount = PlayerPrefs.GetInt("AmazonVersion"); if (PrefAmount == 1) AmazonVersion = true; else AmazonVersion = false;
		PrefAmount = PlayerPrefs.GetInt("IpadVersion"); if (PrefAmount == 1) IpadVersion = true; else IpadVersion = false;
		PrefAmount = PlayerPrefs.GetInt("IphoneVersion"); if (PrefAmount == 1) IphoneVersion = true; else IphoneVersion = false;
		PrefAmount = PlayerPrefs.GetInt("UniversalVersion"); if (PrefAmount == 1) UniversalVersion = true; else UniversalVersion = false;
		PrefAmount = PlayerPrefs.GetInt("GameCenter"); if (PrefAmount == 1) GameCenter = true; else GameCenter = false;
		PrefAmount = PlayerPrefs.GetInt("FreeVersion"); if (PrefAmount == 1) FreeVersion = true; else FreeVersion = false;
		PrefAmount = PlayerPrefs.GetInt("PCVersion"); if (PrefAmount == 1) PCVersion = true; else PCVersion = false;
		PrefAmount = PlayerPrefs.GetInt("MacVersion"); if (PrefAmount == 1) MacVersion = true; else MacVersion = false;

		PrefAmount = PlayerPrefs.GetInt("AndroidVersion"); if (PrefAmount == 1) AndroidVersion = true; else AndroidVersion = false;
		PrefAmount = PlayerPrefs.GetInt("BlackBerryVersion"); if (PrefAmount == 1) BlackBerryVersion = true; else BlackBerryVersion = false;
		PrefAmount = PlayerPrefs.GetInt("Win8Version"); if (PrefAmount == 1) Win8Version = true; else Win8Version = false;
		PrefAmount = PlayerPrefs.GetInt("WP8Version"); if (PrefAmount == 1) WP8Version = true; else WP8Version = false;
		PrefAmount = PlayerPrefs.GetInt("ZombieGame"); if (PrefAmount == 1) ZombieGame = true; else ZombieGame = false;
		PrefAmount = PlayerPrefs.GetInt("ZombieFortress"); if (PrefAmount == 1) ZombieFortress = true; else ZombieFortress = false;
		PrefAmount = PlayerPrefs.GetInt("ZombieDinoGame"); if (PrefAmount == 1) ZombieDinoGame = true; else ZombieDinoGame = false;
		PrefAmount = PlayerPrefs.GetInt("ZombieIceAgeGame"); if (PrefAmount == 1) ZombieIceAgeGame = true; else ZombieIceAgeGame = false;
		PrefAmount = PlayerPrefs.GetInt("ZombieSafariGame"); if (PrefAmount == 1) ZombieSafariGame = true; else ZombieSafariGame = false;
		PrefAmount = PlayerPrefs.GetInt("ZombieTrophyGame"); if (PrefAmount == 1) ZombieTrophyGame = true; else ZombieTrophyGame = false;
		PrefAmount = PlayerPrefs.GetInt("AssassinGame"); if (PrefAmount == 1) AssassinGame = true; else AssassinGame = false;
		PrefAmount = PlayerPrefs.GetInt("IceAgeGame"); if (PrefAmount == 1) IceAgeGame = true; else IceAgeGame = false;
		PrefAmount = PlayerPrefs.GetInt("Safari2Game"); if (PrefAmount == 1) Safari2Game = true; else Safari2Game = false;
		PrefAmount = PlayerPrefs.GetInt("Dino2Game"); if (PrefAmount == 1) Dino2Game = true; else Dino2Game = false;
		PrefAmount = PlayerPrefs.GetInt("TrophyHuntGame"); if (PrefAmount == 1) TrophyHuntGame = true; else TrophyHuntGame = false;
		PrefAmount = PlayerPrefs.GetInt("DinoSafariGame"); if (PrefAmount == 1) DinoSafariGame = true; else DinoSafariGame = false;
		PrefAmount = PlayerPrefs.GetInt("Safari4x4Game"); if (PrefAmount == 1) Safari4x4Game = true; else Safari4x4Game = false;

		// When several game flags are on, later lines win, so ZombieGame, checked last, takes the
		// burn sprite over any hunter flag.
		if (AssassinGame) ReplacementSprite.nextSprite = (Sprite)Resources.Load("Sprites/AssassinBurn", typeof(Sprite));
		if (IceAgeGame) ReplacementSprite.nextSprite = (Sprite)Resources.Load("Sprites/IceAgeBurn", typeof(Sprite));
		if (Safari2Game) ReplacementSprite.nextSprite = (Sprite)Resources.Load("Sprites/Safari2Burn", typeof(Sprite));
		if (Dino2Game) ReplacementSprite.nextSprite = (Sprite)Resources.Load("Sprites/Dino2Burn", typeof(Sprite));
		if (TrophyHuntGame) ReplacementSprite.nextSprite = (Sprite)Resources.Load("Sprites/TrophyHuntBurn", typeof(Sprite));
		if (DinoSafariGame) ReplacementSprite.nextSprite = (Sprite)Resources.Load("Sprites/DinoSafariBurn", typeof(Sprite));
		if (Safari4x4Game) ReplacementSprite.nextSprite = (Sprite)Resources.Load("Sprites/Safari4x4SBurn", typeof(Sprite));
		if (ZombieGame) ReplacementSprite.nextSprite = (Sprite)Resources.Load("Sprites/ZombieBurn", typeof(Sprite));

		// ZombieGame takes precedence for the theme. Otherwise the last matching hunter flag sets
		// the clip, and with no flag set the clip stays as assigned in the scene.
		if (ZombieGame) MusicTheme.clip = (AudioClip)Resources.Load("Audio/ZombieTheme", typeof(AudioClip));
		else {
			if (AssassinGame) MusicTheme.clip = (AudioClip)Resources.Load("Audio/MusicTheme", typeof(AudioClip));
			if (IceAgeGame) MusicTheme.clip = (AudioClip)Resources.Load("Audio/MusicThemeForest", typeof(AudioClip));
			if (Safari2Game) MusicTheme.clip = (AudioClip)Resources.Load("Audio/MusicThemeSafari", typeof(AudioClip));
			if (Dino2Game) MusicTheme.clip = (AudioClip)Resources.Load("Audio/MusicThemeSafari", typeof(AudioClip));
			if (TrophyHuntGame) MusicTheme.clip = (AudioClip)Resources.Load("Audio/MusicThemeForest", typeof(AudioClip));
			if (DinoSafariGame) MusicTheme.clip = (AudioClip)Resources.Load("Audio/MusicThemeSafari", typeof(AudioClip));
			if (Safari4x4Game) MusicTheme.clip = (AudioClip)Resources.Load("Audio/MusicThemeSafari", typeof(AudioClip));
		}

		// Only ZombieGame rewrites the seven pack labels, on both the shop row and the buy-now
		// confirm, from the zombie texts.
		for (iLoop = 0; iLoop < 7; iLoop++)
		{
			if (ZombieGame) {
				SungaShopPriceLbl[iLoop].text = SungaShopZombiePrice[iLoop];
				SungaShopAmountsLbl[iLoop].text = SungaShopZombieAmounts[iLoop];
				SungaShopBuyNowPriceLbl[iLoop].text = SungaShopZombiePrice[iLoop];
				SungaShopBuyNowAmountsLbl[iLoop].text = SungaShopZombieAmounts[iLoop];
			}
		}

		// Only AndroidVersion builds without KindleVersion sync the quality checkboxes.
		// MoreClicked also hides the quality options on iOS and KindleVersion builds.
		AndroidQuality = PlayerPrefs.GetInt("AndroidQuality");
		if (AndroidVersion && !KindleVersion) {
			if (AndroidQuality == 2){
				QualityHighCheckbox.Set(true);
				QualityNormCheckbox.Set(false);
				QualityLowCheckbox.Set(false);
			}
			if (AndroidQuality == 1){
				QualityNormCheckbox.Set(true);
				QualityHighCheckbox.Set(false);
				QualityLowCheckbox.Set(false);
			}
			if (AndroidQuality == 0){
				QualityLowCheckbox.Set(true);
				QualityHighCheckbox.Set(false);
				QualityNormCheckbox.Set(false);
			}
		}
		if (IpadVersion || IphoneVersion || UniversalVersion) IosVersion = true;

		// These subscriptions route GoogleIAB results to purchaseSucceededEvent and
		// purchaseFailedEvent; OnDisable removes them.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

		// Zombie builds move both the menu UI and the audio listener to the zombie anchors, hide
		// the jeep and tent, and enable the zombie camera. Other builds move only the audio and
		// enable the normal camera.
		if (ZombieGame) {
			MenuUITransform.position = MenuZombieUITransform.position;
			MenuUITransform.rotation = MenuZombieUITransform.rotation;
			MenuAudioTransform.position = MenuAudioZombieTransform.position;
			MenuAudioTransform.rotation = MenuAudioZombieTransform.rotation;
			MenuCameraZombieObj.SetActive(true);
			MenuJeepObj.SetActive(false);
			MenuTentObj.SetActive(false);
		}
		else {
			MenuAudioTransform.position = MenuAudioHunterTransform.position;
			MenuAudioTransform.rotation = MenuAudioHunterTransform.rotation;
			MenuCameraObj.SetActive(true);
		}
	}

	/// <summary>
	/// Opens the store page for the current TryMeNo. IosVersion builds use separate IpadVersion
	/// pages for slots 0, 2, 6, 8, 9 and 10, and shared pages for 1, 3, 4, 5 and 7. AndroidVersion
	/// builds use one page per slot from 0 to 10. Other slot numbers, and builds with neither flag,
	/// open nothing.
	/// </summary>
	public virtual void TryMe()
	{
		if (IosVersion) {
			if (IpadVersion) {
				//Safari Slider
				if (TryMeNo == 0) Application.OpenURL("https://itunes.apple.com/app/safari-slider-for-ipad-free/id616838707?mt=8");
				//Dino Assasin
				if (TryMeNo == 2) Application.OpenURL("https://itunes.apple.com/app/dinosaur-assassin-for-ipad/id665733862?mt=8");
				//4x4 Safari 2
				if (TryMeNo == 6) Application.OpenURL("https://itunes.apple.com/app/4x4-safari-2-for-ipad-free/id552798332?mt=8"); 
				//Dino Safari
				if (TryMeNo == 8) Application.OpenURL("https://itunes.apple.com/app/dinosaur-safari-for-ipad-free/id467607764?mt=8"); 
				//4x4 Safari
				if (TryMeNo == 9) Application.OpenURL("https://itunes.apple.com/app/4x4-safari-for-ipad/id498796455?mt=8"); 
				//Dino Slider
				if (TryMeNo == 10) Application.OpenURL("https://itunes.apple.com/app/dinosaur-slider-for-ipad-free/id616885975?mt=8"); 
			} else {
				//Safari Slider
				if (TryMeNo == 0) Application.OpenURL("https://itunes.apple.com/app/safari-slider-free/id458801724?mt=8");
				//Dino Assasin
				if (TryMeNo == 2) Application.OpenURL("https://itunes.apple.com/app/dinosaur-assassin/id665733177?mt=8");
				//4x4 Safari 2
				if (TryMeNo == 6) Application.OpenURL("https://itunes.apple.com/app/4x4-safari-2-free/id552798188?mt=8"); 
				//Dino Safari
				if (TryMeNo == 8) Application.OpenURL("https://itunes.apple.com/app/dinosaur-safari-free/id458239646?mt=8"); 
				//4x4 Safari
				if (TryMeNo == 9) Application.OpenURL("https://itunes.apple.com/app/4x4-safari/id398259537?mt=8"); 
				//Dino Slider
				if (TryMeNo == 10) Application.OpenURL("https://itunes.apple.com/app/dinosaur-slider/id455969908?mt=8"); 
			}
			//Dino Fall
			if (TryMeNo == 1) Application.OpenURL("https://itunes.apple.com/app/jurassic-free-fall/id924169929?mt=8"); 
			//Ice Age
			if (TryMeNo == 3) Application.OpenURL("https://itunes.apple.com/app/ice-age-hunter/id765749606?mt=8"); 
			//Zombie Dino Games
			if (TryMeNo == 4) Application.OpenURL("https://itunes.apple.com/app/zombe-fortress-dino/id950709912?mt=8"); 
			//Dino Safari 2
			if (TryMeNo == 5) Application.OpenURL("https://itunes.apple.com/app/dino-safari-2/id765834179?mt=8"); 
			//Trophy Hunt
			if (TryMeNo == 7) Application.OpenURL("https://itunes.apple.com/app/trophy-hunt-free/id765813973?mt=8");
		}
		if (AndroidVersion)
		{
			//Safari Slider
			if (TryMeNo == 0) Application.OpenURL("market://details?id=com.bravetia.androidsafarisliderfree");
			//Dino Fall
			if (TryMeNo == 1) Application.OpenURL("market://details?id=com.zentavik.jurassicfreefall");
			//Dino Assassin
			if (TryMeNo == 2) Application.OpenURL("market://details?id=com.bravetia.dinosaurassassinfree"); 
			//Ice Age
			if (TryMeNo == 3) Application.OpenURL("market://details?id=com.fenvavel.iceagehunter"); 
			//Zombie Dino - Zombie Fortress Dino
			if (TryMeNo == 4) Application.OpenURL("market://details?id=com.fenvavel.zombiefortressdinofree");
			//Dino Safari 2
			if (TryMeNo == 5) Application.OpenURL("market://details?id=com.fenvavel.dinosafari2");
			//4x4 Safari 2
			if (TryMeNo == 6) Application.OpenURL("market://details?id=com.bravetia.safari2androidfree");
			//Trophy Hunt
			if (TryMeNo == 7) Application.OpenURL("market://details?id=com.trophyhunt");
			//Dino Safari
			if (TryMeNo == 8) Application.OpenURL("market://details?id=com.bravetia.dinosaursafarifree");
			//4x4 Safari
			if (TryMeNo == 9) Application.OpenURL("market://details?id=com.bravetia.jeepsafarifree");
			//Dino Slider
			if (TryMeNo == 10) Application.OpenURL("market://details?id=com.bravetia.dinosliderandroidfree"); 
		}
	}

	public virtual void OnApplicationPause()
	{
	}

	public virtual void OnApplicationQuit()
	{
	}

	/// <summary>
	/// KindleVersion builds make no AdMobAndroid calls; all others hide the banner.
	/// </summary>
	public virtual void HideAds()
	{
		if (!KindleVersion) AdMobAndroid.hideBanner(true);
	}

	/// <summary>
	/// Shows a 320x50 banner at the top only in free, non-KindleVersion builds where AdRemove is
	/// off; ShowAdsBottom does the same at the bottom. Each call creates the banner again before
	/// unhiding it.
	/// </summary>
	public virtual void ShowAds()
	{
		if (!KindleVersion && AdRemove != true && FreeVersion == true)
		{
			AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.TopCenter);
			AdMobAndroid.hideBanner(false);
		}
	}

	public virtual void ShowAdsBottom()
	{
		if (!KindleVersion && AdRemove != true && FreeVersion == true)
		{
			AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
			AdMobAndroid.hideBanner(false);
		}
	}

	public virtual void reportScoreFailed(string error)
	{
	}

	public virtual void reportScoreFinished(string error)
	{
	}

	/// <summary>
	/// FadeIn and FadeOut reactivate the fade canvas first, so the Fade script can run even if the
	/// canvas had been turned off.
	/// </summary>
	public virtual void FadeIn()
	{
		FadeCanvasObj.SetActive(true);
		FadeScript.FadeClearBegin();
	}
	public virtual void FadeOut()
	{
		FadeCanvasObj.SetActive(true);
		FadeScript.FadeBlackBegin();
	}
	/// <summary>
	/// Returns from a game to the menu through OurDinoMainLoop.GameToMenu.
	/// </summary>
	public virtual void FadeOutEndMenu()
	{
		OurDinoMainLoop.GameToMenu();
	}
	
	/// <summary>
	/// Loads saved purchases and settings into fields and widgets. It first runs a one-time
	/// migration for three older games that remaps old slot keys to new slot numbers. It then
	/// rebuilds ShopSQBought from the keys, restores rating, ad removal, music, sensitivity, gyro,
	/// invert-Y and the Sunga balance, and saves. Start calls it once, before MenuInit.
	/// </summary>
	public virtual void Prefs()
	{
		// Cleared so that the migration below collects only remapped slots, and the save loop
		// after it writes just those.
		iLoop = 0; for (; iLoop < ShopMaxItems; iLoop++) ShopSQBought [iLoop] = false;
		
		UpdateNewNo = PlayerPrefs.GetInt ("UpdateNewNo");
		// Migration example for Safari4x4Game: an old ShopSQBought2 of 1 or more marks slot 3,
		// which is later saved as ShopSQBought3 = 2. The old ShopSQBought3 has already been read
		// by then.
		if (Safari4x4Game && UpdateNewNo < 1) {
			ShopSQBoughtData [2] = 0;
			ShopSQBoughtData [2] = PlayerPrefs.GetInt ("ShopSQBought2");
			if (ShopSQBoughtData [2] >= 1) {
				ShopSQBought [3] = true;
			}
			ShopSQBoughtData [3] = 0;
			ShopSQBoughtData [3] = PlayerPrefs.GetInt ("ShopSQBought3");
			if (ShopSQBoughtData [3] >= 1) {
				ShopSQBought [5] = true;
			}
			ShopSQBoughtData [4] = 0;
			ShopSQBoughtData [4] = PlayerPrefs.GetInt ("ShopSQBought4");
			if (ShopSQBoughtData [4] >= 1) {
				ShopSQBought [8] = true;
			}
			ShopSQBoughtData [5] = 0;
			ShopSQBoughtData [5] = PlayerPrefs.GetInt ("ShopSQBought5");
			if (ShopSQBoughtData [5] >= 1) {
				ShopSQBought [9] = true;
			}
			ShopSQBoughtData [6] = 0;
			ShopSQBoughtData [6] = PlayerPrefs.GetInt ("ShopSQBought6");
			if (ShopSQBoughtData [6] >= 1) {
				ShopSQBought [10] = true;
			}
			ShopSQBoughtData [7] = 0;
			ShopSQBoughtData [7] = PlayerPrefs.GetInt ("ShopSQBought7");
			if (ShopSQBoughtData [7] >= 1) {
				ShopSQBought [12] = true;
			}
			ShopSQBoughtData [8] = 0;
			ShopSQBoughtData [8] = PlayerPrefs.GetInt ("ShopSQBought8");
			if (ShopSQBoughtData [8] >= 1) {
				ShopSQBought [20] = true;
			}
			ShopSQBoughtData [9] = 0;
			ShopSQBoughtData [9] = PlayerPrefs.GetInt ("ShopSQBought9");
			if (ShopSQBoughtData [9] >= 1) {
				ShopSQBought [23] = true;
			}
			ShopSQBoughtData [10] = 0;
			ShopSQBoughtData [10] = PlayerPrefs.GetInt ("ShopSQBought10");
			if (ShopSQBoughtData [10] >= 1) {
				ShopSQBought [25] = true;
			}
			ShopSQBoughtData [11] = 0;
			ShopSQBoughtData [11] = PlayerPrefs.GetInt ("ShopSQBought11");
			if (ShopSQBoughtData [11] >= 1) {
				ShopSQBought [29] = true;
			}
			ShopSQBoughtData [12] = 0;
			ShopSQBoughtData [12] = PlayerPrefs.GetInt ("ShopSQBought12");
			if (ShopSQBoughtData [12] >= 1) {
				ShopSQBought [27] = true;
			}
			ShopSQBoughtData [13] = 0;
			ShopSQBoughtData [13] = PlayerPrefs.GetInt ("ShopSQBought13");
			if (ShopSQBoughtData [13] >= 1) {
				ShopSQBought [32] = true;
			}
			PlayerPrefs.SetInt ("UpdateNewNo", 1);
		}
		// Safari2Game uses its own remap, for example old key 5 to slot 21 and old key 6 to slot
		// 9.
		if (Safari2Game && UpdateNewNo < 1) {
			ShopSQBoughtData [2] = 0;
			ShopSQBoughtData [2] = PlayerPrefs.GetInt ("ShopSQBought2");
			if (ShopSQBoughtData [2] >= 1) {
				ShopSQBought [3] = true;
			}
			ShopSQBoughtData [3] = 0;
			ShopSQBoughtData [3] = PlayerPrefs.GetInt ("ShopSQBought3");
			if (ShopSQBoughtData [3] >= 1) {
				ShopSQBought [5] = true;
			}
			ShopSQBoughtData [4] = 0;
			ShopSQBoughtData [4] = PlayerPrefs.GetInt ("ShopSQBought4");
			if (ShopSQBoughtData [4] >= 1) {
				ShopSQBought [8] = true;
			}
			ShopSQBoughtData [5] = 0;
			ShopSQBoughtData [5] = PlayerPrefs.GetInt ("ShopSQBought5");
			if (ShopSQBoughtData [5] >= 1) {
				ShopSQBought [21] = true;
			}
			ShopSQBoughtData [6] = 0;
			ShopSQBoughtData [6] = PlayerPrefs.GetInt ("ShopSQBought6");
			if (ShopSQBoughtData [6] >= 1) {
				ShopSQBought [9] = true;
			}
			ShopSQBoughtData [7] = 0;
			ShopSQBoughtData [7] = PlayerPrefs.GetInt ("ShopSQBought7");
			if (ShopSQBoughtData [7] >= 1) {
				ShopSQBought [10] = true;
			}
			ShopSQBoughtData [8] = 0;
			ShopSQBoughtData [8] = PlayerPrefs.GetInt ("ShopSQBought8");
			if (ShopSQBoughtData [8] >= 1) {
				ShopSQBought [12] = true;
			}
			ShopSQBoughtData [9] = 0;
			ShopSQBoughtData [9] = PlayerPrefs.GetInt ("ShopSQBought9");
			if (ShopSQBoughtData [9] >= 1) {
				ShopSQBought [20] = true;
			}
			ShopSQBoughtData [10] = 0;
			ShopSQBoughtData [10] = PlayerPrefs.GetInt ("ShopSQBought10");
			if (ShopSQBoughtData [10] >= 1) {
				ShopSQBought [23] = true;
			}
			ShopSQBoughtData [11] = 0;
			ShopSQBoughtData [11] = PlayerPrefs.GetInt ("ShopSQBought11");
			if (ShopSQBoughtData [11] >= 1) {
				ShopSQBought [25] = true;
			}
			ShopSQBoughtData [12] = 0;
			ShopSQBoughtData [12] = PlayerPrefs.GetInt ("ShopSQBought12");
			if (ShopSQBoughtData [12] >= 1) {
				ShopSQBought [29] = true;
			}
			PlayerPrefs.SetInt ("UpdateNewNo", 1);
		}
		// DinoSafariGame remap, for example old key 2 to slot 11 and old key 4 to slot 24.
		if (DinoSafariGame && UpdateNewNo < 1) {
			ShopSQBoughtData [2] = 0;
			ShopSQBoughtData [2] = PlayerPrefs.GetInt ("ShopSQBought2");
			if (ShopSQBoughtData [2] >= 1) {
				ShopSQBought [11] = true;
			}
			ShopSQBoughtData [3] = 0;
			ShopSQBoughtData [3] = PlayerPrefs.GetInt ("ShopSQBought3");
			if (ShopSQBoughtData [3] >= 1) {
				ShopSQBought [13] = true;
			}
			ShopSQBoughtData [4] = 0;
			ShopSQBoughtData [4] = PlayerPrefs.GetInt ("ShopSQBought4");
			if (ShopSQBoughtData [4] >= 1) {
				ShopSQBought [24] = true;
			}
			ShopSQBoughtData [5] = 0;
			ShopSQBoughtData [5] = PlayerPrefs.GetInt ("ShopSQBought5");
			if (ShopSQBoughtData [5] >= 1) {
				ShopSQBought [18] = true;
			}
			ShopSQBoughtData [6] = 0;
			ShopSQBoughtData [6] = PlayerPrefs.GetInt ("ShopSQBought6");
			if (ShopSQBoughtData [6] >= 1) {
				ShopSQBought [30] = true;
			}
			ShopSQBoughtData [7] = 0;
			ShopSQBoughtData [7] = PlayerPrefs.GetInt ("ShopSQBought7");
			if (ShopSQBoughtData [7] >= 1) {
				ShopSQBought [14] = true;
			}
			ShopSQBoughtData [8] = 0;
			ShopSQBoughtData [8] = PlayerPrefs.GetInt ("ShopSQBought8");
			if (ShopSQBoughtData [8] >= 1) {
				ShopSQBought [31] = true;
			}
			ShopSQBoughtData [9] = 0;
			ShopSQBoughtData [9] = PlayerPrefs.GetInt ("ShopSQBought9");
			if (ShopSQBoughtData [9] >= 1) {
				ShopSQBought [33] = true;
			}
			ShopSQBoughtData [10] = 0;
			ShopSQBoughtData [10] = PlayerPrefs.GetInt ("ShopSQBought10");
			if (ShopSQBoughtData [10] >= 1) {
				ShopSQBought [28] = true;
			}
			PlayerPrefs.SetInt ("UpdateNewNo", 1);
		}
		// The safari updates save their new items only once every old key has been read, so no
		// written key is read back as an old purchase.
		for (iLoop = 0; iLoop < ShopMaxItems; iLoop++) if (ShopSQBought [iLoop]) PlayerPrefs.SetInt ("ShopSQBought"+iLoop.ToString("f0"), 2);
		
		// Cleared again so the load below starts from the saved keys alone, migrated ones
		// included.
		iLoop = 0; for (; iLoop < ShopMaxItems; iLoop++) ShopSQBought [iLoop] = false;
		
		PrefAmount = 0;
		PrefAmount = PlayerPrefs.GetInt ("HasRated");
		if (PrefAmount == 1) HasRated = true; else HasRated = false;

		RateMePlayCount = PlayerPrefs.GetInt ("RateMePlayCount");
		
		// Slot 0 is never read from PlayerPrefs, but ShopInit forces slots 0 and 1 to owned. Any
		// stored value of 1 or more counts as owned.
		for (iLoop = 1; iLoop < ShopMaxItems; iLoop++) {
			ShopSQBoughtData [iLoop] = 0;
			TmpString = "ShopSQBought"+iLoop.ToString("f0");
			ShopSQBoughtData [iLoop] = PlayerPrefs.GetInt (TmpString);
			if (ShopSQBoughtData [iLoop] >= 1) ShopSQBought [iLoop] = true;
		}

		AdRemove = false;
		
		HavePlayedBefore = PlayerPrefs.GetInt ("HavePlayedBefore");
		
		PrefAmount = 0;
		// PaidForSuccessfull stores 5 here, so one real-money purchase removes ads on every later
		// launch.
		PrefAmount = PlayerPrefs.GetInt ("HaveBoughtSungas");if (PrefAmount > 2) AdRemove = true;

		// Paid builds never show ads.
		if (FreeVersion != true) AdRemove = true;
		
		MusicOn = true;

		// On a first launch (HavePlayedBefore below 4) music defaults to on instead of reading
		// ControlsMusicOn.
		if (HavePlayedBefore >= 4) TmpLoadValue = PlayerPrefs.GetInt ("ControlsMusicOn");
		else TmpLoadValue = 1;
		if (TmpLoadValue == 1) {MusicOn = true; MusicCheckbox.Set (true);
		} else {MusicOn = false; MusicCheckbox.Set (false);}
		// The theme starts at volume 0.5, and Update raises it by 0.0125 per frame up to 0.7,
		// which takes about 16 frames.
		if (MusicOn) {MusicTheme.volume = 0.5f; MusicTheme.Play();}

		SensitivityNo = 0.275f;
		// First launches get 0.275. The value is written straight back, so ControlsSlider exists
		// after every Prefs call.
		if (HavePlayedBefore >= 4) SensitivityNo = PlayerPrefs.GetFloat("ControlsSlider");
		PlayerPrefs.SetFloat("ControlsSlider", SensitivityNo);
		SensitivitySliderUI.value = SensitivityNo;

		// Gyro and invert-Y are read on every launch, not only after the first; a missing key
		// reads 0 and leaves the option off.
		TmpLoadValue = PlayerPrefs.GetInt ("ControlsGyroOn");
		if (TmpLoadValue == 1) {GyroOn = true; GyroCheckbox.value = true;
		} else {GyroOn = false; GyroCheckbox.value = false;}

		TmpLoadValue = PlayerPrefs.GetInt ("ControlsInvertYOn");
		if (TmpLoadValue == 1) {InvertYOn = true; InvertYCheckbox.value = true;
		} else {InvertYOn = false;InvertYCheckbox.value = false;}

		SungaAmount = 0;
		SungaAmount = PlayerPrefs.GetInt("SungaAmount");
		// A negative saved balance is raised to 0 in memory before it is shown.
		if (SungaAmount < 0) SungaAmount = 0;
		
		MenuSungaAmount.text = SungaAmount.ToString("f0");
		ShopSungaAmount.text = SungaAmount.ToString("f0");
			
		// From here on HavePlayedBefore is at least 4, so the next launch restores the saved music
		// and sensitivity.
		PlayerPrefs.SetInt ("HavePlayedBefore", 5);
		
		PlayerPrefs.Save();
		
	}

	/// <summary>
	/// Order matters here. Leftovers of the loading scene are removed first, materials and shop
	/// items are set for the running game, and then Prefs loads saved state, FadeIn starts and
	/// MenuInit builds the menu from that state.
	/// </summary>
	public virtual void Start()
	{
		// Update's music fade and store timeout count frames, so their durations follow this 30
		// fps target.
		Application.targetFrameRate = 30;
		
		OurLoadingScriptObj = GameObject.Find("LoadingMainLoop");
		LoadingViewObj = GameObject.Find("Loading UI Root");
		OurEtc = GameObject.FindWithTag("Etc");
		MenuScene1Obj = GameObject.Find("MenuScene - Part 1");
		MenuScene2Obj = GameObject.Find("MenuScene - Part 2");
		MenuScene3Obj = GameObject.Find("MenuScene - Part 3");
		
		MenuRangerObj = GameObject.Find("MenuRanger");
		if (MenuRangerObj != null) MenuRangerAnimation = (Animation)MenuRangerObj.GetComponent(typeof(Animation));
		if (MenuRangerObj != null) GunReloadSound = (AudioSource)MenuRangerObj.GetComponent(typeof(AudioSource));

		// The loading script is deactivated and destroyed 1.5 seconds later. The loading UI is
		// destroyed at once, then unused assets are unloaded and the garbage collector runs to
		// free what the loading screen held.
		if (OurLoadingScriptObj != null) {
			OurLoadingScriptObj.SetActive(false);
			Destroy(OurLoadingScriptObj, 1.5f);
		}
		if (LoadingViewObj != null) {
			LoadingViewObj.SetActive(false);
			Destroy(LoadingViewObj, 0);

			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
		// Cleared so these fields keep no references to destroyed objects.
		LoadingViewObj = null; OurLoadingScriptObj = null;
		
		// Picks the player texture shown on the menu scroll; later lines win when several flags
		// are on.
		if (AssassinGame) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/AssassinUV", typeof(Texture)); //Assassin UV Jeep/Hunter
		if (IceAgeGame) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/IceAgeManUV", typeof(Texture));
		if (Safari2Game) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/RangerUV", typeof(Texture));
		if (Dino2Game) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/RangerUV", typeof(Texture));
		if (TrophyHuntGame) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/TrophyManUV", typeof(Texture));
		if (DinoSafariGame) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/RangerUV", typeof(Texture));
		if (Safari4x4Game) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/RangerUV", typeof(Texture));
		if (ZombieFortress) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/RangerUV", typeof(Texture));
		if (ZombieDinoGame) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/RangerUV", typeof(Texture));
		if (ZombieIceAgeGame) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/IceAgeManUV", typeof(Texture));
		if (ZombieSafariGame) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/RangerUV", typeof(Texture));
		if (ZombieTrophyGame) MenuScrollMaterial.mainTexture = (Texture)Resources.Load("PlayerTextures/TrophyManUV", typeof(Texture));
		
		// Each block sets all six foliage materials and the four _Splat2 slots together. The
		// blocks are independent ifs, so with overlapping flags the later block wins. AssassinGame
		// gives each island its own ground, while the other blocks use one ground everywhere.
		if (AssassinGame) {
			GrassSafariMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/GrassSafariUV", typeof(Texture)); //Assassin Grass Jeep/Hunter
			SpruceMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/SpruceUV", typeof(Texture)); //Spruce UV
			SpruceSnowMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/SpruceSnowUV", typeof(Texture)); //Spruce Snow UV
			FernMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/FernLeavesUV", typeof(Texture)); //Fern UV
			FernSnowMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/FernLeavesSnowUV", typeof(Texture));//Fern Snow
			TropicalFernMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/TropicalFernUV", typeof(Texture)); // Tropical Fern
			IslandDinoMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_GroundUV", typeof(Texture))); //Assassin Splat 2 Jeep/Hunter
			IslandSafariMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SafariGroundUV", typeof(Texture)));
			IslandIceAgeMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SnowUV", typeof(Texture)));
			TutorialMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SnowUV", typeof(Texture))); //Tutorial
		}
		if (IceAgeGame || ZombieIceAgeGame){
			GrassSafariMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/GrassSnowUV", typeof(Texture)); //IceAge Splat 0
			SpruceMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/SpruceSnowUV", typeof(Texture)); //Spruce UV
			SpruceSnowMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/SpruceSnowUV", typeof(Texture)); //Spruce Snow UV
			FernMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/FernLeavesSnowUV", typeof(Texture)); //Fern UV
			FernSnowMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/FernLeavesSnowUV", typeof(Texture));//Fern Snow
			TropicalFernMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/TropicalFernSnowUV", typeof(Texture)); // Tropical Fern
			IslandDinoMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SnowUV", typeof(Texture)));
			IslandSafariMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SnowUV", typeof(Texture)));
			IslandIceAgeMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SnowUV", typeof(Texture)));
			TutorialMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SnowUV", typeof(Texture))); //Tutorial
		}
		if (Safari2Game || ZombieSafariGame){
			GrassSafariMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/GrassSafariUV", typeof(Texture)); //Safari Splat 0
			SpruceMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/SpruceUV", typeof(Texture)); //Spruce UV
			SpruceSnowMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/SpruceUV", typeof(Texture)); //Spruce Snow UV
			FernMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/FernLeavesUV", typeof(Texture)); //Fern UV
			FernSnowMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/FernLeavesUV", typeof(Texture));//Fern Snow
			TropicalFernMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/TropicalFernUV", typeof(Texture)); // Tropical Fern
			IslandDinoMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SafariGroundUV", typeof(Texture))); //Safari Splat 2
			IslandSafariMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SafariGroundUV", typeof(Texture)));
			IslandIceAgeMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SafariGroundUV", typeof(Texture)));
			TutorialMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_SafariGroundUV", typeof(Texture))); //Tutorial
		}
		if (Dino2Game || TrophyHuntGame || ZombieDinoGame || ZombieFortress || ZombieTrophyGame){
			GrassSafariMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/GrassDinoUV", typeof(Texture)); //Dino Splat 0
			SpruceMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/SpruceUV", typeof(Texture)); //Spruce UV
			SpruceSnowMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/SpruceUV", typeof(Texture)); //Spruce Snow UV
			FernMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/FernLeavesUV", typeof(Texture)); //Fern UV
			FernSnowMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/FernLeavesUV", typeof(Texture));//Fern Snow
			TropicalFernMaterial.mainTexture = (Texture)Resources.Load("SceneTextures/TropicalFernUV", typeof(Texture)); // Tropical Fern
			IslandDinoMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_GroundUV", typeof(Texture)));
			IslandSafariMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_GroundUV", typeof(Texture)));
			IslandIceAgeMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_GroundUV", typeof(Texture)));
			TutorialMaterial.SetTexture ("_Splat2", (Texture)Resources.Load("SceneTextures/T_GroundUV", typeof(Texture))); //Tutorial
		}
		
		// Destroys every shop slot the running game does not offer, based on its availability
		// array. ShopItemsObj needs ShopMaxItems entries for this loop.
		for (iLoop = 0; iLoop < ShopMaxItems; iLoop++)
		{
			if (IceAgeGame) { if (ShopIceAge [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} //ice age
			if (Dino2Game) { if (ShopDinoSafari2 [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} //Dino 2
			if (TrophyHuntGame) { if (ShopTrophyHunt [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);}
			if (Safari2Game) { if (ShopSafari2 [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} //Safari 2
			if (AssassinGame) { if (ShopAssassin [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} 
			if (DinoSafariGame) { if (ShopDinoSafari [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} 
			if (Safari4x4Game) { if (Shop4x4Safari [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} 
			if (ZombieIceAgeGame) { if (ShopIceAge [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} //ice age
			if (ZombieDinoGame) { if (ShopDinoSafari2 [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} //Dino 2
			if (ZombieTrophyGame) { if (ShopTrophyHunt [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);}
			if (ZombieSafariGame) { if (ShopSafari2 [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);} //Safari 2
			if (ZombieFortress) { if (ShopZombieFortress [iLoop] != true) Destroy (ShopItemsObj [iLoop], 0);}
		}
		
		if (AssassinGame) MoreAnimalInfoObj [0].SetActive(true);
		if (Dino2Game) MoreAnimalInfoObj [1].SetActive(true);
		if (IceAgeGame) MoreAnimalInfoObj [2].SetActive(true);
		if (Safari2Game) MoreAnimalInfoObj [3].SetActive(true);
		if (TrophyHuntGame) MoreAnimalInfoObj [4].SetActive(true);
		if (ZombieDinoGame) MoreAnimalInfoObj [1].SetActive(true);
		if (ZombieIceAgeGame) MoreAnimalInfoObj [2].SetActive(true);
		if (ZombieSafariGame) MoreAnimalInfoObj [3].SetActive(true);
		if (ZombieTrophyGame) MoreAnimalInfoObj [4].SetActive(true);
		if (DinoSafariGame) MoreAnimalInfoObj [5].SetActive(true);
		if (Safari4x4Game) MoreAnimalInfoObj [6].SetActive(true);

		// The portal panel shows only for AssassinGame, Dino2Game or ZombieGame.
		if (AssassinGame || Dino2Game || ZombieGame) MorePortalObj.SetActive(true); else MorePortalObj.SetActive(false);

		// Desktop builds show the alternate hints panel; all other builds show the standard one.
		if (MacVersion || PCVersion) {
			MoreHintsTipsObj.SetActive (false);
			MoreHintsTipsZomObj.SetActive (true);
		} else {
			MoreHintsTipsObj.SetActive (true);
			MoreHintsTipsZomObj.SetActive (false);
		}
		GyroAvailable = SystemInfo.supportsGyroscope;
		if (MacVersion || PCVersion) GyroAvailable = false;

		Prefs();
		FadeIn(); 
		MenuInit();
	}

	/// <summary>
	/// Pairs with the subscriptions in Awake, so a disabled or destroyed menu receives no GoogleIAB
	/// events.
	/// </summary>
	public virtual void OnDisable ()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	/// <summary>
	/// Not subscribed in Awake; when it is called, a cancel is handled the same way as a failure.
	/// </summary>
	public virtual void purchaseCancelledEvent(string productId)
	{
		FailedToBuy();
	}

	public virtual void purchaseFailedEvent(string error, int response)
	{
		FailedToBuy();
	}

	/// <summary>
	/// Consumes the pack just bought so it can be bought again. It picks the product id from
	/// ShopSungaItemNo using the same three tables as ClickedBuyYesButton, then credits the pack
	/// through PaidForSuccessfull. The purchase argument is not read.
	/// </summary>
	public virtual void purchaseSucceededEvent(GooglePurchase purchase)
	{
		if (ZombieGame) {
			if (ShopSungaItemNo == 0) GoogleIAB.consumeProduct("handful.10.sungas");
			if (ShopSungaItemNo == 1) GoogleIAB.consumeProduct("satchel.20.sungas");
			if (ShopSungaItemNo == 2) GoogleIAB.consumeProduct("backpack.45.sungas");
			if (ShopSungaItemNo == 3) GoogleIAB.consumeProduct("chest.65.sungas");
			if (ShopSungaItemNo == 4) GoogleIAB.consumeProduct("cart.80.sungas");
			if (ShopSungaItemNo == 5) GoogleIAB.consumeProduct("wagon.125.sungas");
			if (ShopSungaItemNo == 6) GoogleIAB.consumeProduct("shed.250.sungas");
		}
		else if (Safari2Game && FreeVersion) {
			if (ShopSungaItemNo == 0) GoogleIAB.consumeProduct("safari2.handful.10.sungas");
			if (ShopSungaItemNo == 1) GoogleIAB.consumeProduct("safari2.satchel.20.sungas");
			if (ShopSungaItemNo == 2) GoogleIAB.consumeProduct("safari2.backpack.45.sungas");
			if (ShopSungaItemNo == 3) GoogleIAB.consumeProduct("safari2.chest.100.sungas");
			if (ShopSungaItemNo == 4) GoogleIAB.consumeProduct("safari2.cart.300.sungas");
			if (ShopSungaItemNo == 5) GoogleIAB.consumeProduct("safari2.wagon.1000.sungas");
			if (ShopSungaItemNo == 6) GoogleIAB.consumeProduct("safari2.shed.3000.sungas");
		} else {
			if (ShopSungaItemNo == 0) GoogleIAB.consumeProduct("handful.10.sungas");
			if (ShopSungaItemNo == 1) GoogleIAB.consumeProduct("satchel.20.sungas");
			if (ShopSungaItemNo == 2) GoogleIAB.consumeProduct("backpack.45.sungas");
			if (ShopSungaItemNo == 3) GoogleIAB.consumeProduct("chest.100.sungas");
			if (ShopSungaItemNo == 4) GoogleIAB.consumeProduct("cart.300.sungas");
			if (ShopSungaItemNo == 5) GoogleIAB.consumeProduct("wagon.1000.sungas");
			if (ShopSungaItemNo == 6) GoogleIAB.consumeProduct("shed.3000.sungas");
		}

		PaidForSuccessfull();
	}

	/// <summary>
	/// Chooses the billing key from the game flag and FreeVersion, with the last matching flag
	/// winning, and passes it to GoogleIAB.init. SungaShopItemClicked calls this on AndroidVersion
	/// builds before each confirm dialog.
	/// </summary>
	public virtual void ShopBillingInit()
	{
		string TmpKey = "your public key from the Android developer portal here";
		if (FreeVersion) { //Free Versions
			if (ZombieFortress) TmpKey = "";
			if (ZombieDinoGame) TmpKey = "ZOMBIE_DINO_FREE_GOOGLE_PLAY_PUBLIC_KEY";
			if (ZombieIceAgeGame) TmpKey = "";
			if (ZombieSafariGame) TmpKey = "";
			if (ZombieTrophyGame) TmpKey = "";
			if (AssassinGame) TmpKey = "ASSASSIN_FREE_GOOGLE_PLAY_PUBLIC_KEY";
			if (IceAgeGame) TmpKey = "ICE_AGE_FREE_GOOGLE_PLAY_PUBLIC_KEY";
			if (Safari2Game) TmpKey = "SAFARI2_GOOGLE_PLAY_PUBLIC_KEY";
			if (Dino2Game) TmpKey = "DINO2_FREE_GOOGLE_PLAY_PUBLIC_KEY";
			if (TrophyHuntGame) TmpKey = "TROPHY_HUNT_FREE_GOOGLE_PLAY_PUBLIC_KEY";
		}
		else { //Paid Versions
			if (ZombieFortress) TmpKey = "";
			if (ZombieDinoGame) TmpKey = "ZOMBIE_DINO_PAID_GOOGLE_PLAY_PUBLIC_KEY";
			if (ZombieIceAgeGame) TmpKey = "";
			if (ZombieSafariGame) TmpKey = "";
			if (ZombieTrophyGame) TmpKey = "";

			if (AssassinGame) TmpKey = "SAFARI2_GOOGLE_PLAY_PUBLIC_KEY";
			if (IceAgeGame) TmpKey = "ICE_AGE_PAID_GOOGLE_PLAY_PUBLIC_KEY";
			if (Safari2Game) TmpKey = "SAFARI2_GOOGLE_PLAY_PUBLIC_KEY";
			if (Dino2Game) TmpKey = "DINO2_PAID_GOOGLE_PLAY_PUBLIC_KEY";
			if (TrophyHuntGame) TmpKey = "TROPHY_HUNT_PAID_GOOGLE_PLAY_PUBLIC_KEY";
		}

		GoogleIAB.init(TmpKey);
	}

	public virtual void BoughtAndroidAmazon()
	{
	}

	/// <summary>
	/// Ends a pending purchase: clears ContactingStore, hides the wait overlay, reactivates
	/// BackButtonDisableObj on the menu, and sends PurchaseFailed to the Etc object. No error
	/// occurs if nothing there handles the message.
	/// </summary>
	public virtual void FailedToBuy()
	{
		ContactingStore = false;
		SungaShopFadeObj.SetActive(false);
		SungaShopPleaseWaitObj.SetActive(false);
		if (MenuScreen) BackButtonDisableObj.SetActive(true);
		OurEtc.SendMessage ("PurchaseFailed", SendMessageOptions.DontRequireReceiver);	
	}

	/// <summary>
	/// Credits a finished real-money purchase. It adds the pack's Sungas, saves the balance, and
	/// sets HaveBoughtSungas to 5 and AdRemove on so ads stop now and on later launches. It then
	/// updates both balance labels, closes the confirm dialog and hides the banner. Example: a
	/// balance of 10 and SungaShopSungas[2] of 45 give 55.
	/// </summary>
	public virtual void PaidForSuccessfull()
	{
		ContactingStore = false;
		// The overlay changes apply only on the menu; the balance update below runs either way.
		if (MenuScreen) {
			SungaShopFadeObj.SetActive(false);
			SungaShopPleaseWaitObj.SetActive(false);
			BackButtonDisableObj.SetActive(true);
		}

		if (ZombieGame) SungaAmount = SungaAmount + SungaZombieShopSungas[ShopSungaItemNo];
		else SungaAmount = SungaAmount + SungaShopSungas[ShopSungaItemNo];
		PlayerPrefs.SetInt("SungaAmount", SungaAmount);
		// The Etc object receives the credited amount as the message argument.
		if (ZombieGame) OurEtc.SendMessage ("PurchaseSuccessful", SungaZombieShopSungas[ShopSungaItemNo], SendMessageOptions.DontRequireReceiver);	
		else OurEtc.SendMessage ("PurchaseSuccessful", SungaShopSungas[ShopSungaItemNo], SendMessageOptions.DontRequireReceiver);	
		PlayerPrefs.SetInt("HaveBoughtSungas", 5);
		AdRemove = true;
		PlayerPrefs.Save();
		MenuSungaAmount.text = SungaAmount.ToString("f0");
		ShopSungaAmount.text = SungaAmount.ToString("f0");
		
		iLoop = 0;
		for (iLoop = 0; iLoop < 7; iLoop++) 
		{
			SungaShopBuyChoiceObj [iLoop].SetActive(false);
			SungaShopBuyCostObj [iLoop].SetActive(false);
			SungaShopCashCostObj [iLoop].SetActive(false);
		}
		
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		ShopBuySungaObj.SetActive(false);
		
		if (MenuScreen) SungaShopAllItemsObj.SetActive(true);
		HideAds();
	}

	/// <summary>
	/// Re-enters the menu after a game: reactivates the three menu scene parts, counts one more
	/// play toward the rating prompt, and rebuilds the menu through MenuInit.
	/// </summary>
	public virtual void MenuRestart()
	{
		MenuOnce = true;

		if (MenuScene1Obj != null) MenuScene1Obj.SetActive(true);
		if (MenuScene2Obj != null) MenuScene2Obj.SetActive(true);
		if (MenuScene3Obj != null) MenuScene3Obj.SetActive(true);

		RateMePlayCount = PlayerPrefs.GetInt ("RateMePlayCount"); //the rate popup's answer may have reset it
		RateMePlayCount = RateMePlayCount + 1;
		PlayerPrefs.SetInt ("RateMePlayCount", RateMePlayCount);
		
		ShowAds();
		MenuInit();
	}

	/// <summary>
	/// Turns off the menu AudioListener; MenuInit turns it back on.
	/// </summary>
	public virtual void MenuKillAudio()
	{
		MenuAudioListener.enabled = false;
	}

	/// <summary>
	/// Opens the upgrade shop. It swaps the menu listener for the shop one, hides the menu and
	/// try-me banner, resets the Sunga-shop panels and confirm dialog, and redraws every slot.
	/// UpgradeItemsClicked calls it, and so does Back from the Sunga shop.
	/// </summary>
	public virtual void ShopInit()
	{
		BlackberryWaiting = false;
		MenuAudioListener.enabled = false;
		ShopAudioListener.enabled = true;

		MenuViewObj.SetActive(false);
		TryMeObj.SetActive (false);
		TryMeEventObj.SetActive (false);
		ViewItemsCameraObj.SetActive(true);
		
		// Back in the item grid. ClickedBuyYesButton and ClickedBuyNoButton treat a false
		// SungaShopScene as an upgrade purchase.
		SungaShopScene = false;
		ShopSQAllItemsObj.SetActive(true);
		SungaShopAllItemsObj.SetActive(false);
		SungaShopButtonObj.SetActive(true);
		BackButtonDisableObj.SetActive(true);
		
		if (SliderGame && SliderGamePlay)ShopSliderChooseObj.SetActive(true);
		
		SungaShopDisclosureObj.SetActive(false);
		SungaShopDiscloseAndroidObj.SetActive(false);
		SungaShopDisabledObj.SetActive(false);
		SungaShopDiscloseAmazonObj.SetActive(false);
		SungaShopDisAmazonPaidObj.SetActive(false);
		SungaShopDisAndroiPaidObj.SetActive(false);
		SungaShopDisBlackberryObj.SetActive(false);
		
		SungaShopFadeObj.SetActive(false);
		SungaShopPleaseWaitObj.SetActive(false);
		
		ShopSungaObj.SetActive(true);
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		
		//Shop
		ShopSQBackGroundObj.SetActive(true);
		ShopSQBackButtonObj.SetActive(true);
		ShopBuySungaObj.SetActive(false);
		
		ShopItemNo = 0;
		// Slots 0 and 1 are always owned in the shop.
		ShopSQBought[0] = true;
		ShopSQBought[1] = true;
		
		ContactingStore = false;
		
		iLoop = 0;
		for (iLoop = 0; iLoop < 7; iLoop++) 
		{
			SungaShopBuyChoiceObj [iLoop].SetActive(false);
			SungaShopBuyCostObj [iLoop].SetActive(false);
			SungaShopCashCostObj [iLoop].SetActive(false);
		}

		iLoop = 0;
		// Affordable slots show the bright image and others the dark one. Owned slots show bright
		// with the Sunga icon and cost hidden. Example: with 40 Sungas, a slot costing 30 is
		// bright and one costing 50 is dark. Slots without an image object are skipped.
		for (; iLoop < ShopMaxItems; iLoop ++){
			if (ShopSQImageObj[iLoop] != null) {
				ShopSQImageObj[iLoop].SetActive(false);
				ShopSQDarkImageObj[iLoop].SetActive(false);
				if (SungaAmount >= ShopSQSungaCost[iLoop]) ShopSQImageObj[iLoop].SetActive(true);
				else ShopSQDarkImageObj[iLoop].SetActive(true);
				ShopSQSungaPaidLabel[iLoop].text = ShopSQSungaCost[iLoop].ToString("f0");
				
				if (ShopSQBought[iLoop] == true) {
					ShopSQSunga[iLoop].SetActive(false);
					ShopSQSungaCostObj[iLoop].SetActive(false);
					ShopSQImageObj[iLoop].SetActive(true);
					ShopSQDarkImageObj[iLoop].SetActive(false);
				}
			}
		}
						
		MenuCamerasObj.SetActive(false);
		
		ShowAds();
		FadeIn();
	}

	/// <summary>
	/// Opens the More panel with the tutorial button hidden and no ads. MoreClicked, by contrast,
	/// shows the button and refreshes the settings widgets.
	/// </summary>
	public virtual void HelpOn()
	{
		HideAds();

		PlayTutorialButtonObj.SetActive(false);
		FadeIn(); 
		MoreUIObj.SetActive(true);
	}

	/// <summary>
	/// Resets the menu to its home state and starts the scroll-open sequence. It advances the
	/// try-me banner, rereads the balance, hides every shop and store panel, recomputes item costs,
	/// marks zero-cost slots as owned, turns the cameras on, and may ask the Etc object to show the
	/// rate prompt.
	/// </summary>
	public virtual void MenuInit()
	{
		ShowAds();
		if (MacVersion || PCVersion) {
			TryMeObj.SetActive(false);
			TryMeEventObj.SetActive(false);
		} else {
			TryMeObj.SetActive(true);
			TryMeEventObj.SetActive(true);
			// Advances the banner slot and skips the slot tied to the running game flag. Example:
			// at 1 in an AssassinGame build it moves to 2, then on to 3. Past TryMeMax it wraps to
			// 0, which is never skipped.
			TryMeNo ++;
			if (AssassinGame && TryMeNo == 2) TryMeNo ++;
			if (IceAgeGame && TryMeNo == 3) TryMeNo ++;
			if (ZombieDinoGame && TryMeNo == 4) TryMeNo ++;
			if (Dino2Game && TryMeNo == 5) TryMeNo ++;
			if (Safari2Game && TryMeNo == 6) TryMeNo ++;
			if (TrophyHuntGame && TryMeNo == 7) TryMeNo ++;
			if (DinoSafariGame && TryMeNo == 8) TryMeNo ++;
			if (Safari4x4Game && TryMeNo == 9) TryMeNo ++;
			if (TryMeNo > TryMeMax) TryMeNo = 0;
			TryMeSprite.sprite = TryMeReplaceSprite[TryMeNo];
		}
		// Slides the banner 300 pixels in from the left to the screen centre. On a 1280x720 screen
		// it runs from (340, 360) to (640, 360); integer division drops half pixels.
		TryMeTweenPosition.from = new Vector3(Screen.width/2 -300, Screen.height/2 , 1);
		TryMeTweenPosition.to = new Vector3(Screen.width/2, Screen.height/2, 1);
		TryMeTweenPosition.enabled = true;
		TryMeTweenPosition.ResetToBeginning ();
		
		MenuAudioListener.enabled = true;
		// Reread from PlayerPrefs so any spend or purchase saved elsewhere shows on both labels.
		SungaAmount = 0;
		SungaAmount = PlayerPrefs.GetInt("SungaAmount");
		MenuSungaAmount.text = SungaAmount.ToString("f0");
		ShopSungaAmount.text = SungaAmount.ToString("f0");

		// These flags make Update run ScrollMenuUpdate, which shows the play buttons once the
		// ScrollOpen animation ends.
		MenuScreenUpdate = true;
		MenuScreen = true;
		MenuMainReturn = false;
		
		ScrollIntoMenu = true;
		ScrollOpen = false;
		ScrollClose = false;
		ScrollOpenTime = 0;
		ScrollMenuAnimation.Play("ScrollOpen");
		
		MenuSceneItemsObj.SetActive(true);
		if (MenuRangerObj != null) MenuRangerObj.SetActive(true);
		
		Shop2DUIAllItemsObj.SetActive(true);
		UpgradeButtonObj.SetActive(true);
		MoreButtonObj.SetActive(true);
		
		MenuAudioListenerObj.SetActive(true);
		ShopAudioListener.enabled = false;
		
		if (PCVersion || MacVersion) Screen.showCursor = true;
		
		MenuOnce = false;
		
		SungaShopAllItemsObj.SetActive(false);
		ShopSQAllItemsObj.SetActive(false);
		ShopSungaObj.SetActive(false);
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		
		SungaShopDisclosureObj.SetActive(false);
		SungaShopDiscloseAndroidObj.SetActive(false);
		SungaShopDisabledObj.SetActive(false);
		SungaShopDiscloseAmazonObj.SetActive(false);
		SungaShopDisAmazonPaidObj.SetActive(false);
		SungaShopDisAndroiPaidObj.SetActive(false);
		SungaShopDisBlackberryObj.SetActive(false);
		
		SungaShopFadeObj.SetActive(false);
		SungaShopPleaseWaitObj.SetActive(false);
		
		ShopBuySungaObj.SetActive(false);
		SungaShopButtonObj.SetActive(false);

		ShopBuyAmountObj.SetActive(false);
		
		//Set items.
		iLoop = 0;
		while (iLoop < ShopMaxItems)
		{
			if (ShopBuyChoiceObj [iLoop] != null) ShopBuyChoiceObj [iLoop].SetActive(false);
			// Costs are rebuilt from the free or paid table on every MenuInit, so changes to
			// ShopSQSungaCost last only until the next call.
			if (FreeVersion) ShopSQSungaCost[iLoop] = ShopSQSungaFreeCost[iLoop];
			else ShopSQSungaCost[iLoop] = ShopSQSungaPaidCost[iLoop];
			// TrophyHuntGame makes slots 7 and 15 free. The override runs on every pass, so it
			// holds whatever the tables contain.
			if (TrophyHuntGame) {
				ShopSQSungaCost[7] = 0;
				ShopSQSungaCost[15] = 0;
			}
			// Zero-cost slots become owned and are saved as 2 right away, with one
			// PlayerPrefs.Save per slot.
			if (ShopSQSungaCost[iLoop] == 0) {
				ShopSQBought[iLoop] = true;
				TmpString = "ShopSQBought"+iLoop.ToString("f0");
				PlayerPrefs.SetInt(TmpString, 2);
				PlayerPrefs.Save();
			}
			iLoop = iLoop + 1;
		}
		iLoop = 0;
		for (iLoop = 0; iLoop < 7; iLoop++) 
		{
			SungaShopBuyChoiceObj [iLoop].SetActive(false);
			SungaShopBuyCostObj [iLoop].SetActive(false);
			SungaShopCashCostObj [iLoop].SetActive(false);
		}
		
		SliderGamePlay = false;
		ShopSliderChooseObj.SetActive(false);

		MenuSceneItemsObj.SetActive(true);
		if (MenuRangerObj != null) MenuRangerObj.SetActive(true);
		MenuViewObj.SetActive(true);
		MoreUIObj.SetActive(false);
		AndroidPlayButtonObj.SetActive(false);
		IosPlayButtonObj.SetActive(false);
		MenuAwardsButtonObj.SetActive(false);
		MenuLeaderButtonObj.SetActive(false);
		DesktopPlayButtonObj.SetActive(false);
		DesktopQuitButtonObj.SetActive(false);
		LoadingBurnObj.SetActive(false);
		LoadingWordObj.SetActive(false);
		ShopSQBackGroundObj.SetActive(false);
		ShopSQBackButtonObj.SetActive(false);

		MenuCamerasObj.SetActive(true);
		
		Shop2DUICameraObj.SetActive(true);
		Shop2DUICamera.enabled = true;
		
		RateMePlayCount = PlayerPrefs.GetInt ("RateMePlayCount"); //the rate popup's answer is saved
		PrefAmount = PlayerPrefs.GetInt ("HasRated"); if (PrefAmount == 1) HasRated = true; else HasRated = false;
		// Asks for a rating when the count is above 9 and HasRated is off. MenuRestart raises the
		// count, so the prompt can appear from the tenth return on.
		if (RateMePlayCount > 9 && HasRated != true) OurEtc.SendMessage ("DoRateMe", SendMessageOptions.DontRequireReceiver);	
	}

	/// <summary>
	/// Switching on from off restarts the theme at volume 0, and Update fades it up to 0.7 in about
	/// 56 frames. Switching off lets Update fade it to 0 and then stop it. The choice is saved
	/// under ControlsMusicOn.
	/// </summary>
	public virtual void MusicClicked()
	{
		if (MusicCheckbox.value == true)
		{
			if (MusicOn != true) {
				MusicTheme.volume = 0;
				MusicTheme.Play();
			}
			MusicOn = true;
			PlayerPrefs.SetInt("ControlsMusicOn", 1);
		}
		else 
		{
			MusicOn = false;
			PlayerPrefs.SetInt("ControlsMusicOn", 0);
		}
		PlayerPrefs.Save();
	}
		
	/// <summary>
	/// Keeps sensitivity at 0.05 or more, pushing the slider back if it goes lower. The value is
	/// saved only when MoreClosed runs.
	/// </summary>
	public virtual void OnSliderChange()
	{
		SensitivityNo = SensitivitySliderUI.value;
		if (SensitivityNo < 0.05f) {
			SensitivityNo = 0.05f;
			SensitivitySliderUI.value = 0.05f;
		} 
	}
	
	/// <summary>
	/// Saves the gyro choice as 1 or 0 under ControlsGyroOn, which Prefs reads on the next launch.
	/// </summary>
	public virtual void GyroClicked()
	{
		if (GyroCheckbox.value == true)
		{
			GyroOn = true;
			PlayerPrefs.SetInt("ControlsGyroOn", 1);
		}
		else 
		{
			GyroOn = false;
			PlayerPrefs.SetInt("ControlsGyroOn", 0);
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Saves the invert-Y choice as 1 or 0 under ControlsInvertYOn, which Prefs reads on the next
	/// launch.
	/// </summary>
	public virtual void InvertYClicked()
	{
		if (InvertYCheckbox.value == true)
		{
			InvertYOn = true;
			PlayerPrefs.SetInt("ControlsInvertYOn", 1);
		}
		else 
		{
			InvertYOn = false;
			PlayerPrefs.SetInt("ControlsInvertYOn", 0);
		}
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Ignored while a store purchase is pending. From the Sunga shop it returns to the upgrade
	/// shop; from the upgrade shop it returns to the menu.
	/// </summary>
	public virtual void ClickedBackButton()
	{
		if (ContactingStore) return;

		if (SungaShopScene == true) ShopInit(); 
		else{
			ShopSQAllItemsObj.SetActive(false);
			FadeIn();
			MenuInit();
		}
	}

	/// <summary>
	/// In slider mode, an owned slot is chosen as ChosenAnimal and play starts. Otherwise an
	/// unowned slot opens the confirm dialog only if the balance covers its cost; owned or
	/// unaffordable slots do nothing.
	/// </summary>
	public virtual void ShopItemClicked()
	{
		if (SliderGame == true && SliderGamePlay == true && ShopSQBought[ShopItemNo] == true)
		{
			PlayerPrefs.SetInt ("ChosenAnimal", ShopItemNo);
			PlayerPrefs.Save();
			AnimalChosen();
		}
		else if (ShopSQBought [ShopItemNo] != true)
		{
			if (SungaAmount >= ShopSQSungaCost [ShopItemNo]) {
				
				ViewItemsCameraObj.SetActive(false);
				
				if (ShopBuyChoiceObj[ShopItemNo] != null)ShopBuyChoiceObj[ShopItemNo].SetActive(true);
				ShopBuyAmountObj.SetActive(true);
				
				ShopBuyAmountLabel.text = ShopSQSungaCost [ShopItemNo].ToString("f0");
				ShopConfirmObj.SetActive(true);
				ShopBuyYesObj.SetActive(true);
				ShopNoYesObj.SetActive(true);
				ShopBuySungaObj.SetActive(true);
				ShopSQAllItemsObj.SetActive(true);
				
			}
		}
	}

	/// <summary>
	/// Confirms a purchase. In the Sunga shop it starts a real-money purchase of pack
	/// ShopSungaItemNo, and ContactingStore blocks repeats until a GoogleIAB event or Update's
	/// timeout clears it. In the upgrade shop it spends Sungas at once: it marks slot ShopItemNo as
	/// owned, saves it as 2, subtracts the cost and closes the dialog.
	/// </summary>
	public virtual void ClickedBuyYesButton()
	{

		if (SungaShopScene == true) {
			ShopClickedYesCount ++;
			if (ContactingStore) return;

			ContactingStore = true;
			SungaShopFadeObj.SetActive(true);
			SungaShopPleaseWaitObj.SetActive(true);
			BackButtonDisableObj.SetActive(true);
			// Resets the timeout counters Update uses for this purchase.
			ContactingStoreCount = 0;
			ContactingStoreWait = 0;

			if(AmazonVersion) {
			}
			else if(ZombieGame) {
					if (ShopSungaItemNo == 0) GoogleIAB.purchaseProduct("handful.10.sungas");
					if (ShopSungaItemNo == 1) GoogleIAB.purchaseProduct("satchel.20.sungas");
					if (ShopSungaItemNo == 2) GoogleIAB.purchaseProduct("backpack.45.sungas");
					if (ShopSungaItemNo == 3) GoogleIAB.purchaseProduct("chest.65.sungas");
					if (ShopSungaItemNo == 4) GoogleIAB.purchaseProduct("cart.80.sungas");
					if (ShopSungaItemNo == 5) GoogleIAB.purchaseProduct("wagon.125.sungas");
					if (ShopSungaItemNo == 6) GoogleIAB.purchaseProduct("shed.250.sungas");
			}
			else if(Safari2Game && FreeVersion) {
					if (ShopSungaItemNo == 0) GoogleIAB.purchaseProduct("safari2.handful.10.sungas");
					if (ShopSungaItemNo == 1) GoogleIAB.purchaseProduct("safari2.satchel.20.sungas");
					if (ShopSungaItemNo == 2) GoogleIAB.purchaseProduct("safari2.backpack.45.sungas");
					if (ShopSungaItemNo == 3) GoogleIAB.purchaseProduct("safari2.chest.100.sungas");
					if (ShopSungaItemNo == 4) GoogleIAB.purchaseProduct("safari2.cart.300.sungas");
					if (ShopSungaItemNo == 5) GoogleIAB.purchaseProduct("safari2.wagon.1000.sungas");
					if (ShopSungaItemNo == 6) GoogleIAB.purchaseProduct("safari2.shed.3000.sungas");
			}
			else {
					if (ShopSungaItemNo == 0) GoogleIAB.purchaseProduct("handful.10.sungas");
					if (ShopSungaItemNo == 1) GoogleIAB.purchaseProduct("satchel.20.sungas");
					if (ShopSungaItemNo == 2) GoogleIAB.purchaseProduct("backpack.45.sungas");
					if (ShopSungaItemNo == 3) GoogleIAB.purchaseProduct("chest.100.sungas");
					if (ShopSungaItemNo == 4) GoogleIAB.purchaseProduct("cart.300.sungas");
					if (ShopSungaItemNo == 5) GoogleIAB.purchaseProduct("wagon.1000.sungas");
					if (ShopSungaItemNo == 6) GoogleIAB.purchaseProduct("shed.3000.sungas");
			}
		} else {
			
			ShopSQBought[ShopItemNo] = true;
			// Buying slot 49 also sets CrossbowArrowsNo to 5.
			if (ShopItemNo == 49) PlayerPrefs.SetInt("CrossbowArrowsNo", 5);
			TmpString = "ShopSQBought"+ShopItemNo.ToString("f0");
			PlayerPrefs.SetInt (TmpString, 2);
			
			// Example: 120 Sungas and a cost of 50 leave 70. ShopItemClicked opens this dialog
			// only when the balance covers the cost.
			SungaAmount = SungaAmount - ShopSQSungaCost [ShopItemNo];
			PlayerPrefs.SetInt("SungaAmount", SungaAmount);
			PlayerPrefs.Save();
			
			//Update labels
			MenuSungaAmount.text = SungaAmount.ToString("f0");
			ShopSungaAmount.text = SungaAmount.ToString("f0");
			
			// Reuses the No handler to close the dialog and redraw the grid with the new balance
			// and ownership.
			ClickedBuyNoButton();
		}
	}

	/// <summary>
	/// Closes the confirm dialog unless a purchase is pending. In the Sunga shop it hides the pack
	/// details and shows the pack list; in the upgrade shop it redraws every slot the same way
	/// ShopInit does.
	/// </summary>
	public virtual void ClickedBuyNoButton()
	{
		if (ContactingStore) return;

		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		ShopBuySungaObj.SetActive(false);
		
		if (SungaShopScene == true) {
			iLoop = 0;
			for (iLoop = 0; iLoop < 7; iLoop++) 
			{
				SungaShopBuyChoiceObj [iLoop].SetActive(false);
				SungaShopBuyCostObj [iLoop].SetActive(false);
				SungaShopCashCostObj [iLoop].SetActive(false);
			}
			SungaShopAllItemsObj.SetActive(true);
			} else {
			ShopSQAllItemsObj.SetActive(true);
			ViewItemsCameraObj.SetActive(true);
			ShopBuyAmountObj.SetActive(false);
			
			iLoop = 0;
			for (; iLoop < ShopMaxItems; iLoop ++){
				if (ShopSQImageObj[iLoop] != null) {
					ShopBuyChoiceObj[iLoop].SetActive(false);
					ShopSQImageObj[iLoop].SetActive(false);
					ShopSQDarkImageObj[iLoop].SetActive(false);
					ShopSQSungaPaidLabel[iLoop].text = ShopSQSungaCost[iLoop].ToString("f0");
					if (SungaAmount >= ShopSQSungaCost[iLoop]) ShopSQImageObj[iLoop].SetActive(true);
					else ShopSQDarkImageObj[iLoop].SetActive(true);
					if (ShopSQBought[iLoop] == true) {
						ShopSQSunga[iLoop].SetActive(false);
						ShopSQSungaCostObj[iLoop].SetActive(false);
						ShopSQImageObj[iLoop].SetActive(true);
						ShopSQDarkImageObj[iLoop].SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Opens the games list web page.
	/// </summary>
	public virtual void GamesListClicked()
	{
		Application.OpenURL("http://games.example");
	}

	/// <summary>
	/// Opens the options panel: hides ads, loads the saved sensitivity onto the slider, shows the
	/// quality options only outside IosVersion and KindleVersion builds, and shows the gyro
	/// checkbox only if the device reports a gyroscope.
	/// </summary>
	public virtual void MoreClicked()
	{
		HideAds();
		
		SensitivityNo = PlayerPrefs.GetFloat("ControlsSlider");
		SensitivitySliderUI.value = SensitivityNo;
		
		QualityHighObj.SetActive(false);
		QualityNormObj.SetActive(false);
		QualityLowObj.SetActive(false);

		if (!IosVersion && !KindleVersion){
			QualityHighObj.SetActive(true);
			QualityNormObj.SetActive(true);
			QualityLowObj.SetActive(true);
		}
		
		PlayTutorialButtonObj.SetActive(true);
		FadeIn(); 
		MoreUIObj.SetActive(true);
		GyroAvailable = SystemInfo.supportsGyroscope;
		if (GyroAvailable != true) GyroCheckboxObj.SetActive(false);
		else GyroCheckboxObj.SetActive(true);
	}

	/// <summary>
	/// Saves the sensitivity. If MenuScreen is on it returns to the menu; otherwise it hides the
	/// panel and lets OurDinoMainLoop.OptionsClosed resume the game.
	/// </summary>
	public virtual void MoreClosed()
	{
		PlayerPrefs.SetFloat("ControlsSlider",SensitivityNo);
		PlayerPrefs.Save();
		
		FadeIn();
		if (MenuScreen)
		{	
			ShowAds();
			MenuInit (); 
		}
		else {
			MoreUIObj.SetActive(false);
			OurDinoMainLoop.OptionsClosed();
		}
	}

	/// <summary>
	/// Opens the upgrade shop from the menu.
	/// </summary>
	public virtual void UpgradeItemsClicked()
	{
		FadeIn();
		ShopInit ();
	}

	public virtual void AwardsClicked()
	{
		if (IosVersion) {
		}
	}

	public virtual void LeaderClicked()
	{
		if (IosVersion) {
		}
	}

	public virtual void DesktopQuitClicked()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Starts the path into play. It hides the menu buttons and banner, plays the ranger reload,
	/// closes the scroll, and hands Update from ScrollMenuUpdate to ScrollLoadUpdate, which reopens
	/// the scroll as the loading screen and loads the game.
	/// </summary>
	public virtual void PlayClicked()
	{
		HideAds();
		if (MenuRangerObj != null) MenuRangerAnimation.CrossFade ("GunReload");
		if (MenuRangerObj != null) GunReloadSound.Play();
		
		AndroidPlayButtonObj.SetActive(false);
		IosPlayButtonObj.SetActive(false);
		MenuAwardsButtonObj.SetActive(false);
		MenuLeaderButtonObj.SetActive(false);
		DesktopPlayButtonObj.SetActive(false);
		DesktopQuitButtonObj.SetActive(false);
		UpgradeButtonObj.SetActive(false);
		MoreButtonObj.SetActive(false);
		TryMeObj.SetActive(false);
		TryMeEventObj.SetActive(false);
		
		ScrollClose = true;
		ScrollMenuAnimation.Play("ScrollClose");
		MenuScreenUpdate = false; //stops ScrollMenuUpdate();
		LoadScreenUpdate = true;
		
		if (PCVersion || MacVersion) Screen.showCursor = false;	
		ScrollMenuSound.Play();
	}

	/// <summary>
	/// Resets TutorialNo in PlayerPrefs to 0, then starts play the same way as the Play button.
	/// </summary>
	public virtual void TutorialPlayClicked()
	{
		MoreUIObj.SetActive(false);
		PlayerPrefs.SetInt("TutorialNo", 0);
		PlayerPrefs.Save();
		PlayClicked();
	}

	/// <summary>
	/// Ends slider selection: restores the menu state, clears SliderGame and starts play.
	/// </summary>
	public virtual void AnimalChosen()
	{
		MenuCamerasObj.SetActive(true);
		ShopSQAllItemsObj.SetActive(false);
		MenuInit(); //Reset Home Menu
		SliderGame = false;
		PlayClicked();
	}

	/// <summary>
	/// Runs every frame: fades the music, and while MenuScreen is true drives the scroll handlers
	/// and the store timeout.
	/// </summary>
	public virtual void Update()
	{
		if (MusicOn) {
			// Adding 0.0125 per frame from 0 reaches 0.7 after about 56 frames, under two seconds
			// at 30 fps.
			if (MusicTheme.volume < 0.7f) MusicTheme.volume = MusicTheme.volume + 0.0125f;
		}else {
			if (MusicTheme.volume > 0) MusicTheme.volume = MusicTheme.volume - 0.0125f;
			else MusicTheme.Stop();
		}
		
		if (MenuScreen)
		{
			if (MenuScreenUpdate == true) ScrollMenuUpdate();
			if (LoadScreenUpdate == true) ScrollLoadUpdate();
			
			// ContactingStoreWait wraps every 31 frames and increments ContactingStoreCount. When
			// the count reaches 16, about 496 frames or 16.5 seconds at 30 fps, the wait overlay
			// is dropped. ClickedBuyYesButton resets both counters.
			if (ContactingStore) {
				ContactingStoreWait ++;
				if (ContactingStoreWait > 30) {
					ContactingStoreWait = 0;
					ContactingStoreCount ++;
				}
				if (ContactingStoreCount > 15) {
					ContactingStore = false;
					SungaShopFadeObj.SetActive(false);
					SungaShopPleaseWaitObj.SetActive(false);
					BackButtonDisableObj.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Runs the loading screen after PlayClicked. When the ScrollClose animation ends, the scroll
	/// reopens, and while it is open the loading burn and word fade in once. After ScrollOpen
	/// finishes, a first visit loads TutorialScene additively and then sets up the game through
	/// OurDinoMainLoop.VarInit. Later visits with MainAllLoaded go straight to VarInit.
	/// </summary>
	public virtual void ScrollLoadUpdate()
	{
		if (ScrollOpen == true)
		{
			// activeSelf shows the fade-in has already started, so the tweens reset only once.
			if (LoadingBurnObj.activeSelf != true)
			{
				LoadingBurnObj.SetActive(true);
				LoadingWordObj.SetActive(true);
				LoadingBurnAlpha.enabled = true;
				LoadingBurnAlpha.ResetToBeginning ();
				LoadingWordAlpha.enabled = true;
				LoadingWordAlpha.ResetToBeginning ();
			}
			
			if (ScrollMenuAnimation.IsPlaying("ScrollOpen") == false)
			{
				// On later plays the scene is already loaded, so the loading screen ends and
				// VarInit starts at once.
				if (MainAllLoaded == true && LoadingBurnObj.activeSelf == true ){
					ScrollOpen = false;
					LoadScreenUpdate = false;
					StartCoroutine(OurDinoMainLoop.VarInit()); 
					return;
				} 
				else if (MainAllLoaded != true && LoadingBurnObj.activeSelf == true && HuntSceneBeginLoad != true)
				{
					FadeCanvasObj.SetActive(true);
					
					if (TutorialBeginLoad != true) {
						// Requested only once; asyncTutorial is polled on later frames until
						// isDone.
						asyncTutorial = Application.LoadLevelAdditiveAsync("TutorialScene");
						TutorialBeginLoad = true;
					}
					
					if (asyncTutorial != null && asyncTutorial.isDone) 
					{
						// DinoSafariGame and Safari4x4Game start nothing further here. Other games
						// leave the menu state, start VarInit and mark everything as loaded.
						if (DinoSafariGame || Safari4x4Game) {

						} 
						else {
							GameScript.InMenu = false;
							StartCoroutine(OurDinoMainLoop.VarInit());
							LoadScreenUpdate = false;
							MainAllLoaded = true;
						}
						// Set in both cases so this load branch does not run again.
						HuntSceneBeginLoad = true;
					}
				}
			}
		}
		
		if (ScrollClose == true)
		{
			// The two animations run back to back: once ScrollClose finishes, ScrollOpen starts
			// and the ScrollOpen branch above takes over.
			if (ScrollMenuAnimation.IsPlaying("ScrollClose") != true) 
			{	
				ScrollMenuAnimation.Play("ScrollOpen");
				ScrollMenuSound.Play();
				ScrollClose = false;
				ScrollOpen = true;
			}
		}
		
	}
	
	/// <summary>
	/// Menu side of the scroll. On entry it hides the play buttons and plays the scroll sound; once
	/// ScrollOpen stops playing, it shows the one set of play buttons this build uses.
	/// </summary>
	public virtual void ScrollMenuUpdate()
	{
		if (ScrollIntoMenu == true)
		{
			AndroidPlayButtonObj.SetActive(false);
			IosPlayButtonObj.SetActive(false);
			MenuAwardsButtonObj.SetActive(false);
			MenuLeaderButtonObj.SetActive(false);
			DesktopPlayButtonObj.SetActive(false);
			DesktopQuitButtonObj.SetActive(false);
			
			ScrollIntoMenu = false;
			ScrollOpen = true;
			ScrollMenuSound.Play();
		}
		
		if (ScrollOpen == true)
		{	
			if (ScrollMenuAnimation.IsPlaying("ScrollOpen") != true) 
			{
				AndroidPlayButtonObj.SetActive(false);
				IosPlayButtonObj.SetActive(false);
				MenuAwardsButtonObj.SetActive(false);
				MenuLeaderButtonObj.SetActive(false);
				DesktopPlayButtonObj.SetActive(false);
				DesktopQuitButtonObj.SetActive(false);
				
				// Desktop builds get Play and Quit. Other builds get the Android play button when
				// GameCenter is off and the iOS one when it is on.
				if (MacVersion || PCVersion) {
					DesktopPlayButtonObj.SetActive(true);
					DesktopQuitButtonObj.SetActive(true);
				}
				else if(GameCenter != true) AndroidPlayButtonObj.SetActive(true);
				else IosPlayButtonObj.SetActive(true);
				ScrollOpen = false;
			}
		}
	}

	/// <summary>
	/// Hides the whole menu, its cameras and its listener when play begins. Clearing MenuScreen
	/// stops Update's menu handling until MenuInit sets it again.
	/// </summary>
	public virtual void MenuToGame()
	{
		
		if (PCVersion || MacVersion) Screen.showCursor = false;
		
		MenuSceneItemsObj.SetActive(false);
		if (MenuRangerObj != null) MenuRangerObj.SetActive(false);
		LoadingBurnObj.SetActive(false);
		LoadingWordObj.SetActive(false);
		MenuViewObj.SetActive(false);
		Shop2DUIAllItemsObj.SetActive(false);
		if (MenuScene1Obj != null) MenuScene1Obj.SetActive(false);
		if (MenuScene2Obj != null) MenuScene2Obj.SetActive(false);
		if (MenuScene3Obj != null) MenuScene3Obj.SetActive(false);
		MenuScreen = false;
		
		Shop2DUICamera.enabled = false;
		MenuCamerasObj.SetActive(false);
		
		MenuAudioListenerObj.SetActive(false);
		
	}

	/// <summary>
	/// AmazonVersion builds go straight to ClickedBuyYesButton. Other builds init billing on
	/// AndroidVersion and show the confirm dialog for pack ShopSungaItemNo.
	/// </summary>
	public virtual void SungaShopItemClicked()
	{
		if (AmazonVersion) ClickedBuyYesButton ();
		else
		{
			if (AndroidVersion) ShopBillingInit();
			SungaShopBuyChoiceObj[ShopSungaItemNo].SetActive(true);
			SungaShopBuyCostObj[ShopSungaItemNo].SetActive(true);
			SungaShopCashCostObj[ShopSungaItemNo].SetActive(true);
			ShopConfirmObj.SetActive(true);
			ShopBuyYesObj.SetActive(true);
			ShopNoYesObj.SetActive(true);
			ShopBuySungaObj.SetActive(true);
			SungaShopAllItemsObj.SetActive(false);
		}
	}

	/// <summary>
	/// Switches the shop to the Sunga packs. It hides the item grid and confirm dialog, shows the
	/// disclosure matching the build (BlackBerryVersion, IosVersion, or AndroidVersion split by
	/// AmazonVersion and FreeVersion), and shows the pack list outside IosVersion builds.
	/// </summary>
	public virtual void ClickedSungaShopButton()
	{
		SungaShopScene = true;
		
		ShopConfirmObj.SetActive(false);
		ShopBuyYesObj.SetActive(false);
		ShopNoYesObj.SetActive(false);
		ShopBuySungaObj.SetActive(false);
		
		ShopBuyAmountObj.SetActive(false);
		
		iLoop = 0;
		for (; iLoop < ShopMaxItems; iLoop ++){
			if (ShopBuyChoiceObj[iLoop] != null) ShopBuyChoiceObj[iLoop].SetActive(false);
		}
		
		ShopSQAllItemsObj.SetActive(false);
		ShopSliderChooseObj.SetActive(false);
		
		if (BlackBerryVersion) SungaShopDisBlackberryObj.SetActive(true);
		if (IosVersion) SungaShopDisclosureObj.SetActive(true);
		if (AndroidVersion) {
			if (AmazonVersion) {
				if (FreeVersion) SungaShopDiscloseAmazonObj.SetActive(true);
				else SungaShopDisAmazonPaidObj.SetActive(true);
			}
			else if (FreeVersion) SungaShopDiscloseAndroidObj.SetActive(true);
			else SungaShopDisAndroiPaidObj.SetActive(true);
		}
		if (IosVersion) {
		} else {
			SungaShopAllItemsObj.SetActive(true);
			SungaShopDisabledObj.SetActive(false);
		}
		
		SungaShopButtonObj.SetActive(false);
		
		FadeIn();
	}

	
	/// <summary>
	/// The seven pack handlers set ShopSungaItemNo from 0 to 6 and open the confirm dialog; they
	/// are its only setters.
	/// </summary>
	public virtual void ShopHandFullItemClicked()
	{
		ShopSungaItemNo = 0;
		SungaShopItemClicked();
	}

	public virtual void ShopSatchelItemClicked()
	{
		ShopSungaItemNo = 1;
		SungaShopItemClicked();
	}

	public virtual void ShopBackPackItemClicked()
	{
		ShopSungaItemNo = 2;
		SungaShopItemClicked();
	}

	public virtual void ShopChestItemClicked()
	{
		ShopSungaItemNo = 3;
		SungaShopItemClicked();
	}

	public virtual void ShopCartItemClicked()
	{
		ShopSungaItemNo = 4;
		SungaShopItemClicked();
	}

	public virtual void ShopWagonItemClicked()
	{
		ShopSungaItemNo = 5;
		SungaShopItemClicked();
	}

	public virtual void ShopShedItemClicked()
	{
		ShopSungaItemNo = 6;
		SungaShopItemClicked();
	}

	//Shop
	public virtual void ShopBuyItemClicked(int ClickedShopItemNo)
	{
		// The slot number comes from the clicked UI item and has to be below the length of the
		// ShopSQ arrays.
		ShopItemNo = ClickedShopItemNo;
		ShopItemClicked();
	}
}
