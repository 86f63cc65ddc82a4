/*
 * Drives one flying animal through a per-frame state machine; with AnimalEagle set, the same logic
 * runs at half speed. Awake and Start collect shared controllers and spawn points. Activate places
 * the animal away from the ranger and fades it in. Update then makes it wander by flapping and
 * gliding, swoop and bite when the ranger is near, and react to gas and mines. Die is reached from
 * hits, explosions, gas or mines and calls the ragdoll instantiator; Update waits for the body to
 * settle, fades it out and calls Activate again, while MakePause and UnPause freeze and resume it
 * on broadcast.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class AIPteradactylCharacterController : MonoBehaviour
{
	// Animal Options
	public bool AnimalOn;
	public bool AnimalPause;
	public bool GameBegin = true;
	public bool ShadowsOn;
	public bool SafariJeepGame;
	public bool OldSafari;
	public bool HighestVersion;

	[Header("Animal Unique Identity")]
	public int AnimalNo;
	public int AnimalUniqueNo;
	public int AnimalShopNo;

	public bool AnimalEagle;

	[Header("Ranger")]
	public bool RangerDead;
	Transform Ranger;
	public float RangerDistance;

	[Header("Animal States")]
	public float AnimalDistance;
	public float PterdactylSpeed;
	/// <summary>
	/// The death threshold is 1: a gun hit adds 1 and an arrow adds 0.75, so one shot or two arrows
	/// kill.
	/// </summary>
	public float PterdactylHitCount;
	/// <summary>
	/// Counts frames spent within biting range; damage is sent each time it passes 45.
	/// </summary>
	public int PterdactylAttackCount;
	public float XpAddValue;
	public int AnimalAttackDamage;

	public float PterdactylAttackFocus;
	public float PterdactylAttackDist;

	[Header("Overall")]
	public bool PterdactylDying;
	public bool PterdactylDead;
	/// <summary>
	/// Serves both as the alpha for the fade materials and as a life-phase gate. It is below 1
	/// while fading in after Activate, 1 or more in normal flight, and counts from 1 down to 0 on
	/// the ragdoll after death.
	/// </summary>
	public float PterdactylFadeDead;

	public bool PterdactylFlap;
	public bool PterdactylGlide;

	public bool PterdactylAttack;
	public bool PterdactylSwoop;

	public bool PterdactylFlyLeft;
	public bool PterdactylFlyRight;
	public float PterdactylTurnAm;

	public bool PterdactylFlUp;
	public bool PterdactylFlyDown;
	public float PterdactylHeightAm;

	public float PterdactylFlySpeed;
	public float PterdactylSwoopSpeed;
	public float PterdactylGlideSpeed;

	public float PterdactylDieFallSpeed;

	public int PterdactylIdleCount;

	[Header("Animal Setup")]
	public Material PterdactylMaterial;
	public Material FadePterdactylMaterial;
	public Material FadeRagPterdactylMat;
	public GameObject PterRagObj;
	public AnimationState PterdactylAniState;

	public Transform PterdactylShadowTrans;
	public GameObject PterdactylShadowObj;
	public GameObject PterdactylShadowRealObj;

	public GameObject AnimalCodeObj;
	public GameObject PterdactylObj;
	public GameObject PterdactylBodyObj;
	public Rigidbody PterdactylRigidbody;

	public Animation PterdactylAnimation;

	public Renderer PterdactylRenderer;
	public Renderer PterdactylRagRenderer;

	public Transform Pterdactyl;
	public Transform PterdactylFaceJeep;
	public Transform PterdactylLookAt;

	public Transform PterdactylColTrans;
	public GameObject PterdactylColObj;
	public GameObject HitParticles;

	public LayerMask TerrainLayerMask;
	public RaycastHit RayHitSomething;

	[Header("Animal Spawns")]
	public int SpawnMin;
	public int SpawnMax;
	/// <summary>
	/// Start fills this from either the safari list or the scene list; only the first SpawnMax
	/// entries are set and read.
	/// </summary>
	public Transform[] SpawnTransform = new Transform[130];
	int rndNo;
	float distanceToGround;
	Vector3 angles;
	float yaw;
	float pitch;
	float z;

	[Header("Mines/Gas")]
	public GameObject MineExposion;
	public GameObject[] ProxMineObj = new GameObject[4];
	public bool[] ProxMineActive = new bool[4];
	public int ProxActiveNo;
	public Transform[] ProxMineTrams = new Transform[4];
	public bool GasCanisterOn;
	public Transform GasCanister;
	/// <summary>
	/// Activate sets this to 100, and it drains 2.5 per frame within 5 units of an active canister,
	/// so 40 frames of exposure kill.
	/// </summary>
	public float GasHealth;
	int rndIntNo;
	int iLoop;
	int InfiniteLoopCount;

	public bool FirstTurn;
	Vector3 Turnangles;
	float TurnStartYaw;
	float TurnY;
	float TurnZ;

	[Header("Animal Sounds")]
	public AudioSource PterdactylScreamSound;

	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public SceneController OurSceneController;
	public AIHumanCharacterControllerJS OurHumanAI;
	public GunAimer OurGunAimer;
	public RagdollInstantiator OurRagdollInstantiator;
	public GameObject AnimalsObj;
	GameObject GameObj;
	public GameControlScripts GameScript;

	public virtual void Awake()
	{
		// Every later method reads the controllers copied here, so Awake must run before Start,
		// Update or Activate.
		GameScript = GameObject.FindWithTag("AreaParts").GetComponent<GameControlScripts>();
		if (GameScript != null)
		{
			OurDinoMainLoop = GameScript.OurDinoMainLoop;
			OurSceneController = GameScript.OurSceneController;
			OurHumanAI = GameScript.OurHumanAI;
			OurGunAimer = GameScript.OurGunAimer;
		}

		AnimalsObj = OurSceneController.AnimalsObj;
		GasCanister = OurSceneController.GasCanisterTrans;
	}

	public virtual void UpdateOn()
	{
		// This only enables the animal or hides it; the spawn itself happens in Activate.
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			AnimalOn = true;
		}
		else
		{
			AnimalsOff();
		}
	}

	public virtual void AnimalsOff()
	{
		AnimalOn = false;
		PterdactylObj.SetActive(false);
	}

	public virtual void TurnGasOn()
	{
		GasCanisterOn = true;
	}

	public virtual void TurnGasOff()
	{
		GasCanisterOn = false;
	}

	public virtual void Start()
	{
		HighestVersion = OurSceneController.HighestVersion;
		ShadowsOn = OurSceneController.ShadowsOn;
		Ranger = OurHumanAI.HumanTransform;

		// Either older safari mode takes spawn points from the ranger's fixed 130-entry list
		// instead of the scene's local list.
		if (OurDinoMainLoop.DinoSafariGame | OurDinoMainLoop.Safari4x4Game)
		{
			OldSafari = true;
		}

		SpawnMax = OurSceneController.DinoLocalSpawnMax;

		if (OldSafari)
		{
			SpawnMax = 130;
		}

		for (iLoop = 0; iLoop < SpawnMax; iLoop++)
		{
			if (OldSafari)
			{
				SpawnTransform[iLoop] = OurHumanAI.DinoSafariSpawnTransform[iLoop];
			}
			else
			{
				SpawnTransform[iLoop] = OurSceneController.DinoSpawnTransform[iLoop];
			}
		}

		// These are forward steps per frame, and the eagle uses half of each one.
		PterdactylFlySpeed = 0.4f;
		PterdactylSwoopSpeed = 0.3f;
		PterdactylGlideSpeed = 0.15f;

		if (AnimalEagle)
		{
			PterdactylFlySpeed = 0.2f;
			PterdactylSwoopSpeed = 0.15f;
			PterdactylGlideSpeed = 0.075f;
		}
	}

	public virtual void Update()
	{
		if (!AnimalOn || AnimalPause)
		{
			return;
		}

		AnimalDistance = Vector3.Distance(Pterdactyl.position, Ranger.position);

		// Shadows show only within 60 units, and only when the animal is alive and fully faded in.
		// Past 60 units they are hidden whatever the state.
		if (AnimalDistance < 60 & AnimalOn)
		{
			if (!PterdactylDead && !PterdactylDying && !(PterdactylFadeDead < 1))
			{
				if (ShadowsOn)
				{
					if (HighestVersion)
					{
						PterdactylShadowRealObj.SetActive(true);
					}
					else
					{
						PterdactylShadowObj.SetActive(true);
					}
				}
			}
		}
		else
		{
			if (HighestVersion)
			{
				PterdactylShadowRealObj.SetActive(false);
			}
			else
			{
				PterdactylShadowObj.SetActive(false);
			}
		}

		// The full flight logic runs only at full opacity; the fade-in and death blocks below
		// handle the other phases.
		if (!PterdactylDead && !PterdactylDying && !(PterdactylFadeDead < 1))
		{

			if (PterdactylFlap | PterdactylGlide | PterdactylSwoop | PterdactylAttack)
			{
				if (GasCanisterOn)
				{
					// This reuses AnimalDistance for the canister, and it is recomputed for the
					// ranger further down.
					AnimalDistance = Vector3.Distance(Pterdactyl.position, GasCanister.position);

					if (AnimalDistance < 5)
					{
						GasHealth -= 2.5f;
					}

					if (GasHealth <= 0)
					{
						Die();

						return;
					}
				}

				// Mine slots 1 to 3 are scanned. A mine within 6 units explodes, is switched off
				// on every animal under AnimalsObj and in the ranger's list, and kills this
				// animal.
				for (iLoop = 1; iLoop < 4; iLoop++)
				{
					if (ProxMineActive[iLoop])
					{
						RangerDistance = Vector3.Distance(Pterdactyl.position, ProxMineTrams[iLoop].position);

						if (RangerDistance < 6)
						{
							GameObject.Instantiate(MineExposion, ProxMineTrams[iLoop].position, ProxMineTrams[iLoop].rotation);
							ProxMineObj[iLoop].SetActive(false);

							AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
							OurHumanAI.ProxMineActive[iLoop] = false;

							Die();

							return;
						}
					}
				}

				AnimalDistance = Vector3.Distance(Pterdactyl.position, Ranger.position);

				RangerDead = OurHumanAI.RangerDead;

				if (!RangerDead)
				{
					// Forward movement stops while the ranger is dead.
					Pterdactyl.position = Pterdactyl.position + Pterdactyl.TransformDirection(Vector3.forward * PterdactylSpeed);
				}

				// Outside x 0..550, z -50..500 the animal glides and yaws 0.75 degrees per frame
				// until it is 180 degrees past TurnStartYaw, which takes 240 frames. Then it flaps on.
				if (Pterdactyl.position.x < 0 || Pterdactyl.position.x > 550 || Pterdactyl.position.z < -50 || Pterdactyl.position.z > 500)
				{
					if (!PterdactylAnimation.IsPlaying("PteradactylGlide"))
					{
						PterdactylAnimation.CrossFade("PteradactylGlide");
					}

					PterdactylSpeed = PterdactylGlideSpeed;
					PterdactylFlap = false;
					PterdactylGlide = true;

					Vector3 turnAngles = Pterdactyl.eulerAngles;
					float turnYaw = turnAngles.y;
					float turnPitch = turnAngles.x;

					// TurnStartYaw is captured once per excursion. It is re-armed when the animal is back
					// inside the box below, and at each respawn.
					if (FirstTurn)
					{
						TurnStartYaw = turnYaw;
						FirstTurn = false;
					}

					if ((turnYaw - TurnStartYaw + 360) % 360 < 180)
					{
						turnYaw = turnYaw + 0.75f;
					}
					else
					{
						PterdactylAnimation.CrossFade("PteradactylFlap");
						PterdactylSpeed = PterdactylFlySpeed;
						PterdactylFlap = true;
						PterdactylGlide = false;
					}

					Pterdactyl.rotation = Quaternion.Euler(turnPitch, turnYaw, 0);
				}

				// Back inside x 0..550, z -50..500 the edge turn is re-armed, so the next exit
				// captures a fresh heading.
				if (Pterdactyl.position.x >= 0)
				{
					if (Pterdactyl.position.x <= 550)
					{
						if (Pterdactyl.position.z >= -50)
						{
							if (Pterdactyl.position.z <= 500)
							{
								FirstTurn = true;
							}
						}
					}
				}

				// About one frame in 500 toggles between flap and glide, unless a swoop is
				// running.
				rndNo = UnityEngine.Random.Range(0, 500);

				if (rndNo == 75 & !PterdactylSwoop)
				{
					if (PterdactylFlap)
					{
						PterdactylAnimation.CrossFade("PteradactylGlide");
						PterdactylSpeed = PterdactylGlideSpeed;
						PterdactylFlap = false;
						PterdactylGlide = true;
					}
					else
					{
						PterdactylAnimation.CrossFade("PteradactylFlap");
						PterdactylSpeed = PterdactylFlySpeed;
						PterdactylFlap = true;
						PterdactylGlide = false;
					}
				}

				if (PterdactylGlide & !PterdactylSwoop & !PterdactylAttack)
				{
					// Gliding circles right at 0.5 degrees per frame, which makes a full circle
					// every 720 frames.
					Vector3 glideAngles = Pterdactyl.eulerAngles;
					float glideYaw = glideAngles.y;
					float glidePitch = glideAngles.x;
					glideYaw = glideYaw + 0.5f;
					Pterdactyl.rotation = Quaternion.Euler(glidePitch, glideYaw, 0);
				}

				// A swoop starts within 75 units. The steering target is first placed at the
				// current look-at point, so the later Lerp begins from the heading the animal
				// already has.
				if (AnimalDistance < 75 && !PterdactylSwoop && !PterdactylAttack && !RangerDead)
				{
					PterdactylAnimation.CrossFade("PteradactylFlap");
					PterdactylAttackFocus = 0.125f;
					PterdactylSwoop = true;
					PterdactylSpeed = PterdactylSwoopSpeed;
					PterdactylFlap = false;
					OurDinoMainLoop.PteroEagleTooFar = true;
					PterdactylFaceJeep.position = PterdactylLookAt.position;
					PterdactylScreamSound.Play();
				}
				else
				{
					// The swoop ends only beyond 95 units, so between 75 and 95 the current mode
					// holds. Below height 30 the animal climbs 1 unit per frame with its pitch
					// levelled; from the spawn height of 27 that takes 3 frames.
					if (AnimalDistance > 95)
					{
						if (Pterdactyl.position.y < 30)
						{
							OurDinoMainLoop.PteroEagleTooFar = false;

							Vector3 climbPosition = Pterdactyl.position;
							climbPosition.y = Pterdactyl.position.y + 1;

							Pterdactyl.position = climbPosition;

							Vector3 climbAngles = Pterdactyl.eulerAngles;
							float climbYaw = climbAngles.y;

							Pterdactyl.rotation = Quaternion.Euler(0, climbYaw, 0);

							if (!PterdactylAnimation.IsPlaying("PteradactylFlap"))
							{
								PterdactylAnimation.CrossFade("PteradactylFlap");
							}

							PterdactylAttack = false;
							PterdactylSwoop = false;
							PterdactylFlap = true;
						}
					}
				}
			}

			if (PterdactylSwoop)
			{
				// The bite phase begins within 5 units, with a random slower speed that is lower
				// for the eagle.
				if (Vector3.Distance(Pterdactyl.position, Ranger.position) < 5 && !RangerDead && !PterdactylAttack)
				{
					PterdactylAttack = true;
					PterdactylAnimation.CrossFade("PteradactylAttack");
					PterdactylScreamSound.Play();

					rndNo = UnityEngine.Random.Range(0, 400);

					if (rndNo == 75 & !PterdactylScreamSound.isPlaying)
					{
						PterdactylScreamSound.Play();
					}

					if (AnimalEagle)
					{
						PterdactylSpeed = UnityEngine.Random.Range(0.03f, 0.1f);
					}
					else
					{
						PterdactylSpeed = UnityEngine.Random.Range(0.06f, 0.175f);
					}
				}

				if (PterdactylAttack)
				{
					// About one frame in 125 picks a new attack speed. This is also what restarts
					// movement after a bite has set the speed to 0.
					rndNo = UnityEngine.Random.Range(0, 125);

					if (rndNo == 55)
					{
						if (AnimalEagle)
						{
							PterdactylSpeed = UnityEngine.Random.Range(0.075f, 0.15f);
						}
						else
						{
							PterdactylSpeed = UnityEngine.Random.Range(0.1f, 0.2f);
						}
					}

					rndNo = UnityEngine.Random.Range(0, 350);

					if ((rndNo == 75) && !PterdactylScreamSound.isPlaying)
					{
						PterdactylScreamSound.Play();
					}

					// Damage lands on every 46th frame spent within 1.85 units, because the count
					// passes 45 on its 46th increment. The count then resets and the animal stops
					// until the next speed pick.
					if (Vector3.Distance(Pterdactyl.position, Ranger.position) < 1.85f && !RangerDead)
					{
						PterdactylAttackCount += 1;

						if (PterdactylAttackCount > 45)
						{
							OurDinoMainLoop.SendMessage("HealthMinus", AnimalAttackDamage);
							PterdactylAttackCount = 0;
							PterdactylSpeed = 0;
						}
					}
				}
				else
				{
					// While swooping but not yet biting, the animal sinks 0.01 units per frame.
					Vector3 sinkPosition = Pterdactyl.position;
					sinkPosition.y = Pterdactyl.position.y - 0.01f;

					Pterdactyl.position = sinkPosition;
				}

				if (!RangerDead)
				{
					// The Lerp factor gets smaller with distance to the ranger: 0.125 beyond 8
					// units, 0.065 from 3 to 8, and 0.02 under 3. At 10 units, for example, the
					// target moves one eighth of the way to the ranger each frame.
					if (AnimalDistance < 8)
					{
						if (AnimalDistance < 3)
						{
							PterdactylAttackFocus = 0.02f;
						}
						else
						{
							PterdactylAttackFocus = 0.065f;
						}
					}
					else
					{
						PterdactylAttackFocus = 0.125f;
					}

					// Within 2 units the steering stops and the current heading is kept; roll is
					// always zeroed.
					if (!(AnimalDistance <= 2))
					{
						PterdactylFaceJeep.position = Vector3.Lerp(PterdactylFaceJeep.position, Ranger.position, PterdactylAttackFocus);
						PterdactylLookAt.LookAt(PterdactylFaceJeep);
						Pterdactyl.rotation = Quaternion.Euler(PterdactylLookAt.eulerAngles.x, PterdactylLookAt.eulerAngles.y, 0);
					}
				}
			}

			// This keeps the animal at least 1.4 units above terrain. For example, a hit 0.4 below
			// gives a distance to ground of -1.0, and the animal is raised by 1.0.
			if (Physics.Raycast(Pterdactyl.position, Vector3.up * -1, out RayHitSomething, 1.4f, TerrainLayerMask))
			{
				distanceToGround = RayHitSomething.distance - 1.4f;
				Pterdactyl.Translate(Vector3.up * -distanceToGround, Space.World);
			}
		}

		if (!PterdactylDead && PterdactylDying)
		{
			// Death is confirmed once the ragdoll's rigidbody drops below 0.5 speed. The fade
			// material then takes over at full alpha.
			if (!(PterdactylRigidbody.velocity.magnitude >= 0.5f))
			{
				PterdactylDead = true;
				PterdactylDying = false;
				PterdactylShadowObj.SetActive(false);
				PterdactylShadowRealObj.SetActive(false);
				PterdactylRagRenderer.material = FadeRagPterdactylMat;

				PterdactylFadeDead = 1;
				Color fadeColor = FadeRagPterdactylMat.color;
				fadeColor.a = PterdactylFadeDead;

				FadeRagPterdactylMat.color = fadeColor;
			}
		}

		if (PterdactylDead && PterdactylRagRenderer.enabled)
		{
			// The ragdoll fades 0.01 per frame, which is about 100 frames from 1. When the alpha
			// reaches 0, Activate respawns the animal.
			if (!(PterdactylFadeDead <= 0))
			{
				PterdactylFadeDead -= 0.01f;
			}

			Color fadeColor = FadeRagPterdactylMat.color;
			fadeColor.a = PterdactylFadeDead;

			FadeRagPterdactylMat.color = fadeColor;

			if (!(FadeRagPterdactylMat.color.a > 0))
			{
				Activate();
			}
		}

		// This runs only during fade-in, since the main block above needs full opacity. Alpha
		// rises 0.05 per frame, so 20 frames from 0, while the animal keeps moving forward. At 1
		// it switches to the opaque material.
		if (!PterdactylDead && !PterdactylDying && !(PterdactylFadeDead >= 1))
		{
			Pterdactyl.position = Pterdactyl.position + Pterdactyl.TransformDirection(Vector3.forward * PterdactylSpeed);

			if (!(PterdactylFadeDead >= 1))
			{
				PterdactylFadeDead += 0.05f;
			}

			Color fadeColor = FadePterdactylMaterial.color;
			fadeColor.a = PterdactylFadeDead;

			FadePterdactylMaterial.color = fadeColor;

			if (!(FadePterdactylMaterial.color.a < 1))
			{
				PterdactylRenderer.material = PterdactylMaterial;
			}
		}
	}

	/// <summary>
	/// Any explosion within 6 units kills the animal, unless it is already dying or dead.
	/// </summary>
	public virtual void Explosion(Vector3 ExplodePosition)
	{
		RangerDistance = Vector3.Distance(Pterdactyl.position, ExplodePosition);

		if (RangerDistance < 6 && !PterdactylDead && !PterdactylDying)
		{
			Die();
		}
	}

	/// <summary>
	/// Every death path leads here, and each caller checks first that the animal is not already
	/// dying or dead.
	/// </summary>
	public virtual void Die()
	{
		OurHumanAI.BoneStartTransform.position = Pterdactyl.position;
		OurHumanAI.BoneReward();
		OurRagdollInstantiator.Die();

		if (SafariJeepGame)
		{
			// In the jeep game every other animal freezes; MakePause skips the animal whose number
			// matches this one.
			AnimalsObj.BroadcastMessage("MakePause", AnimalUniqueNo, SendMessageOptions.DontRequireReceiver);
		}

		if (Physics.Raycast(Pterdactyl.position, Vector3.up * -1, out RayHitSomething, 50, TerrainLayerMask))
		{
			// The fall speed is stored as a fraction of the 50-unit ray. For example, ground 20
			// units below gives 0.4; if nothing is hit, the previous value stays.
			PterdactylDieFallSpeed = RayHitSomething.distance / 50;
		}

		PterdactylDying = true;
		OurDinoMainLoop.PteroEagleTooFar = true;

		OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + XpAddValue;
		OurDinoMainLoop.ShotSomething();
	}

	public virtual void OnArrow(Vector3 HitPoint)
	{
		// This acts only when the ranger's last ray hit this animal's rigidbody and no bullet has
		// already claimed the hit. The hit particles are parented to the collider so they move
		// with it.
		if (!PterdactylDead && !PterdactylDying && !OurDinoMainLoop.BulletHitSomething && OurHumanAI.RayHitSomething.rigidbody == PterdactylRigidbody)
		{
			GameObject hitEffect = (GameObject)GameObject.Instantiate(HitParticles, HitPoint, OurHumanAI.RayHitSomething.transform.rotation);
			hitEffect.transform.parent = PterdactylColTrans.transform;
			PterdactylScreamSound.Play();
			// The first arrow leaves the count at 0.75; the second makes it 1.5 and kills.
			PterdactylHitCount += 0.75f;

			if (PterdactylHitCount >= 1)
			{
				Die();
			}
		}
	}

	public virtual void OnFire(Vector3 HitPoint)
	{
		if (!PterdactylDead && !PterdactylDying && !OurDinoMainLoop.BulletHitSomething && OurGunAimer.RayHitSomething.rigidbody == PterdactylRigidbody)
		{
			GameObject hitEffect = (GameObject)GameObject.Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);
			hitEffect.transform.parent = PterdactylColTrans.transform;
			PterdactylScreamSound.Play();
			PterdactylHitCount += 1;

			if (PterdactylHitCount >= 1)
			{
				Die();
			}
		}
	}

	/// <summary>
	/// Receives the killing animal's unique number; that animal keeps running, and every other one
	/// stops its logic and sets all animation states to speed 0.
	/// </summary>
	public virtual void MakePause(int AnimalKillNo)
	{
		if (AnimalUniqueNo != AnimalKillNo)
		{
			AnimalPause = true;

			IEnumerator aniStates = UnityRuntimeServices.GetEnumerator(PterdactylAnimation);
			while (aniStates.MoveNext())
			{
				AnimationState aniState = (AnimationState)aniStates.Current;
				aniState.speed = 0;
			}
		}
	}

	public virtual void UnPause()
	{
		// Every animation state is set to speed 1, not restored to any speed it had before the
		// pause.
		IEnumerator aniStates = UnityRuntimeServices.GetEnumerator(PterdactylAnimation);
		while (aniStates.MoveNext())
		{
			AnimationState aniState = (AnimationState)aniStates.Current;
			aniState.speed = 1;
		}

		AnimalPause = false;
	}

	/// <summary>
	/// StartRender brings back only the mesh; the shadows return through Update once the animal is
	/// within 60 units.
	/// </summary>
	public virtual void StopRender()
	{
		PterdactylRenderer.enabled = false;
		PterdactylShadowRealObj.SetActive(false);
		PterdactylShadowObj.SetActive(false);
	}

	public virtual void StartRender()
	{
		PterdactylRenderer.enabled = true;
	}

	public virtual void Restart()
	{
		GameBegin = true;
		Activate();
	}

	/// <summary>
	/// Resets all flight and death state, restarts the fade-in from alpha 0 and clears the ragdoll
	/// before choosing a spawn point.
	/// </summary>
	public virtual void Activate()
	{
		if (AnimalOn)
		{
			HighestVersion = OurSceneController.HighestVersion;
			ShadowsOn = OurSceneController.ShadowsOn;
			Ranger = OurHumanAI.HumanTransform;

			AnimalCodeObj.SetActive(true);

			PterdactylFlap = false;
			PterdactylGlide = false;
			PterdactylAttack = false;
			PterdactylSwoop = false;
			PterdactylFlyLeft = false;
			PterdactylFlyRight = false;
			PterdactylTurnAm = 0;
			PterdactylFlUp = false;
			PterdactylFlyDown = false;
			PterdactylHeightAm = 0;
			PterdactylDying = false;
			PterdactylDead = false;
			PterdactylHitCount = 0;
			GasHealth = 100;
			PterdactylAttackCount = 0;
			FirstTurn = true;

			PterdactylRenderer.material = FadePterdactylMaterial;
			PterdactylFadeDead = 0;
			Color fadeColor = FadePterdactylMaterial.color;
			fadeColor.a = PterdactylFadeDead;

			FadePterdactylMaterial.color = fadeColor;
			PterdactylObj.SetActive(true);
			PterdactylColObj.SetActive(true);
			PterdactylBodyObj.SetActive(true);
			OurRagdollInstantiator.DestroyDie();

			PterdactylRenderer.enabled = true;
			PterdactylShadowObj.SetActive(false);
			PterdactylShadowRealObj.SetActive(false);

			PterdactylSpeed = PterdactylFlySpeed;

			PterdactylAnimation.Play("PteradactylFlap");
			PterdactylFlap = true;

			// The integer Range excludes its maximum, so the pick runs from 0 to SpawnMax minus 1.
			// Up to 16 re-rolls look for a point at least 175 units from the ranger; after that
			// the last pick is kept, even if it is closer.
			Pterdactyl.position = SpawnTransform[UnityEngine.Random.Range(0, SpawnMax)].position;

			InfiniteLoopCount = 0;

			while (Vector3.Distance(Ranger.position, Pterdactyl.position) < 175)
			{
				Pterdactyl.position = SpawnTransform[UnityEngine.Random.Range(0, SpawnMax)].position;
				InfiniteLoopCount++;
				if (InfiniteLoopCount > 15) { break; }
			}

			GameBegin = false;

			Vector3 spawnPosition = Pterdactyl.position;
			spawnPosition.x = spawnPosition.x + UnityEngine.Random.Range(-2f, 2f);
			spawnPosition.z = spawnPosition.z + UnityEngine.Random.Range(-2f, 2f);
			// A jitter of up to 2 units in x and z keeps repeated spawns from stacking, and the
			// height is fixed at 27.
			spawnPosition.y = 27;

			Pterdactyl.position = spawnPosition;
			angles = Pterdactyl.eulerAngles;
			yaw = angles.y;
			pitch = angles.x;
			// A random yaw is added, and pitch and roll start at 0.
			yaw = yaw + UnityEngine.Random.Range(0f, 360f);
			Pterdactyl.rotation = Quaternion.Euler(0, yaw, 0);
		}
		else
		{
			// If the animal is switched off, Activate only hides it.
			PterdactylObj.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
