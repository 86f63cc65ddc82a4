using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The hunt's main object. It keeps the edition and platform flags and the options read from the
/// saved preferences, the shared state the animals report to (the shot, awards, which animals are
/// unlocked or too far away) and the ranger's health. The menu finds it through GameControlScripts,
/// starts a hunt with VarInit and is handed back control through GameToMenu.
/// </summary>
[Serializable]
public class MainLoop : MonoBehaviour
{
	[Header("Paid")]
	public bool FreeVersion;
	public bool AdRemove;
	[Header("Platforms")]
	public bool AndroidVersion;
	public bool PCVersion;
	public bool MacVersion;
	[Header("Games")]
	public bool ZombieGame;
	public bool ZombieDinoGame;
	public bool ZombieIceAgeGame;
	public bool ZombieSafariGame;
	public bool ZombieTrophyGame;
	public bool AssassinGame;
	public bool IceAgeGame;
	public bool Safari2Game;
	public bool Dino2Game;
	public bool TrophyHuntGame;
	public bool DinoSafariGame;
	public bool Safari4x4Game;
	[Header("Options")]
	public bool Tutorial;
	public bool MusicOn;
	public bool GyroOn;
	public bool InvertYOn;
	public float ControlsSlider;
	[Header("Hunt")]
	public int RangerHealth = 100;
	public int RangerHealthMax = 100;
	public bool BulletHitSomething;
	public float AwardCalc;
	public float AwardTotal;
	public float FarClipPlaneMax = 150;
	public bool StarBurstTrackerUnlocked;
	public bool[] AnimalsUnlocked = new bool[65];
	public int[] AnimalKills = new int[65];
	public bool[] VelIsTooFar = new bool[5];
	public bool CrocIsTooFar;
	public bool PteroEagleTooFar;
	[Header("Areas")]
	public Transform DinoAreaTransform;
	public Transform SafariAreaTransform;
	public Transform IceAgeAreaTransform;
	[Header("Tracker")]
	public Transform TrackerTransform;
	public Transform TrackerTargetTransform;
	public UITweener AwayZombieTweener;
	public GameControlScripts GameScript;
	public GameObject MenuObj;
	public NGUIMessages OurNGUIMessages;

	/// <summary>
	/// Reads the edition and platform flags the loader saved at boot, before any animal starts and
	/// copies them.
	/// </summary>
	public virtual void Awake()
	{
		FreeVersion = PlayerPrefs.GetInt("FreeVersion") == 1;
		AndroidVersion = PlayerPrefs.GetInt("AndroidVersion") == 1;
		PCVersion = PlayerPrefs.GetInt("PCVersion") == 1;
		MacVersion = PlayerPrefs.GetInt("MacVersion") == 1;
		ZombieGame = PlayerPrefs.GetInt("ZombieGame") == 1;
		ZombieDinoGame = PlayerPrefs.GetInt("ZombieDinoGame") == 1;
		ZombieIceAgeGame = PlayerPrefs.GetInt("ZombieIceAgeGame") == 1;
		ZombieSafariGame = PlayerPrefs.GetInt("ZombieSafariGame") == 1;
		ZombieTrophyGame = PlayerPrefs.GetInt("ZombieTrophyGame") == 1;
		AssassinGame = PlayerPrefs.GetInt("AssassinGame") == 1;
		IceAgeGame = PlayerPrefs.GetInt("IceAgeGame") == 1;
		Safari2Game = PlayerPrefs.GetInt("Safari2Game") == 1;
		Dino2Game = PlayerPrefs.GetInt("Dino2Game") == 1;
		TrophyHuntGame = PlayerPrefs.GetInt("TrophyHuntGame") == 1;
		DinoSafariGame = PlayerPrefs.GetInt("DinoSafariGame") == 1;
		Safari4x4Game = PlayerPrefs.GetInt("Safari4x4Game") == 1;
	}

	/// <summary>
	/// Called by the menu's Awake: finds the scripts of the hunt and the menu.
	/// </summary>
	public virtual void FindParts()
	{
		GameScript = (GameControlScripts)GameObject.FindWithTag("AreaParts").GetComponent(typeof(GameControlScripts));
		MenuObj = GameObject.FindWithTag("MenuMainLoop");
	}

	/// <summary>
	/// Starts a hunt: reads the saved options, fills the ranger's health, starts the
	/// animals, and on the next frame hands over to the menu, which hides itself (MenuToGame).
	/// </summary>
	public virtual IEnumerator VarInit()
	{
		AdRemove = PlayerPrefs.GetInt("HaveBoughtSungas") > 2 || !FreeVersion;
		// The menu's tutorial button saves TutorialNo 0; a hunt started as the tutorial saves 1, so the
		// next plain Play is a hunt.
		Tutorial = PlayerPrefs.GetInt("TutorialNo") == 0;
		if (Tutorial) { PlayerPrefs.SetInt("TutorialNo", 1); PlayerPrefs.Save(); }
		OptionsClosed();
		// The shop's first two items are owned from the start (MenuMainLoop.ShopInit); the others once bought.
		for (int i = 0; i < AnimalsUnlocked.Length; i++)
		{
			AnimalsUnlocked[i] = i < 2 || PlayerPrefs.GetInt("ShopSQBought" + i) >= 1;
		}
		RangerHealth = RangerHealthMax;
		AwardCalc = 0;
		BulletHitSomething = false;
		GameScript.InMenu = false;
		// The animals of the hunt start: each unlocked one is switched on and spawns.
		GameScript.OurSceneController.AnimalsObj.BroadcastMessage("UpdateOn", SendMessageOptions.DontRequireReceiver);
		GameScript.OurSceneController.AnimalsObj.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
		yield return null;
		MenuObj.SendMessage("MenuToGame");
	}

	/// <summary>
	/// Reads the options again, after the in-game options scroll closes.
	/// </summary>
	public virtual void OptionsClosed()
	{
		MusicOn = PlayerPrefs.GetInt("ControlsMusicOn") == 1;
		GyroOn = PlayerPrefs.GetInt("ControlsGyroOn") == 1;
		InvertYOn = PlayerPrefs.GetInt("ControlsInvertYOn") == 1;
		ControlsSlider = PlayerPrefs.GetFloat("ControlsSlider");
	}

	/// <summary>
	/// Ends the hunt: back to the menu, which starts over (MenuRestart). A hunt left from the pause
	/// map leaves nothing paused: the map closes, and the scene, the camera and the animals resume
	/// as the map's own resume does.
	/// </summary>
	public virtual void GameToMenu()
	{
		GameScript.InMenu = true;
		OurNGUIMessages.Restart();
		OurNGUIMessages.OurSceneController.GamePaused = false;
		OurNGUIMessages.OurShooterGameCamera.GamePaused = false;
		OurNGUIMessages.AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
		MenuObj.SendMessage("MenuRestart");
	}

	/// <summary>
	/// A shot killed something: its award is banked and the bullet is used up for this frame, so the
	/// other animals count the same shot as a miss.
	/// </summary>
	public virtual void ShotSomething()
	{
		AwardTotal = AwardTotal + AwardCalc;
		AwardCalc = 0;
		BulletHitSomething = true;
	}

	/// <summary>
	/// A new shot can hit again.
	/// </summary>
	public virtual void LateUpdate()
	{
		BulletHitSomething = false;
	}

	/// <summary>
	/// Turns the tracker toward the quest animal's last known place (TrackerTargetTransform).
	/// </summary>
	public virtual void TrackerUpdate()
	{
		TrackerTransform.LookAt(TrackerTargetTransform);
	}

	/// <summary>
	/// A human has turned: the zombie warning plays from its start.
	/// </summary>
	public virtual void AwayZombieTweenerBegin()
	{
		AwayZombieTweener.enabled = true;
		AwayZombieTweener.ResetToBeginning();
	}

	/// <summary>
	/// An attack on the ranger. At no health left he dies.
	/// </summary>
	public virtual void HealthMinus(int Damage)
	{
		if (RangerHealth <= 0) return;
		RangerHealth = RangerHealth - Damage;
		if (RangerHealth <= 0)
		{
			RangerHealth = 0;
			GameScript.OurHumanAI.OnDie();
		}
	}

	/// <summary>
	/// A dead animal of kind AnimalNo is counted in the stats, which are saved.
	/// </summary>
	public virtual void StatsSetUp(int AnimalNo)
	{
		AnimalKills[AnimalNo]++;
		PlayerPrefs.SetInt("AnimalKills" + AnimalNo, PlayerPrefs.GetInt("AnimalKills" + AnimalNo) + 1);
		PlayerPrefs.Save();
	}
}
