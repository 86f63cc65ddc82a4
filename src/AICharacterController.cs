/*
 * Runs one animal's behaviour each frame. Awake and Start copy shared scene references and
 * spawn-point ranges from scene-wide scripts. When the ranger is out of range, Update hides the
 * animal and can move it to a spawn point; when the ranger comes back in range, it shows the
 * animal again and fades it in. While the animal is fully faded in and alive, Update runs a
 * flag-driven state machine on the NavMeshAgent: idle, run, chase, attack, leap, hide, hurt and
 * dying. Outside calls such as OnFire, OnArrow, Explosion, the mine and gas toggles and the pause
 * messages set flags that Update then acts on. After death the alpha in AnimalFadeDead falls to 0,
 * and Activate resets and respawns the same object.
 */
using UnityEngine;
using System;
/// <summary>
/// Counters such as IdleCount, TooFarCount, AnimalChaseTime and AnimalHideCount count Update calls,
/// not seconds, so how long they last in real time depends on the frame rate.
/// </summary>
public class AICharacterController : MonoBehaviour
{
	/// <summary>
	/// While this is false, or while AnimalPause is true, Update returns at once, so nothing moves,
	/// fades or respawns.
	/// </summary>
	public bool AnimalOn = true;
	public bool AnimalPause;
	/// <summary>
	/// Activate calls NewSpawn when this is true and TooFarSpawn when it is false, and clears it
	/// after the first spawn; Restart sets it again.
	/// </summary>
	public bool GameBegin = true;

	public bool SafariJeepGame;

	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public Quest OurQuest;
	public SceneController OurSceneController;

	public AIHumanCharacterControllerJS OurHumanAI;
	public CharacterController OurHumanCharacterController;
	public GunAimer OurGunAimer;
	public WeaponStateController OurWeaponStateController;
	public NavMeshAgent JeepRangerNavMeshAgent;
	public HeadLookController OurHeadLookController;
	public NavMeshAgent AnimalNavMeshAgent;
	public GameObject AnimalsObj;
	public AnimalSFXController OurAnimalSFXController;

	[Header("Animal Unique Identity")]
	public int AnimalNo;
	public int AnimalUniqueNo;
	/// <summary>
	/// Compared with OurQuest.AnimalQuestNo: the matching animal feeds the tracker and is never
	/// relocated by the too-far respawn.
	/// </summary>
	public int AnimalQuestNo;
	/// <summary>
	/// Index into OurDinoMainLoop.AnimalsUnlocked, read by UpdateOn and Restart.
	/// </summary>
	public int AnimalShopNo;
	/// <summary>
	/// Added to the base water-check period of 31 Updates, so animals with different values raycast
	/// on different frames.
	/// </summary>
	public int AnimalWaterNo;

	[Header("Ranger")]
	public Transform Ranger;
	Transform HumanSub;
	public float RangerInAreaDistance;
	/// <summary>
	/// Also used as scratch space for the gas-canister, mine and explosion distances. Update
	/// recomputes it to the ranger before the behaviour checks that need it.
	/// </summary>
	public float RangerDistance;
	public float RangerOverallSpeed;
	public bool RangerInJeep;
	public bool RangerDead;
	public bool RangerReady;
	/// <summary>
	/// Redrawn between the Min and Max below by MakeRun, GasCanisterRun and Activate. An idle
	/// animal reacts only to a ranger closer than this.
	/// </summary>
	public float RangerAttackDistance;
	public float RangerAttackDistanceMin = 35;
	public float RangerAttackDistanceMax = 50;

	[Header("Animal States")]
	public float AnimalOverallSpeed;
	public bool AnimalIdle = true;
	public bool AnimalStandIdle;
	public bool AnimalDying;
	public bool AnimalDead;
	public bool AnimalIntoHide;
	public bool AnimalHiding;
	public bool AnimalOutHide;
	public bool AnimalHurt;
	public bool AnimalChaseRanger;
	public bool AnimalRunAwayRanger;
	public bool AnimalRunLeap;
	public bool AnimalAttack;
	public bool AnimalSwim;

	/// <summary>
	/// Caps the redraw loops in NewSpawn, TooFarSpawn, NewDest and IdleDest, so a spawn range with
	/// no suitable point cannot hang the frame.
	/// </summary>
	public int InfiniteLoopCount;
	public int TooFarCount;
	public int AnimalRunAwayTime;
	public float AnimalNavNearDistance;
	/// <summary>
	/// Alpha written into AnimalFadeMaterial, from 0 to 1. Fade-in adds 0.05 per Update, so about
	/// 20 Updates. Fade-out subtracts 0.01, so about 100 Updates. Most behaviour waits until it
	/// reaches 1.
	/// </summary>
	public float AnimalFadeDead;
	public int TrackerCount;

	[Header("Animal State Settings")]
	public float AnimalInRangeDistance = 70;
	public float AnimalTooFarDistance = 200;
	public float AnimalFirstSpawnMinDistance;
	public float AnimalFirstSpawnMaxDistance;
	public float AnimalAttackDistance = 6;
	public float AnimalKillDistance = 1.5f;

	[Header("Overall")]
	public int AnimalEndurance = 500;
	public int AnimalRecovery = 500;
	public float AnimalAttackMidSlow = 0.5f;
	public float AnimalAttackEndStop = 2.5f;
	public float AnimalHideDistance;
	public int AnimalHideCount;
	public float AnimalWalkSpeed = 1;
	public float AnimalRunSpeed = 5.2f;
	public float AnimalSwimSpeed = 9.5f;
	public int AnimalChaseTime;
	public int AnimalChaseTimeMax;
	public int AnimalCalmDownTime;
	public int AnimalCalmDownTimeMax;
	public int AnimalAttackCount;

	[Header("Animal Setup")]
	public GameObject AnimalCodeObj;
	public GameObject AnimalObj;
	public GameObject AnimalBodyObj;
	public Transform AnimalTransform;
	public Animation AnimalAnimation;
	public Material AnimalMaterial;
	public Material AnimalFadeMaterial;
	public Renderer AnimalRenderer;
	public GameObject AnimalShadowObj;
	public GameObject AnimalShadowRealObj;
	public RaycastHit WaterRayHitSomething;

	[HideInInspector] public bool Safari;
	[HideInInspector] public bool Dinosaur;
	[HideInInspector] public bool IceAge;
	[HideInInspector] public bool OldSafari;
	[HideInInspector] public bool AssassinGame;
	[HideInInspector] public bool IceAgeGame;
	[HideInInspector] public bool Safari2Game;
	[HideInInspector] public bool Dino2Game;
	[HideInInspector] public bool TrophyHuntGame;
	[HideInInspector] public bool DinoSafariGame;
	[HideInInspector] public bool Safari4x4Game;
	
	public RaycastHit RayHitSomething;
	public RaycastHit OurRayHit;
	
	public Transform AnimalColTrans;
	public GameObject AnimalColObj;
	public Rigidbody AnimalRigidbody;
	public bool AnimalHasTail;
	public Transform AnimalTailColTrans;
	public Rigidbody AnimalTailRigidbody;
	public LayerMask AnimalWaterMask;
	public float TailHitDistance;
	public GameObject AnimalWaterSplashStanding;
	public Transform AnimalSplashStandTransform;
	public Transform AnimalAttackTransform;
	public Transform AnimalCrocWaterDetectTrans;
	public float AnimalSpawnHeight;
	public float XpAddValue;
	public int AnimalAttackDamage;

	[Header("Animal Sounds")]
	public bool SfxCanCallOut;
	public bool SfxCanRoar;
	/// <summary>
	/// Gun hits add 1 and compound-bow hits add 0.75. With AnimalHitCountDie at 3, that is three
	/// gun hits or four bow hits (4 × 0.75 = 3).
	/// </summary>
	public float AnimalHitCount;
	public int AnimalHitCountDie = 3;

	public int WaterCheckCount;
	public float PrevNavHeight;
	public float NearMissDistance = 25;

	[Header("Mines/Gas")]
	public GameObject HitParticles;
	public Vector3 HitLocation;
	public GameObject MineExposion;
	/// <summary>
	/// Slots are addressed by the mine number passed to TurnMineOn and TurnMineOff.
	/// </summary>
	public bool[] ProxMineActive = new bool[4];
	public Transform[] ProxMineTrans = new Transform[4];
	public bool GasCanisterOn;
	public Transform GasCanisterTrans;
	/// <summary>
	/// Activate resets this to 100. It loses 2.5 per Update while the animal is within 5 units of
	/// an active canister, so death follows after 40 such Updates.
	/// </summary>
	public float GasHealth;

	[Header("Animal Spawns")]
	public int SpawnMin;
	public int SpawnMax;
	public float SpawnDistance;
	public Transform[] CrocSpawnTransfom = new Transform[30];
	public int SafeAreaMax;
	public Transform[] SafeAreaTransform = new Transform[15];
	public float[] SafeAreaSize = new float[15];
	public int SafeAreaTime;
	public int SafeAreaTimeMax;

	public Transform SafariAreaTransform;
	public Transform DinoAreaTransform;
	public Transform IceAgeAreaTransform;

	[Header("Animal Type")]
	public bool Sarcosuchus;
	public bool Crocodile;
	public bool Brontosaurus;
	public bool Raptor;
	public bool Velociraptor;
	public bool AnimalCanKill = true;
	public bool AnimalCanHurt;
	public bool AnimalCanHide;
	public bool AnimalRushAttack;
	public bool AnimalJumpAttack;
	public bool AnimalCanRunLeap;

	public bool AnimalDetectsMoveOnly;
	public bool AnimalScaredOfRanger;
	public bool AnimalScaredOfRangerJeep;
	public bool AnimalCanRunDie;

	Vector3 angles;
	float yaw, pitch, z, DirX;
	Transform TmpTrans;
	Quaternion GrdTilt;
	float GrdSmooth = 0.2f;
	float distanceToGround;
	Vector3 NavDestination;
	int IdleCount;
	int IdleCountMax;
	int AfterAttackCount;
	int AfterAttackMax;
	int rndIntNo;
	int iLoop;
	GameObject RangerObj;
	public GameControlScripts GameScript;

	public void Awake ()
	{
		// Every scene-wide reference is taken from the one object tagged "AreaParts". If
		// GameControlScripts is absent, these fields keep the values set in the inspector.
		GameScript = (GameControlScripts) GameObject.FindWithTag ("AreaParts").GetComponent(typeof(GameControlScripts));	

		if (GameScript != null)
		{
			OurDinoMainLoop = GameScript.OurDinoMainLoop;
			OurQuest = GameScript.OurQuest;
			OurSceneController = GameScript.OurSceneController;
			OurHumanAI = GameScript.OurHumanAI;
			OurHumanCharacterController = GameScript.OurHumanCharacterController;
			OurGunAimer = GameScript.OurGunAimer;
			OurWeaponStateController = GameScript.OurWeaponStateController;
			Ranger = GameScript.RangerTransform;
			OurHeadLookController.targetTransform = GameScript.RangerTransform;
		}

		// Runs outside the null check, so OurSceneController must already be set here, either from
		// GameScript or in the inspector.
		GasCanisterTrans = OurSceneController.GasCanisterTrans;

		AnimalsObj = OurSceneController.AnimalsObj;

		// Copies mine transforms 1 to 3, the same slots that Update tests.
		for (iLoop = 1;iLoop < 4;iLoop++)
		{
			ProxMineTrans[iLoop] =  OurSceneController.ProxMineTrans[iLoop];
		}
	}

	public void Start ()
	{
		SafariAreaTransform = OurDinoMainLoop.SafariAreaTransform;
		DinoAreaTransform = OurDinoMainLoop.DinoAreaTransform;
		IceAgeAreaTransform = OurDinoMainLoop.IceAgeAreaTransform;
		TmpTrans = AnimalTransform;
		// The animal stays visible until the ranger is 10 units beyond
		// OurDinoMainLoop.FarClipPlaneMax.
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;

		AssassinGame = OurDinoMainLoop.AssassinGame;
		IceAgeGame = OurDinoMainLoop.IceAgeGame;
		Safari2Game = OurDinoMainLoop.Safari2Game;
		Dino2Game = OurDinoMainLoop.Dino2Game;
		TrophyHuntGame = OurDinoMainLoop.TrophyHuntGame;
		DinoSafariGame = OurDinoMainLoop.DinoSafariGame;
		Safari4x4Game = OurDinoMainLoop.Safari4x4Game;

		// These two modes clear all three region flags, so none of the region-specific spawn
		// ranges below applies.
		if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
		{
			OldSafari = true;
			Safari = false;
			Dinosaur = false;
			IceAge = false;
		}

		AnimalFirstSpawnMinDistance = 45;
		AnimalFirstSpawnMaxDistance = 85;

		// A Brontosaurus keeps its inspector spawn range. Assassin games take the region's range,
		// other games use 0 to HumanSpawnMax, and Sarcosuchus overrides both with the croc range.
		if (!Brontosaurus)
		{
			if (AssassinGame)
			{
				if (Safari)
				{
					SpawnMin = OurSceneController.SafariSpawnMin;
					SpawnMax = OurSceneController.SafariSpawnMax;
				}
				if (Dinosaur)
				{
					SpawnMin = OurSceneController.DinoSpawnMin;
					SpawnMax = OurSceneController.DinoSpawnMax;
				}
				if (IceAge)
				{
					SpawnMin = OurSceneController.IceAgeSpawnMin;
					SpawnMax = OurSceneController.IceAgeSpawnMax;
				}
			}
			else
			{
				SpawnMin = 0;
				SpawnMax = OurSceneController.HumanSpawnMax;
			}
			if (Sarcosuchus)
			{
				SpawnMin = OurSceneController.CrocSpawnMin;
				SpawnMax = OurSceneController.CrocSpawnMax;
			}
		}
	}

	public void Update ()
	{
		if (!AnimalOn || AnimalPause)
		{
			return;
		}

		// For the current quest animal with the tracker unlocked, the tracker target moves to the
		// animal every 80 Updates.
		if (OurQuest.AnimalQuestNo == AnimalQuestNo && OurDinoMainLoop.StarBurstTrackerUnlocked)
		{
			TrackerCount++;
			if (TrackerCount == 80)
			{
				TrackerCount = 0;
				OurDinoMainLoop.TrackerTargetTransform.position = AnimalTransform.position;
				OurDinoMainLoop.TrackerUpdate ();
			}
		}

		RangerDistance = Vector3.Distance (AnimalTransform.position, Ranger.position);

		// Out of range: the animal is switched off once, on the first such Update (the activeSelf
		// check). It is left standing idle with a fresh 90–599 Update wait, ready for when it
		// reappears.
		if (RangerDistance >= AnimalInRangeDistance)
		{
			if (AnimalObj.activeSelf)
			{
				if (AnimalNavMeshAgent.enabled)
				{
					AnimalNavMeshAgent.Stop ();
				}
			
				AnimalColObj.SetActive (false);
				AnimalBodyObj.SetActive (false);
				AnimalObj.SetActive (false);

				AnimalShadowRealObj.SetActive (false);
				AnimalShadowObj.SetActive (false);

				AnimalWaterSplashStanding.SetActive (false);

				// Unique numbers 50 to 54 map to VelIsTooFar slots 0 to 4; any other number
				// changes no slot.
				if (Velociraptor)
				{
					if (AnimalUniqueNo == 50)
					{
						OurDinoMainLoop.VelIsTooFar[0] = true;
					}
					if (AnimalUniqueNo == 51)
					{
						OurDinoMainLoop.VelIsTooFar[1] = true;
					}
					if (AnimalUniqueNo == 52)
					{
						OurDinoMainLoop.VelIsTooFar[2] = true;
					}
					if (AnimalUniqueNo == 53)
					{
						OurDinoMainLoop.VelIsTooFar[3] = true;
					}
					if (AnimalUniqueNo == 54)
					{
						OurDinoMainLoop.VelIsTooFar[4] = true;
					}
				}

				if (Crocodile)
				{
					OurDinoMainLoop.CrocIsTooFar = true;
				}

				AnimalStandIdle = true;
				IdleCount = 0;
				IdleCountMax = UnityEngine.Random.Range (90, 600);

				TooFarCount = 0;
			}

			// Beyond AnimalTooFarDistance, TooFarCount grows each Update until it reaches
			// SpawnDistance (120 in the jeep, 95 on foot). At that point the animal may be moved
			// near the ranger.
			if (RangerDistance > AnimalTooFarDistance && !Brontosaurus)
			{
				if (OurQuest.AnimalQuestNo == AnimalQuestNo)
				{
					return;
				}

				TooFarCount ++;

				if (OurHumanAI.RangerInJeep)
				{
					SpawnDistance = 120;
				}
				else
				{
					SpawnDistance = 95;
				}

				if (TooFarCount >= SpawnDistance)
				{
					TooFarCount = 0;

					// In these modes the respawn always happens. In other modes it happens only
					// while the ranger is within the region's radius of its area centre: 142 for
					// Safari, 253 for Dinosaur, 145 for IceAge. The counter has already been reset
					// either way.
					if (Safari2Game || IceAgeGame || Dino2Game || TrophyHuntGame || OurDinoMainLoop.ZombieGame)
					{
						TooFarSpawn ();
						return;
					}

					if (Safari)
						RangerInAreaDistance = Vector3.Distance (SafariAreaTransform.position, Ranger.position);
					if (Dinosaur)
						RangerInAreaDistance = Vector3.Distance (DinoAreaTransform.position, Ranger.position);
					if (IceAge)
						RangerInAreaDistance = Vector3.Distance (IceAgeAreaTransform.position, Ranger.position);

					if (Safari)
					{
						if (RangerInAreaDistance < 142)
						{
							TooFarSpawn ();
						}
					}

					if (Dinosaur)
					{
						if (RangerInAreaDistance < 253)
						{
							TooFarSpawn ();
						}
					}
					if (IceAge)
					{
						if (RangerInAreaDistance < 145)
						{
							TooFarSpawn ();
						}
					}
				}
			}
			// An out-of-range animal skips behaviour, the water check and fading entirely.
			return;
		}
		else
		{
			// On reappearing, the animal starts at alpha 0 on the fade material and goes through
			// MakeIdle, so the fade-in at the end of Update starts from fully transparent.
			if (!AnimalObj.activeSelf)
			{
				AnimalColObj.SetActive (true);
				AnimalBodyObj.SetActive (true);
				AnimalObj.SetActive (true);

				AnimalRenderer.material = AnimalFadeMaterial;
				AnimalFadeDead = 0;
				Color spawnColor = AnimalFadeMaterial.color;
				spawnColor.a = AnimalFadeDead;
				AnimalFadeMaterial.color = spawnColor;

				AnimalShadowRealObj.SetActive (false);
				AnimalShadowObj.SetActive (false);

				AnimalWaterSplashStanding.SetActive (false);

				if (Velociraptor)
				{
					if (AnimalUniqueNo == 50)
					{
						OurDinoMainLoop.VelIsTooFar[0] = false;
					}
					if (AnimalUniqueNo == 51)
					{
						OurDinoMainLoop.VelIsTooFar[1] = false;
					}
					if (AnimalUniqueNo == 52)
					{
						OurDinoMainLoop.VelIsTooFar[2] = false;
					}
					if (AnimalUniqueNo == 53)
					{
						OurDinoMainLoop.VelIsTooFar[3] = false;
					}
					if (AnimalUniqueNo == 54)
					{
						OurDinoMainLoop.VelIsTooFar[4] = false;
					}
				}

				if (Crocodile)
				{
					OurDinoMainLoop.CrocIsTooFar = false;
				}

				MakeIdle ();
			}

			// Hazards and behaviour run only for a living animal that has fully faded in.
			if (!AnimalDead && !AnimalDying && AnimalFadeDead >= 1)
			{
				if (GasCanisterOn)
				{
					// RangerDistance is reused here for the distance to the canister; see
					// GasHealth for the damage rate. An idle animal caught in the gas also bolts
					// through GasCanisterRun.
					RangerDistance = Vector3.Distance(AnimalTransform.position, GasCanisterTrans.position);
					if (RangerDistance < 5)
					{
						GasHealth = GasHealth - 2.5f;
						if (AnimalIdle)
						{
							GasCanisterRun();
						}
					}
					if (GasHealth <= 0)
					{
						Die();
						return;
					}
				}

				// A mine within 6 units explodes. TurnMineOff is broadcast so that every animal
				// clears that slot, the human AI is told, and this animal dies.
				for (iLoop = 1;iLoop < 4;iLoop++)
				{
					if (ProxMineActive[iLoop])
					{
						RangerDistance = Vector3.Distance(AnimalTransform.position, ProxMineTrans[iLoop].position);
						if (RangerDistance < 6)
						{
							Instantiate(MineExposion, ProxMineTrans[iLoop].position, ProxMineTrans[iLoop].rotation);
							AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
							ProxMineActive[iLoop] = false;
							OurHumanAI.TurnMineOff(iLoop);
							Die();
							return;
						}
					}
				}

				// Recomputed because the gas and mine checks overwrote RangerDistance.
				RangerDistance = Vector3.Distance (AnimalTransform.position, Ranger.position);

				// Beyond 30 units the simple shadow is shown. Closer in, the real shadow is shown
				// only when HighestVersion is set.
				if (RangerDistance > 30)
				{
					if (OurSceneController.ShadowsOn)
					{
						AnimalShadowRealObj.SetActive (false);
						AnimalShadowObj.SetActive (true); 
					}
				}
				else
				{
					if (OurSceneController.ShadowsOn)
						
					{
						if (OurSceneController.HighestVersion)
						{
							AnimalShadowRealObj.SetActive (true);
							AnimalShadowObj.SetActive (false); 
						}
						else
						{
							AnimalShadowObj.SetActive (true);
							AnimalShadowRealObj.SetActive (false); 
						}
					}
				}

				AnimalOverallSpeed = AnimalNavMeshAgent.velocity.magnitude;
				// Ranger speed comes from the character controller on foot and from the jeep's
				// agent when RangerOnlyInJeep is set; move-only animals compare it with 0.01.
				if (!OurHumanAI.RangerOnlyInJeep)
				{
					RangerOverallSpeed = OurHumanCharacterController.velocity.magnitude;
				}
				else
				{
					RangerOverallSpeed = JeepRangerNavMeshAgent.velocity.magnitude;
				}

				RangerDead = OurHumanAI.RangerDead;
				RangerReady = OurHumanAI.RangerReady;

				// Idle alternates between two phases. While standing, the animal counts to
				// IdleCountMax and then IdleDest starts a walk. While walking, it counts to
				// IdleCountMax, then stops and stands with a new 90–599 wait.
				if (AnimalIdle)
				{
					if (AnimalStandIdle)
					{
						IdleCount ++;
						if (IdleCount >= IdleCountMax)
						{
							IdleDest();
						}
					}
					else
					{
						IdleCount ++;
						if (IdleCount >= IdleCountMax)
						{
							AnimalStandIdle = true;
							IdleCount = 0;
							IdleCountMax = UnityEngine.Random.Range (90, 600);

							AnimalNavMeshAgent.Stop ();
						}
					}
					// Example: with AnimalCalmDownTimeMax at 100, a ranger 20 units away is
					// tolerated for 100 Updates before MakeRun. A ranger within 8 units triggers
					// MakeRun at once. Move-only animals ignore the calm-down and react only to
					// ranger movement.
					if (RangerDistance < RangerAttackDistance)
					{
						if (!RangerDead && RangerReady)
						{
							if (AnimalDetectsMoveOnly)
							{
								if (RangerOverallSpeed > 0.01f)
								{
									MakeRun();
								}
							}
							else
							{
								if (AnimalCalmDownTime < AnimalCalmDownTimeMax)
								{
									if (RangerDistance > 8)
									{
										AnimalCalmDownTime = AnimalCalmDownTime + 1;
									}
									else
									{
										if (!OurHumanAI.RangerOnlyInJeep)
										{
											MakeRun();
										}
										else
										{
											MakeRun();
										}
									}

								}
								else
								{
									if (!OurHumanAI.RangerOnlyInJeep)
									{
										MakeRun();
									}
									else
									{
										MakeRun();
									}
								}
							}

						}
					}
				}
				else
				{
					// Hide sequence: IntoHide waits for the "Hide" clip to end. Hiding then counts
					// Updates while the ranger is beyond AnimalHideDistance, and after 91 of them
					// plays "OutHide". OutHide returns to idle when that clip ends. Each step
					// returns early, skipping the water check and fading.
					if (AnimalIntoHide)
					{
						AnimalNavMeshAgent.speed = 0;
						if (!AnimalAnimation.IsPlaying ("Hide"))
						{
							AnimalIntoHide = false;
							AnimalHiding = true;
						}
						return;
					}
					else if (AnimalHiding)
					{
						AnimalNavMeshAgent.speed = 0;

						if (RangerDistance > AnimalHideDistance)
						{
							AnimalHideCount = AnimalHideCount + 1;
							if (AnimalHideCount > 90)
							{
								AnimalHiding = false;
								AnimalOutHide = true;
								AnimalAnimation.CrossFade ("OutHide");
							}
						}
						return;
					}
					else if (AnimalOutHide)
					{
						if (!AnimalAnimation.IsPlaying ("OutHide"))
						{
							AnimalOutHide = false;
							AnimalIdle = true;
							AnimalAnimation.CrossFade ("locomotion", 0.85f);
							OurHeadLookController.NoLook = false;
						}
						return;
					}
					else if (AnimalHurt)
					{
						// While hurt, speed drops by 8 per Update, floored at 0. When the "Hurt"
						// clip ends, the animal resumes at run speed.
						if (AnimalNavMeshAgent.speed > 0)
						{
							AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 8;
						}
						else
						{
							AnimalNavMeshAgent.speed = 0;
						}

						if (!AnimalAnimation.IsPlaying ("Hurt"))
						{
							AnimalAnimation.CrossFade ("locomotion", 0.85f);
							AnimalHurt = false;
							AnimalNavMeshAgent.speed = AnimalRunSpeed;
							AnimalNavMeshAgent.Resume ();
							OurHeadLookController.NoLook = false;
						}
						return;
					}
					else
					{
						if (AnimalCanKill)
						{
							// Damage is sent only on the Update when AnimalAttackCount equals 5,
							// counted from the start of an attack, so each attack deals damage at
							// most once. A non-velociraptor with zero AnimalAttackDamage kills the
							// ranger outright and disables its own collider.
							if (RangerDistance < AnimalKillDistance && RangerReady && !RangerDead)
							{
								if (Velociraptor)
								{
									if (AnimalAttackCount == 5)
									{
										OurDinoMainLoop.SendMessage ("HealthMinus",  AnimalAttackDamage);
									}
								}
								else
								{
									if (AnimalAttackDamage > 0)
									{
										if (AnimalAttackCount == 5)
										{
											OurDinoMainLoop.SendMessage ("HealthMinus",  AnimalAttackDamage);
										}
									}
									else
									{
										OurHumanAI.OnDie();
										AnimalColObj.SetActive(false);
										AnimalRigidbody.Sleep();
									}
								}
							}

							// Once the ranger is dead, a non-idle animal returns to idle, unless
							// it is mid-attack or mid-leap.
							if (RangerDead)
								if (!AnimalAttack)
									if (!AnimalRunLeap)
										if (!AnimalIdle)
								{
									MakeIdle();
									return;
								}
						}

						if (AnimalChaseRanger)
						{
							if (AnimalDetectsMoveOnly)
							{
								// A move-only chaser gives up as soon as the ranger stands still,
								// unless it is attacking, hurt or leaping.
								if (RangerOverallSpeed <= 0.01f)
									if (!AnimalAttack)
										if (!AnimalHurt)
											if (!AnimalRunLeap)
										{
											MakeIdle();
											return;
										}
							}
							// During an attack the agent steers toward AnimalAttackTransform. Jump
							// attacks lose 0.0025 speed per Update once the clip passes
							// AnimalAttackMidSlow seconds, and stop at AnimalAttackEndStop. Other
							// attacks lose 2 per Update.
							if (AnimalAttack)
							{
								AnimalNavMeshAgent.destination = AnimalAttackTransform.position;
								AnimalAttackCount = AnimalAttackCount + 1;

								if (AnimalJumpAttack)
								{
									if (AnimalAnimation["Attack"].time > AnimalAttackMidSlow)
									{
										AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 0.0025f;
									}
									if (AnimalAnimation["Attack"].time >= AnimalAttackEndStop)
									{
										AnimalNavMeshAgent.speed = 0;
									}
								}
								else
								{
									if (AnimalNavMeshAgent.speed > 0)
									{
										AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 2;
									}
									else
									{
										AnimalNavMeshAgent.speed = 0;
									}
								}

								if (!AnimalAnimation.IsPlaying ("Attack"))
								{
									AnimalAttack = false;
									AnimalNavMeshAgent.speed = AnimalRunSpeed;
									OurHeadLookController.NoLook = false;
									AnimalAnimation.CrossFade ("locomotion");
								}



								// Tailed animals kill the ranger on any attack Update in which the
								// tail collider is within 1.75 units.
								if (AnimalHasTail)
								{
									TailHitDistance = Vector3.Distance (AnimalTailColTrans.position, Ranger.position);
									
									if (TailHitDistance < 1.75f)
									{
										OurHumanAI.OnDie();
									}
								}

							}
							else
							{
							if (!AnimalHurt)
							{
								if (AnimalRunLeap)
								{
									AnimalNavMeshAgent.destination = AnimalAttackTransform.position;

									// Leap speed by clip progress (normalizedTime): above 0.25 it
									// loses 0.01 per Update, above 0.35 it loses 0.125, and above
									// 0.55 it stops.
									if (AnimalAnimation["RunLeap"].normalizedTime > 0.55f)
									{
										AnimalNavMeshAgent.speed = 0;
									}
									else if (AnimalAnimation["RunLeap"].normalizedTime > 0.35f)
									{
										AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 0.125f;
									}
									else if (AnimalAnimation["RunLeap"].normalizedTime > 0.25f)
									{
										AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 0.01f;
									}

									if (!AnimalAnimation.IsPlaying ("RunLeap"))
									{
										AnimalAnimation.CrossFade ("locomotion");

										AnimalRunLeap = false;
										AnimalNavMeshAgent.speed = AnimalRunSpeed;
									}
									
								}
								else
								{

									if (!RangerDead)
									{
										AnimalNavMeshAgent.destination = Ranger.position;
									}

									if (AnimalCanRunLeap)
									{
										// A 1-in-100 chance per chase Update of starting a leap.
										rndIntNo = UnityEngine.Random.Range (0, 100);
										if (rndIntNo == 50)
										{
											AnimalAnimation.CrossFade ("RunLeap");
											AnimalRunLeap = true;

											return;
										}
									}

									// An attack needs AfterAttackCount above 75. The counter rises
									// only on Updates where this whole condition fails, is capped
									// at 100, and returns to 0 after each attack. Within range,
									// each Update has a 1-in-35 chance, or certainty for rush
									// attackers.
									if (RangerDistance < AnimalAttackDistance && !AnimalAttack && !RangerDead && AfterAttackCount > 75)
									{
										rndIntNo = UnityEngine.Random.Range (0, 35);
										if (rndIntNo == 7 || AnimalRushAttack)
										{
											AnimalAttack = true;
											AnimalAttackCount = 0;

											if (AnimalHasTail)
											{
												OurAnimalSFXController.OnTail ();
											}
											else
											{
												OurAnimalSFXController.OnDie();
											}

											AnimalAnimation.CrossFade ("Attack", 0.75f);
											AfterAttackCount = 0;

											OurHeadLookController.NoLook = true;

											AnimalNavMeshAgent.speed = AnimalRunSpeed;

											return;
										}
									}
									else
									{
										if (AfterAttackCount < 100)
										{
											AfterAttackCount = AfterAttackCount + 1;
										}
									}

									// A chase ends in MakeIdle after AnimalChaseTimeMax Updates,
									// drawn between 200 and AnimalEndurance − 1 when the chase
									// began.
									AnimalChaseTime = AnimalChaseTime + 1;
									if (AnimalChaseTime > AnimalChaseTimeMax)
									{
										if (!AnimalRunLeap)
										{
											MakeIdle();
											return;
										}
									}
								}
							}
							}
						}

						if (AnimalRunAwayRanger)
						{
							if (!AnimalHurt)
							{
								// A fleeing animal picks a new destination on arrival (within 1
								// unit, no path pending), and calms down after 150 Updates.
								if (AnimalNavMeshAgent.remainingDistance < 1)
								{
									if (!AnimalNavMeshAgent.pathPending)
									{
										NewDest ();
									}
								}

								AnimalRunAwayTime = AnimalRunAwayTime + 1;
								if (AnimalRunAwayTime > 150)
								{
									MakeIdle();
								}
							}
						}
					}
				}
			}
		}

		WaterCheckCount ++;
		// The water check runs every 31 + AnimalWaterNo Updates. For example, AnimalWaterNo 3
		// gives a check every 34 Updates.
		if (WaterCheckCount >= 31 + AnimalWaterNo)
		{
			WaterCheckCount = 0;

			if (Sarcosuchus)
			{
				// Sarcosuchus casts down from its water-detect point, up to 10 units on
				// AnimalWaterMask. A "Water" hit switches it to the swim clip, a -0.1 base offset
				// and swim speed.
				if (Physics.Raycast (AnimalCrocWaterDetectTrans.position, -Vector3.up, out WaterRayHitSomething, 10, AnimalWaterMask))
				{
					if (WaterRayHitSomething.collider.tag == "Water")
					{
						if (!AnimalAnimation.IsPlaying ("SlowSwim"))
						{
						     AnimalAnimation.CrossFade ("SlowSwim");
						     AnimalSwim = true;
							AnimalNavMeshAgent.baseOffset = -0.1f;
						    AnimalNavMeshAgent.speed = AnimalSwimSpeed;
						}
					
						if (!AnimalWaterSplashStanding.activeSelf)
						{
							AnimalWaterSplashStanding.SetActive (true);
						}
						
						Vector3 crocSplashPos = AnimalSplashStandTransform.position;
						// The splash is placed 0.03 above the hit point. For example, an origin at
						// y 5 with a hit distance of 2 gives y 3.03.
						crocSplashPos.y = AnimalCrocWaterDetectTrans.position.y - WaterRayHitSomething.distance + 0.03f;
						AnimalSplashStandTransform.position = crocSplashPos;
					}
					else
					{
						// On leaving water, run speed and a 0.5 base offset are restored, and the
						// locomotion clip is started if it is not already playing.
						if (AnimalSwim)
						{
							AnimationState animState = AnimalAnimation["locomotion"];
							AnimalNavMeshAgent.speed = AnimalRunSpeed;
							AnimalNavMeshAgent.baseOffset = 0.5f;

							if (animState != null && !AnimalAnimation.IsPlaying ("locomotion"))
							{
								AnimalAnimation.CrossFade ("locomotion");
								AnimalNavMeshAgent.baseOffset = 0.5f;
								AnimalNavMeshAgent.speed = AnimalRunSpeed;
								AnimalSwim = false;
							}

						}
						if (AnimalWaterSplashStanding.activeSelf)
						{
							AnimalWaterSplashStanding.SetActive (false);
						}
					}
				}
			}
			else
			{
				if (Physics.Raycast (AnimalTransform.position, -Vector3.up, out WaterRayHitSomething, 10, AnimalWaterMask))
				{

					if (WaterRayHitSomething.collider.tag == "Water")
					{
						if (!AnimalWaterSplashStanding.activeSelf)
						{
							AnimalWaterSplashStanding.SetActive (true);
						}
						

						Vector3 splashPos = AnimalSplashStandTransform.position;
						splashPos.y = AnimalTransform.position.y - WaterRayHitSomething.distance + 0.03f;
						AnimalSplashStandTransform.position = splashPos;
					}
					else
					{
						if (AnimalWaterSplashStanding.activeSelf)
						{
							AnimalWaterSplashStanding.SetActive (false);
						}
					}
				}
			}
		}

		if (!AnimalDead)
		{
			if (AnimalDying)
			{
				if (AnimalCanRunDie)
				{
					// Death is final only once the die clip (RunDie or Die) has ended. Stats are then
					// sent once, and the fade-out starts from full alpha.
					if (!AnimalAnimation.IsPlaying ("RunDie") && !AnimalAnimation.IsPlaying ("Die"))
					{
						OurDinoMainLoop.SendMessage ("StatsSetUp", AnimalNo);
					
						AnimalDead = true;
						AnimalDying = false;

						AnimalShadowObj.SetActive (false);
						AnimalShadowRealObj.SetActive (false);
					
						AnimalRenderer.material = AnimalFadeMaterial;
						AnimalFadeDead = 1; 
						Color runDieColor = AnimalFadeMaterial.color;
						runDieColor.a = AnimalFadeDead;
						AnimalFadeMaterial.color = runDieColor;
					}
				}
				else
				{
					// Without a run-death, only the "Die" clip is waited on; the completion steps
					// match the RunDie branch.
					if (!AnimalAnimation.IsPlaying ("Die"))
					{
						OurDinoMainLoop.SendMessage ("StatsSetUp", AnimalNo);
						
						AnimalDead = true;
						AnimalDying = false;
						
						AnimalShadowObj.SetActive (false);
						AnimalShadowRealObj.SetActive (false);
						
						AnimalRenderer.material = AnimalFadeMaterial;
						AnimalFadeDead = 1; 
						Color dieColor = AnimalFadeMaterial.color;
						dieColor.a = AnimalFadeDead;
						AnimalFadeMaterial.color = dieColor;
					}
				}

			}
		}

		// Fade-out needs the renderer enabled, so StopRender freezes it. When alpha reaches 0,
		// Activate resets and respawns this same object.
		if (AnimalDead && AnimalRenderer.enabled)
		{
			if (AnimalFadeDead > 0)
			AnimalFadeDead -= 0.01F;

			Color fadeOutColor = AnimalFadeMaterial.color;
			fadeOutColor.a = AnimalFadeDead;
			AnimalFadeMaterial.color = fadeOutColor;

			if (AnimalFadeMaterial.color.a <= 0)
			{

				Activate();
			}
		}

		if (!AnimalDead)
		{
			if (!AnimalDying)
			{
				// When alpha reaches 1, the opaque material replaces the fade material and the
				// shadow chosen by HighestVersion is switched on.
				if (AnimalFadeDead < 1)
				{
					if (AnimalFadeDead < 1)
					AnimalFadeDead += 0.05f;

					Color fadeInColor = AnimalFadeMaterial.color;
					fadeInColor.a = AnimalFadeDead;
					AnimalFadeMaterial.color = fadeInColor;

					if (AnimalFadeMaterial.color.a >= 1)
					{
						AnimalRenderer.material = AnimalMaterial;
						if (OurSceneController.ShadowsOn)
						{

							if (OurSceneController.HighestVersion)
							{
								AnimalShadowRealObj.SetActive (true);
							}
							else
							{
								AnimalShadowObj.SetActive (true);
							}

						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Any explosion within 6 units kills a living animal.
	/// </summary>
	public void Explosion (Vector3 ExplodePosition)
	{
		RangerDistance = Vector3.Distance (AnimalTransform.position, ExplodePosition);
		if (RangerDistance < 6 && !AnimalDead && !AnimalDying)
		{
			Die();
		}
	}

	/// <summary>
	/// Unlocked animals are switched on; locked ones go through AnimalsOff.
	/// </summary>
	public void UpdateOn ()
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			AnimalOn = true;
			AnimalCodeObj.SetActive (true);
		}
		else
		{
			AnimalsOff ();
		}
	}
	public void AnimalsOff ()
	{
		AnimalOn = false;
		AnimalObj.SetActive (false);
	}

	public void TurnGasOn ()
	{
		GasCanisterOn = true;
	}
	public void TurnGasOff ()
	{
		GasCanisterOn = false;
	}

	public void TurnMineOn (int MineNo)
	{
		ProxMineActive[MineNo] = true;
	}
	public void TurnMineOff (int MineNo)
	{
		ProxMineActive[MineNo] = false;
	}

	/// <summary>
	/// Order of death: a bone reward appears at the animal, the quest is told which animal died,
	/// raptor waves respawn on the first death (dead count still 0), and jeep games pause every
	/// other animal. The death clip starts, the agent is disabled, and XP is added.
	/// </summary>
	public void Die ()
	{

		OurHumanAI.BoneStartTransform.position = AnimalTransform.position;
		OurHumanAI.BoneReward();

		OurQuest.AnimalKilledNo = AnimalQuestNo;
		OurQuest.QuestCheck();

		if (Raptor)
		{
			if (OurSceneController.RaptorDeadCount == 0)
			{
				OurSceneController.NewSpawn();
			}
			OurSceneController.RaptorDie();
		}
		if (Velociraptor)
		{
			if (OurSceneController.VelociraptorDeadCount == 0)
			{
				OurSceneController.NewVelociraptorSpawn();
			}
			OurSceneController.VelociraptorDie();
		}

		if (SafariJeepGame)
		{
			AnimalsObj.BroadcastMessage("MakePause", AnimalUniqueNo, SendMessageOptions.DontRequireReceiver);
		}

		// RunDie is used only when moving faster than 0.3 and the animal supports it.
		if (AnimalOverallSpeed > 0.3f && AnimalCanRunDie)
		{
			AnimalAnimation.CrossFade ("RunDie");
		}
		else
		{
			AnimalAnimation.CrossFade ("Die");
		}
		// Setting AnimalIdle alongside AnimalDying keeps the chase and attack branches from
		// running while the death clip plays.
		AnimalIdle = true;
		AnimalDying = true;

		OurAnimalSFXController.OnDie ();

		if (AnimalNavMeshAgent.enabled)
		{
			AnimalNavMeshAgent.Stop (true);
			AnimalNavMeshAgent.enabled = false;
		}
		OurHeadLookController.NoLook = true;

		// Keeps the death clip advancing while off-screen, so the end-of-clip check in Update can
		// finish the death; Activate restores BasedOnRenderers.
		AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;

		OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + XpAddValue;

		OurDinoMainLoop.ShotSomething ();
	}

	/// <summary>
	/// An arrow hit uses the human AI's ray. It counts only when BulletHitSomething is false and
	/// the ray hit this animal's rigidbody. Hiders take damage only from "Head" hits, and other
	/// body hits make them hide. Anything else is treated as a miss at HitPoint.
	/// </summary>
	public void OnArrow (Vector3 HitPoint)
	{
		if (AnimalOn)
		{
			if (AnimalObj.activeSelf)
			{
				if (!AnimalDead)
					if (!AnimalDying)
				{
					if (AnimalCanHide)
					{
						if (AnimalHiding)
						{
							return;
						}
					}
					if (!OurDinoMainLoop.BulletHitSomething)
						if (OurHumanAI.RayHitSomething.rigidbody == AnimalRigidbody)
					{
						if (AnimalCanHide)
						{
							if (OurHumanAI.RayHitSomething.collider.tag == "Head")
							{
								HitLocation = HitPoint;
								HitAnimal();
							}
							else
							{
								MakeAnimalHide();
							}
										
						}
						else
						{
							HitLocation = HitPoint;
							HitAnimal();
						}
					}
					else
					{
						HitLocation = HitPoint;
						MissedAnimal();
					}
				}
			}
		}
	}

	/// <summary>
	/// Same rules as OnArrow, but reading the gun aimer's ray.
	/// </summary>
	public void OnFire (Vector3 HitPoint)
	{
		if (AnimalOn)
		{
			if (AnimalObj.activeSelf)
			{
				if (!AnimalDead)
				if (!AnimalDying)
				{
					if (AnimalCanHide)
					{
						if (AnimalHiding)
						{
							return;
						}
					}

					if (!OurDinoMainLoop.BulletHitSomething)
					if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
					{
						if (AnimalCanHide)
						{
							if (OurGunAimer.RayHitSomething.collider.tag == "Head")
							{
								HitLocation = HitPoint;

								HitAnimal();
							}
							else
							{
								MakeAnimalHide();
							}

						}
						else
						{
							HitLocation = HitPoint;

							HitAnimal();
						}
					}
					else
					{
						HitLocation = HitPoint;
						MissedAnimal();
					}
				}
			}
		}
	}

	public void MakeAnimalHide ()
	{
		if (!AnimalHiding)
		{
			OurHeadLookController.NoLook = true;
			
			AnimalNavMeshAgent.speed = 0;
			if (AnimalNavMeshAgent.enabled)
			{
				AnimalNavMeshAgent.Stop (true);
			}
			AnimalIdle = false;
			AnimalOutHide = false;
			AnimalIntoHide = true;
			
			AnimalAnimation.CrossFade ("Hide");
			// Integer range, so the ranger must back off 10 to 49 units before the hide count
			// starts.
			AnimalHideDistance = UnityEngine.Random.Range (10, 50);
			AnimalHideCount = 0;
		}
	}

	public void HitAnimal ()
	{
		GameObject newDecal;

		if (OurWeaponStateController.CompoundBowOn)
		{
			AnimalHitCount = AnimalHitCount + 0.75f;
			
			newDecal = (GameObject) Instantiate(HitParticles, HitLocation, OurHumanAI.RayHitSomething.transform.rotation);
		}
		else
		{
			AnimalHitCount = AnimalHitCount + 1;

			newDecal = (GameObject) Instantiate(HitParticles, HitLocation, OurGunAimer.RayHitSomething.transform.rotation);
		}

		// The decal is parented to the collider transform so that it moves with the animal.
		newDecal.transform.parent = AnimalColTrans;
		
		if (AnimalHitCount >= AnimalHitCountDie)
		{
			Die();
		}
		else
		{
			// Raptors and velociraptors alert their whole kind through a broadcast; other animals
			// run only if idle, and otherwise only make a sound.
			if (Raptor || Velociraptor)
			{
				if (Raptor)
				{
					AnimalsObj.BroadcastMessage("MakeRaptorRun", SendMessageOptions.DontRequireReceiver);
				}
				if (Velociraptor)
				{
					AnimalsObj.BroadcastMessage("MakeVelociraptorRun", SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				if (AnimalIdle)
				{
					MakeRun();
				}
				else
				{	
					OurAnimalSFXController.OnDie();
				}
			}

			// Hurt-capable animals cancel any attack and stop in place until the Hurt branch of
			// Update lets them go.
			if (AnimalCanHurt)
			{
				AnimalAttack = false;
				AnimalAnimation.CrossFade ("Hurt");
				AnimalHurt = true;
				OurHeadLookController.NoLook = true;
				
				if (AnimalNavMeshAgent.enabled)
				{
					AnimalNavMeshAgent.Stop (true);
				}
			}


		}
	}

	public void MissedAnimal ()
	{
		// HitLocation holds the shot's hit point, set by OnFire/OnArrow. Only shots within
		// NearMissDistance startle the animal.
		if (Vector3.Distance (AnimalTransform.position, HitLocation) < NearMissDistance)
		{
			// Raptor kinds alert every animal of their kind through a broadcast; others react
			// alone, and only if idle.
			if (Raptor || Velociraptor)
			{
				if (Raptor)
				{
					AnimalsObj.BroadcastMessage("MakeRaptorRun", SendMessageOptions.DontRequireReceiver);
				}
				if (Velociraptor)
				{
					AnimalsObj.BroadcastMessage("MakeVelociraptorRun", SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				if (AnimalIdle)
				{
					MakeRun();
				}
			}
		}
	}

	/// <summary>
	/// Returns the animal to idle: re-enables the agent, picks a random walking speed, sends it on
	/// an idle walk and clears chase, flee and attack. A new calm-down limit is drawn between 25
	/// and AnimalRecovery − 1.
	/// </summary>
	public void MakeIdle ()
	{
		AnimalIdle = true;
		AnimalStandIdle = true;

		if (AnimalNavMeshAgent.enabled == false)
		{
			AnimalNavMeshAgent.enabled = true;
		}

		AnimalNavMeshAgent.speed = UnityEngine.Random.Range (AnimalWalkSpeed, AnimalRunSpeed);

		IdleDest ();

		OurHeadLookController.RangerLook = false;
		OurHeadLookController.NoLook = false;

		AnimalAttack = false;
		AnimalChaseRanger = false;
		AnimalRunAwayRanger = false;

		AnimalCalmDownTime = 0;
		AnimalCalmDownTimeMax = UnityEngine.Random.Range (25, AnimalRecovery);
	}

	/// <summary>
	/// Received by broadcast from Die in jeep games. The animal whose unique number matches the
	/// argument is skipped; all others freeze their clips and stop.
	/// </summary>
	public void MakePause (int AnimalKillNo)
	{
		if (AnimalOn)
		{
			if (AnimalUniqueNo != AnimalKillNo)
			{
				AnimalPause = true;
				
				foreach(AnimationState state in AnimalAnimation) 
				{
					state.speed = 0;
				}
				
				if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
				{
					AnimalNavMeshAgent.Stop (true);
				}
			}
		}
	}
	/// <summary>
	/// Sets every clip speed back to 1 and resumes the agent only if it still has a path.
	/// </summary>
	public void UnPause ()
	{
		if (AnimalOn)
		{
			foreach(AnimationState state in AnimalAnimation) 
			{
				state.speed = 1;
			}
			
			if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
			{
				AnimalNavMeshAgent.Resume ();	
			}
			
			AnimalPause = false;
		}
	}


	/// <summary>
	/// Only a visible, living, fully faded-in, idle raptor within range answers, using
	/// RangerDistance as last stored.
	/// </summary>
	public void MakeRaptorRun ()
						{
						if (AnimalObj.activeSelf)
							if (Raptor)
								if (!AnimalDead)
									if (!AnimalDying)
                                    if (AnimalFadeDead >= 1)
                                    if (RangerDistance < AnimalInRangeDistance)
                                    if (AnimalIdle)
					           {
							MakeRun();
							OurAnimalSFXController.OnCallOut();
							}
						}

						public void MakeVelociraptorRun ()
						{
						if (AnimalObj.activeSelf)
							if (Velociraptor)
								if (!AnimalDead)
									if (!AnimalDying)
                                    if (AnimalFadeDead >= 1)
                                        if (RangerDistance < AnimalInRangeDistance)
                                    if (AnimalIdle)
					           {
							MakeRun();
							OurAnimalSFXController.OnCallOut();
							}
						}


	/// <summary>
	/// The same reaction as MakeRun but without a sound; it is triggered by gas rather than by the
	/// ranger.
	/// </summary>
	public void GasCanisterRun ()
	{
		if (AnimalIdle)
		{
			AnimalIdle = false;
			
			if (AnimalNavMeshAgent.enabled == false)
			{
				AnimalNavMeshAgent.enabled = true;
			}
			
			AnimalNavMeshAgent.speed = AnimalRunSpeed;
			
			AnimalNavMeshAgent.updateRotation = true;
			AnimalNavMeshAgent.updatePosition = true;
			
			OurHeadLookController.RangerLook = true;
			OurHeadLookController.NoLook = false;
			
			// On foot with running allowed, AnimalScaredOfRanger decides between fleeing and
			// chasing. Otherwise, for example in the jeep, AnimalScaredOfRangerJeep decides.
			if (OurHumanAI.RangerOutofJeep && OurHumanAI.RangerCanRun)
			{
				if (AnimalScaredOfRanger)
				{
					NewDest ();
				}
				else
				{
					AnimalNavMeshAgent.destination = Ranger.position;
					AnimalChaseRanger = true;
				}
			}
			else 
			{
				if (AnimalScaredOfRangerJeep)
				{
					NewDest ();
				}
				else
				{
					AnimalNavMeshAgent.destination = Ranger.position;
					AnimalChaseRanger = true;
				}
			}
			
			if (AnimalChaseRanger)
			{
				AnimalChaseTime = 0;
				AnimalChaseTimeMax = UnityEngine.Random.Range (200, AnimalEndurance);
				
				SafeAreaTime = 0;
				SafeAreaTimeMax = UnityEngine.Random.Range (150, 600);
			}
			RangerAttackDistance = UnityEngine.Random.Range (RangerAttackDistanceMin, RangerAttackDistanceMax);
		}
	}

	/// <summary>
	/// Only an idle animal reacts. It runs at full speed and looks at the ranger. Then it either
	/// flees to a distant spawn point through NewDest or chases the ranger, which starts the chase
	/// and safe-area timers.
	/// </summary>
	public void MakeRun ()
	{
		if (AnimalIdle)
		{
			AnimalIdle = false;
			
			if (AnimalNavMeshAgent.enabled == false)
			{
				AnimalNavMeshAgent.enabled = true;
			}
			
			AnimalNavMeshAgent.speed = AnimalRunSpeed;

			AnimalNavMeshAgent.updateRotation = true;
			AnimalNavMeshAgent.updatePosition = true;
			
			OurHeadLookController.RangerLook = true;
			OurHeadLookController.NoLook = false;

			// Call-out animals call only once fully visible and alive. Otherwise the animal roars
			// if it can, or else plays the OnDie sound.
			if (SfxCanCallOut)
			{
				if (!AnimalDead)
					if (!AnimalDying)
                                        if (AnimalFadeDead >= 1)
				OurAnimalSFXController.OnCallOut();
			}
			else
			{
				if (SfxCanRoar)
				{
					OurAnimalSFXController.OnRoar();
				}
				else
				{
					OurAnimalSFXController.OnDie();
				}
			}

			if (OurHumanAI.RangerOutofJeep && OurHumanAI.RangerCanRun)
			{
				if (AnimalScaredOfRanger)
				{
					NewDest ();
				}
				else
				{
					AnimalNavMeshAgent.destination = Ranger.position;
					AnimalChaseRanger = true;
				}
			}
			else 
			{
				if (AnimalScaredOfRangerJeep)
				{
					NewDest ();
				}
				else
				{
					AnimalNavMeshAgent.destination = Ranger.position;
					AnimalChaseRanger = true;
				}
			}

			if (AnimalChaseRanger)
			{
				AnimalChaseTime = 0;
				AnimalChaseTimeMax = UnityEngine.Random.Range (200, AnimalEndurance);

				SafeAreaTime = 0;
				SafeAreaTimeMax = UnityEngine.Random.Range (150, 600);
			}
			RangerAttackDistance = UnityEngine.Random.Range (RangerAttackDistanceMin, RangerAttackDistanceMax);
		}
	}
	
	/// <summary>
	/// Sets GameBegin so that the Activate below uses the first-spawn distances.
	/// </summary>
	public void Restart ()
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			AnimalOn = true;
			AnimalCodeObj.SetActive (true);
		}
		else
		{
			AnimalsOff ();
		}

		GameBegin = true;
		Activate();
	}
	
	/// <summary>
	/// Clears every state flag, hit count and chase timer, resets gas health to 100, and restarts
	/// the fade at alpha 0. Then the animal is placed, jittered by ±0.1 on x and z, and given a
	/// random yaw.
	/// </summary>
	public void Activate ()
	{
		if (AnimalOn)
		{ 
			AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;
			
			AnimalCodeObj.SetActive (true);
			GasHealth = 100;
			TooFarCount = 0;
			AnimalIdle = true;
			AnimalIntoHide = false;
			AnimalHiding = false;
			AnimalOutHide = false;
			AnimalHurt = false;
			AnimalAttack = false;
			AnimalChaseRanger = false;
			AnimalRunAwayRanger = false;
			AnimalRunLeap = false;
			AnimalSwim = false;
			AnimalDying = false;
			AnimalDead = false;
			AnimalHitCount = 0;
			AnimalChaseTime = 0;
			AnimalChaseTimeMax = 0;
			
			AnimalRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 0;
			Color startColor = AnimalFadeMaterial.color;
			startColor.a = AnimalFadeDead;
			AnimalFadeMaterial.color = startColor;
			
			AnimalShadowObj.SetActive (false);
			AnimalShadowRealObj.SetActive (false);
			
			AnimalRigidbody.WakeUp ();
			
			AnimalNavMeshAgent.updateRotation = true;
			
			RangerAttackDistance = UnityEngine.Random.Range (RangerAttackDistanceMin, RangerAttackDistanceMax);
			
			AnimalRenderer.enabled = true;
			
			if (GameBegin)
			{
				NewSpawn ();
			}
			else
			{
				TooFarSpawn ();
			}
			
			GameBegin = false;
			
			Vector3 spawnPos = AnimalTransform.position;
			spawnPos.x = spawnPos.x + UnityEngine.Random.Range (-0.1f, 0.1f);
			spawnPos.z = spawnPos.z + UnityEngine.Random.Range (-0.1f, 0.1f);
			AnimalTransform.position = spawnPos;
			
			angles = AnimalTransform.eulerAngles; 
			yaw = angles.y;
			pitch = angles.x;
			
			yaw = yaw + UnityEngine.Random.Range (0f, 360f);
			AnimalTransform.rotation = Quaternion.Euler (pitch, yaw, 0);
			
			// Set to the threshold so the first in-range Update runs a water check at once.
			WaterCheckCount = 31 + AnimalWaterNo;
			AnimalWaterSplashStanding.SetActive (false);

			AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;

			// Switched off so that the next in-range Update takes the reappearance path, which
			// reactivates and fades in the animal.
			if (AnimalObj.activeSelf)
			{
				AnimalBodyObj.SetActive (false);
				AnimalObj.SetActive (false);
				AnimalWaterSplashStanding.SetActive (false);
			}

			OurHeadLookController.NoLook = false;
		}
		else
		{
			AnimalObj.SetActive (false);
		}
	}
	
	/// <summary>
	/// Draws spawn points until one is 45 to 85 units from the ranger, at most 15 draws in total.
	/// If the final point is under 8 units away, spawn point SpawnMin is used instead. The position
	/// is then lowered by AnimalSpawnHeight.
	/// </summary>
	public void NewSpawn ()
	{

		InfiniteLoopCount = 0;

		AnimalTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
		while (Vector3.Distance (Ranger.position, AnimalTransform.position) < AnimalFirstSpawnMinDistance || Vector3.Distance (Ranger.position, AnimalTransform.position) > AnimalFirstSpawnMaxDistance)
		{
			InfiniteLoopCount ++;
			if (InfiniteLoopCount >= 15)
			{
				break;
			}

			AnimalTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
		}

		if (Vector3.Distance (Ranger.position, AnimalTransform.position) < 8)
		{
			AnimalTransform.position = OurSceneController.HumanSpawnTransform[SpawnMin].position;
		}

		Vector3 groundPos = AnimalTransform.position;
		groundPos.y = groundPos.y - AnimalSpawnHeight;
		AnimalTransform.position = groundPos;

		if (Sarcosuchus)
		{
			AnimalNavMeshAgent.baseOffset = 0.5f;
		}
	} 
	
	/// <summary>
	/// Same as NewSpawn, but the accepted band is AnimalInRangeDistance to AnimalTooFarDistance, so
	/// the animal lands just outside the in-range distance and fades in when the ranger comes
	/// closer.
	/// </summary>
	public void TooFarSpawn ()
	{
		InfiniteLoopCount = 0;
		
		AnimalTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
		while (Vector3.Distance (Ranger.position, AnimalTransform.position) < AnimalInRangeDistance || Vector3.Distance (Ranger.position, AnimalTransform.position) > AnimalTooFarDistance)
		{
			InfiniteLoopCount ++;
			if (InfiniteLoopCount >= 15)
			{
				break;
			}
			
			AnimalTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
		}

		if (Vector3.Distance (Ranger.position, AnimalTransform.position) < 8)
		{
			AnimalTransform.position = OurSceneController.HumanSpawnTransform[SpawnMin].position;
		}

		Vector3 groundPos = AnimalTransform.position;
		groundPos.y = groundPos.y - AnimalSpawnHeight;
		AnimalTransform.position = groundPos;
		
		if (Sarcosuchus)
		{
			AnimalNavMeshAgent.baseOffset = 0.5f;
		}
	}

	/// <summary>
	/// Places a raptor at its kind's single spawn point with ±0.5 jitter and a random yaw, then
	/// lowers it by AnimalSpawnHeight.
	/// </summary>
	public void RaptorTooFarSpawn ()
	{
		if (Velociraptor)
		{
			AnimalTransform.position = OurSceneController.VelociraptorSpawnTransform.position;
		}
		else
		{
			AnimalTransform.position = OurSceneController.RaptorSpawnTransform.position;
		}

		Vector3 raptorPos = AnimalTransform.position;
		raptorPos.x = raptorPos.x + UnityEngine.Random.Range (-0.5f, 0.5f);
		raptorPos.z = raptorPos.z + UnityEngine.Random.Range (-0.5f, 0.5f);
		AnimalTransform.position = raptorPos;
		
		angles = AnimalTransform.eulerAngles; 
		yaw = angles.y;
		pitch = angles.x;
		
		yaw = yaw + UnityEngine.Random.Range (0f, 360f);
		AnimalTransform.rotation = Quaternion.Euler (pitch, yaw, 0);
		
		AnimalWaterSplashStanding.SetActive (false);
		raptorPos = AnimalTransform.position;
		raptorPos.y = raptorPos.y - AnimalSpawnHeight;
		AnimalTransform.position = raptorPos;
	}
	
	/// <summary>
	/// Starts a flight. The destination is redrawn until it is at least 10 units away, with up to
	/// 16 redraws, and the agent is re-enabled before routing.
	/// </summary>
	public void NewDest ()
	{
		InfiniteLoopCount = 0;

		AnimalRunAwayRanger = true;
		AnimalRunAwayTime = 0;
		
		AnimalNavNearDistance = UnityEngine.Random.Range (0f, 10f);
		NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
		
		while (Vector3.Distance (NavDestination, AnimalTransform.position) < 10)
		{
			NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;

			InfiniteLoopCount ++;
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}
		
		if (AnimalNavMeshAgent.enabled == false)
		{
			AnimalNavMeshAgent.enabled = true;
		}
		
		AnimalNavMeshAgent.SetDestination (NavDestination);		
		
		AnimalNavMeshAgent.Resume ();
	}

	/// <summary>
	/// Starts an idle walk with a fresh 90–599 Update limit, using the same 10-unit destination
	/// redraw, at a random speed between walk and run.
	/// </summary>
	public void IdleDest ()
	{
		InfiniteLoopCount = 0;

		AnimalStandIdle = false;
		IdleCount = 0;
		IdleCountMax = UnityEngine.Random.Range (90, 600);
		
		AnimalNavNearDistance = UnityEngine.Random.Range (0f, 10f);
		NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
		
		while (Vector3.Distance (NavDestination, AnimalTransform.position) < 10)
		{
			NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
		
			InfiniteLoopCount ++;
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}
		
		if (AnimalNavMeshAgent.enabled == false)
		{
			AnimalNavMeshAgent.enabled = true;
		}
		
		AnimalNavMeshAgent.SetDestination (NavDestination);
		
		AnimalNavMeshAgent.speed = UnityEngine.Random.Range (AnimalWalkSpeed, AnimalRunSpeed);
		
		AnimalNavMeshAgent.Resume ();
	}
	
	/// <summary>
	/// Hides the mesh and both shadows; the fade-out after death pauses until StartRender.
	/// </summary>
	public void StopRender ()
	{
		AnimalRenderer.enabled = false;
		AnimalShadowRealObj.SetActive (false);
		AnimalShadowObj.SetActive (false);
	}
	public void StartRender ()
	{
		AnimalRenderer.enabled = true;
	}

}
