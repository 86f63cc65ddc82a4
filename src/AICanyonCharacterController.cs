/*
 * Drives one animal in a canyon scene on a NavMeshAgent: it spawns, runs to a savannah point, and
 * then moves between idle, walk and flee states using per-frame random rolls. Awake copies spawn
 * and savannah points from the SceneController. Activate resets state and places the animal, and
 * Update advances the state flags each frame while also checking gas and mines. Die, OnFire,
 * MakePause and UnPause are called from other objects. AnimalFadeDead ties these together by
 * fading the material in after spawn and out after death.
 */
using UnityEngine;

[System.Serializable]
public class AICanyonCharacterController : MonoBehaviour
{

	public bool AnimalOn = true;

	public bool AnimalPause;

	public bool GameBegin = true;

	public bool ShadowsOn;
	
	/// <summary>
	/// Indexes MainLoop's unlock array in CanyonOn.
	/// </summary>
	public int AnimalNo;
	
	/// <summary>
	/// Compared with the argument of MakePause, so the matching animal keeps moving while the rest
	/// freeze.
	/// </summary>
	public int AnimalUniqueNo;
	
	public int AnimalWaterNo;

	public int AnimalQuestNo;
	
	public int AnimalTypeNo;
	
	public int SpawnMax;

	/// <summary>
	/// Filled in Awake from the SceneController; the array holds 20 entries, so CanyonSpawnMax must
	/// not exceed 20.
	/// </summary>
	public Transform[] SpawnTransform = new Transform[20];
	
	public int SuvannahMax;
	
	/// <summary>
	/// Filled in Awake like the spawn points; CanyonSvannahMax must not exceed the 20 entries here.
	/// </summary>
	public Transform[] SuvannahTransform = new Transform[20];
	
	public bool SfxCanCallOut;
	
	public bool SfxCanRoar;

	Transform Ranger;

	/// <summary>
	/// Update also reuses this as scratch for the distance to the gas canister and to mines, then
	/// recomputes it against the ranger.
	/// </summary>
	public float RangerDistance;
	
	public float RangerOverallSpeed;
	
	public bool RangerDead;
	
	public bool RangerReady;
	
	public float RangerAttackDistance;
	
	public float RangerAttackDistanceMin = 35;
	
	public float RangerAttackDistanceMax = 50;

	public float AnimalOverallSpeed;

	public int AnimalEndurance = 500;

	public int AnimalRecovery = 500;

	public GameObject AnimalCodeObj;

	public GameObject AnimalObj;

	public GameObject AnimalBodyObj;

	public Transform AnimalTransform;

	public int TooFarCount;
	
	public float AnimalTooFarDistance = 200;
		
	public float AnimalSpawnDistance = 75;
	
	public float AnimalInRangeDistance = 70;
	
	public float AnimalWalkSpeed = 1;
	
	public float AnimalRunSpeed = 5.2f;

	public float AnimalMoveSpeed;
	
	public float AnimalAttackDistance = 6;
	
	public float AnimaRecordSpeed;
	
	public float AnimaRecordAccel;
	
	public int AnimalRunAwayTime;
	
	public float AnimalNavNearDistance;
	
	/// <summary>
	/// Alpha of the fade material. Activate sets it to 0, and Update raises it by 0.05 per frame to
	/// 1 before any behaviour starts. After death Update lowers it by 0.01 per frame, so the
	/// fade-out takes about 100 frames.
	/// </summary>
	public float AnimalFadeDead;
	
	/// <summary>
	/// True during the first run from the spawn point to a savannah point; while it is set, the
	/// ranger-proximity check that calls MakeRun is skipped.
	/// </summary>
	public bool AnimaCanyonRun;
	
	public bool AnimalIdle;
	
	public bool AnimalRun;
	
	public bool AnimalWalk;
	
	public bool AnimalStandIdle;

	public bool AnimalChaseRanger;
		
	public bool AnimalRunAwayRanger;
	
	public float AnimalAttackMidSlow = 0.5f;
	
	public float AnimalAttackEndStop = 2.5f;		
		
	public float AnimalKillDistance = 1.5f;
		
	public bool AnimalCanKill = true;
	
	public bool AnimalDying;
	
	public bool AnimalDead;
	
	public bool AnimalScaredOfRanger;
	
	public bool AnimalScaredOfRangerJeep;
	
	public bool AnimalCanRunDie;
	
	public int AnimalChaseTime;
	
	public int AnimalChaseTimeMax;
	
	public int AnimalCalmDownTime;
	
	public int AnimalCalmDownTimeMax;
	
	public int AnimalAttackCount;

	public Transform AnimalAttackTransform;
				
	public Animation AnimalAnimation;

	public Material AnimalMaterial;

	public Material AnimalFadeMaterial;

	public Renderer AnimalRenderer;

	public GameObject AnimalShadowObj;

	public GameObject AnimalShadowRealObj;

	public RaycastHit WaterRayHitSomething;
	
	public RaycastHit OurRayHit;

	public Collider AnimalCollider;

	public Transform AnimalColTrans;

	public GameObject AnimalColObj;
	
	public Rigidbody AnimalRigidbody;

	public GameObject AnimalWaterSplashStanding;

	public Transform AnimalSplashStandTransform;

	public float AnimalSpawnHeight;

	public float XpAddValue;

	public int AnimalAttackDamage;

	public int AnimalHitCount;
	
	/// <summary>
	/// With the default of 3, the third body hit in OnFire kills the animal.
	/// </summary>
	public int AnimalHitCountDie = 3;
	
	public int WaterCheckCount;
	
	/// <summary>
	/// A shot landing within this many units of the animal, without hitting it, makes an idle or
	/// walking animal flee.
	/// </summary>
	public float NearMissDistance = 25;
	
	public GameObject HitParticles;

	Vector3 angles;

	float yaw;

	float pitch;

	float z;

	/// <summary>
	/// Current agent target; DistRemanining in Update is the straight-line distance to it, not the
	/// path length.
	/// </summary>
	Vector3 NavDestination;

	bool HighestVersion;

	int IdleCount;
	
	int IdleCountMax;
	
	int rndIntNo;
	
	int iLoop;

	public float RunSpeedNew;
	
	/// <summary>
	/// Reciprocal of the agent speed, so velocity times SpeedCalc gives the fraction of full speed
	/// used as animation speed.
	/// </summary>
	public float SpeedCalc;

	public GameObject MineExposion;

	/// <summary>
	/// Indexed by mine number; set by TurnMineOn and TurnMineOff, and cleared when a mine blows.
	/// </summary>
	public bool[] ProxMineActive = new bool[4];
	
	public Transform[] ProxMineTrams = new Transform[4];

	// Gas globals.

	public bool GasCanisterOn;

	public Transform GasCanister;

	/// <summary>
	/// Reset to 100 by Activate and drained in Update while the animal is within 5 units of the
	/// active canister.
	/// </summary>
	public float GasHealth;

	public AudioSource AnimalSound;

	public AudioSource AnimalGallopSound;

	public MainLoop OurDinoMainLoop;

	public Quest OurQuest;
	
	public SceneController OurSceneController;

	public AIHumanCharacterControllerJS OurAIHumanCharacterController;

	public CharacterController OurHumanCharacterController;
	
	public GunAimer OurGunAimer;
	
	public NavMeshAgent AnimalNavMeshAgent;

	public GameObject AnimalsObj;

	public float DistRemanining;

	/// <summary>
	/// Acts only if MainLoop marks this animal's AnimalNo as unlocked; it then enables the code
	/// object and calls Activate, which places and starts the animal.
	/// </summary>
	public void CanyonOn(int AnimalOnNo) 
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalNo])
		{
			AnimalOn = true;

			AnimalCodeObj.SetActive(true);

			Activate ();

			
		}
	}

	public void AnimalsOff() 
	{
		AnimalOn = false;

		AnimalObj.SetActive(false);
	}

	public void TurnGasOn() 
	{
		GasCanisterOn = true;
	}	
		
	public void TurnGasOff() 
	{
		GasCanisterOn = false;
	}

		
	public void TurnMineOn(int MineNo) 
	{
		ProxMineActive[MineNo] = true;
		
	}
	
	public void TurnMineOff(int MineNo) 
	{
		ProxMineActive[MineNo] = false;
		
	}

	
	public void Awake ()
	{
		// Caches scene references once; Activate reads the ranger and quality flags again on every
		// spawn.
		HighestVersion = OurSceneController.HighestVersion;
		Ranger = OurSceneController.RangerTransform;
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax;

		SpawnMax = OurSceneController.CanyonSpawnMax;

		// Coordinates.
		
		for(iLoop = 0; iLoop < SpawnMax; iLoop++)
			
		{
			SpawnTransform[iLoop] = OurSceneController.CanyonSpawnTransform[iLoop];
		}

		SuvannahMax = OurSceneController.CanyonSvannahMax;
		
		// Coordinates.
		
		for(iLoop = 0; iLoop < SuvannahMax; iLoop++)
			
		{
			SuvannahTransform[iLoop] = OurSceneController.CanyonSvannahTransform[iLoop];
		}

	}


	/// <summary>
	/// Does nothing while the animal is off, paused or has an inactive object.
	/// </summary>
	public void Update ()

	{

		if (!AnimalOn)
		{
			return;
		}

		if (AnimalPause)
		{
			return;
		}
		
		if (AnimalObj.activeSelf == false)
		{
			return;
		}

		/////////////
		
		RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);

		DistRemanining = Vector3.Distance(AnimalTransform.position, NavDestination);

		// State changes run only for a living animal whose fade-in is complete; a freshly
		// activated animal follows its agent path, but no state changes until AnimalFadeDead
		// reaches 1.
		if (!AnimalDead && !AnimalDying && AnimalFadeDead >= 1)
		{
			if (GasCanisterOn == true)
			{
				RangerDistance = Vector3.Distance(AnimalTransform.position, GasCanister.position);
				
				if (RangerDistance < 5)
				{
					// At 2.5 per frame from the starting 100, about 40 frames inside the 5-unit
					// radius kill the animal; an idle animal in the cloud starts to flee.
					GasHealth = GasHealth - 2.5f;
					
					if (AnimalIdle == true)
					{
						MakeRun ();
					}
				}
				
				if (GasHealth <= 0)
				{
					Die ();
					return;
				}
				
			}

			/////////////
			
			for(iLoop = 1; iLoop < 4; iLoop++)
				
			{

				// Checks mine slots 1 to 3; a mine within 6 units explodes.
				if (ProxMineActive[iLoop] == true)
				{
					RangerDistance = Vector3.Distance(AnimalTransform.position, ProxMineTrams[iLoop].position);
					
					if (RangerDistance < 6)
					{
						Instantiate(MineExposion, ProxMineTrams[iLoop].position, ProxMineTrams[iLoop].rotation);

						// Every animal under AnimalsObj and the human controller are told to drop
						// this mine; then the animal dies and the rest of Update is skipped.
						AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);

						ProxMineActive[iLoop] = false;
						
						OurAIHumanCharacterController.TurnMineOff(iLoop);

						Die ();
						
						return;
						
					}
				}
			}
			

			/////////////
			
			RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
			
			// Agent velocity drives animation playback below. For example, velocity 2 with agent
			// speed 4 gives SpeedCalc 0.25 and a Run normalizedSpeed of 0.5, clamped to at most 1.
			AnimalOverallSpeed = AnimalNavMeshAgent.velocity.magnitude;
			
			if(AnimaCanyonRun)
			{
				RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
				
				if (RunSpeedNew > 1)
				{
					RunSpeedNew = 1;
				}
				
				AnimalAnimation["Run"].normalizedSpeed = RunSpeedNew;
				
				/////////////
				
				rndIntNo = Random.Range(0, 2000);
				
				// Random.Range with ints excludes the upper bound, so each frame has a 1 in 2000
				// chance of a call-out.
				if (rndIntNo == 200)
				{
					AnimalSound.Play();
				}
				
				/////////////
				
				rndIntNo = Random.Range(0, 900);
				
				// About 1 in 900 frames the run speed is re-rolled between AnimalRunSpeed-2 and
				// AnimalRunSpeed (3.2 to 5.2 by default), and SpeedCalc is kept in step.
				if (rndIntNo == 200)
				{
					AnimalMoveSpeed = Random.Range (AnimalRunSpeed-2, AnimalRunSpeed);
					
					AnimalNavMeshAgent.speed = AnimalMoveSpeed;
					
					SpeedCalc = 1 / AnimalMoveSpeed;
				}
				
				// The canyon run ends on arrival within 2 units or on a stale path; the next check
				// also ends it within 50 units once the agent has come to a standstill.
				if ((DistRemanining < 2) || (AnimalNavMeshAgent.isPathStale))
				{
					AnimalIdle = true;
					
					AnimaCanyonRun = false;
					
					AnimalAnimation.CrossFade("Idle");

					AnimalGallopSound.Stop();
					
					AnimalNavMeshAgent.Stop (true);
				}
				
				if (DistRemanining < 50)
				{
					if (AnimalOverallSpeed == 0)
					{
						AnimalIdle = true;
						
						AnimaCanyonRun = false;
						
						AnimalAnimation.CrossFade("Idle");

						AnimalGallopSound.Stop();
						
						AnimalNavMeshAgent.Stop (true);
					}
				}
				
			}
			
			else
			{
				
				// Outside the canyon run, an idle or walking animal flees once the ranger is
				// within 20 units.
				if ((AnimalIdle == true) || (AnimalWalk == true))
				{
					if (RangerDistance < 20)
					{
						MakeRun ();
					}
				}
			}

			/////////////
			
			if(AnimalIdle)
			{
				rndIntNo = Random.Range(0, 1500);
				
				// Roughly 1 in 1500 frames, an idle animal wanders to another savannah point.
				if (rndIntNo == 700)
				{
					WalkOff ();
				}
			}
			
			/////////////
			
			if(AnimalWalk)
			{
				
				RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
				
				if (RunSpeedNew > 1)
				{
					RunSpeedNew = 1;
				}
				
				AnimalAnimation["Walk"].normalizedSpeed = RunSpeedNew;
				
				rndIntNo = Random.Range(0, 800);
				
				// Walking ends either on a 1 in 800 roll or on coming within 1.5 units of the
				// target.
				if ((rndIntNo == 200) || (DistRemanining < 1.5f))
				{
					AnimalWalk = false;
					
					AnimalIdle = true;
					
					AnimalAnimation.CrossFade("Idle");

					AnimalNavMeshAgent.Stop (false);
				}
				

				
				
			}

			/////////////
			
			if(AnimalRun)
			{
				
				RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
				
				if (RunSpeedNew > 1)
				{
					RunSpeedNew = 1;
				}
				
				AnimalAnimation["Run"].normalizedSpeed = RunSpeedNew;

				// A fleeing animal that reaches its target while the ranger is still within 20
				// units picks another target and keeps running.
				if (RangerDistance < 20)
				{
					if (DistRemanining <= 2)
					{
						NewDest();
					}
				}
				
				/////////////
				
				if (RangerDistance > 50)
				{
					// Beyond 50 units from the ranger, the animal calms down and stands idle.
					AnimalRun = false;
					
					AnimalIdle = true;			
					
					AnimalAnimation.CrossFade("Idle");

					AnimalNavMeshAgent.Stop (false);

					AnimalGallopSound.Stop();

				}
				
			}

		}

		/////////////
		
		if (!AnimalDead && (AnimalDying == true) && (!AnimalAnimation.IsPlaying("Die")))
		{

			// Once the Die animation started by Die has finished, the death is finalised: stats go
			// to MainLoop, shadows are hidden and the renderer switches to the fade material at
			// full alpha.
			OurDinoMainLoop.SendMessage("StatsSetUp", AnimalTypeNo);
			
			AnimalDead = true;
			
			AnimalDying = false;
			
			AnimalShadowObj.SetActive(false);
			
			AnimalShadowRealObj.SetActive(false);
			
			AnimalRenderer.material = AnimalFadeMaterial;
			
			AnimalFadeDead = 1;

			var SingleColorAlphaColor = AnimalFadeMaterial.color;
			
			SingleColorAlphaColor.a = AnimalFadeDead;
			
			AnimalFadeMaterial.color = SingleColorAlphaColor;
		}
		
		// The fade-out advances only while the renderer is enabled, and the alpha stops decreasing
		// at or just below zero.
		if (AnimalDead && AnimalRenderer.enabled == true)
		{
			
			if (!(AnimalFadeDead <= 0))
			{
				AnimalFadeDead = AnimalFadeDead - 0.01f;
			}
			
			var SingleColorAlphaColor = AnimalFadeMaterial.color;
			
			SingleColorAlphaColor.a = AnimalFadeDead;
			
			AnimalFadeMaterial.color = SingleColorAlphaColor;
		}
		
		// Fade-in after Activate; once the alpha reaches 1 the opaque material is restored, and
		// the state block above starts running on the next frame.
		if (!AnimalDead && !AnimalDying && AnimalFadeDead < 1)
		{
			if (AnimalFadeDead < 1)
			{
				AnimalFadeDead = AnimalFadeDead + 0.05f;
			}
			
			var SingleColorAlphaColor = AnimalFadeMaterial.color;
			
			SingleColorAlphaColor.a = AnimalFadeDead;
			
			AnimalFadeMaterial.color = SingleColorAlphaColor;
			
			if (AnimalFadeMaterial.color.a >= 1)
			{
				AnimalRenderer.material = AnimalMaterial;
			}
		}

		
	}

	/// <summary>
	/// Starts a death: rewards the kill through the human controller, the quest and MainLoop XP,
	/// plays the Die animation and stops the agent. Update completes the death once the animation
	/// ends, with AnimalDying as the hand-off flag.
	/// </summary>
	public void Die()

	{		

		OurAIHumanCharacterController.BoneStartTransform.position = AnimalTransform.position;

		OurAIHumanCharacterController.BoneReward();
		
		/////////////
		
		OurQuest.AnimalKilledNo = AnimalQuestNo;
		
		OurQuest.QuestCheck ();
		
		AnimalAnimation.CrossFade("Die");
		
		AnimalIdle = false;
		
		AnimalWalk = false;
		
		AnimalRun = false;
				
		AnimalDying = true;

		AnimalGallopSound.Stop();
		
		AnimalSound.Play();

		
		if (AnimalNavMeshAgent.enabled == true)
		{
			AnimalNavMeshAgent.Stop (true);
			AnimalNavMeshAgent.enabled = false;
		}
		
		// Lets the Die animation advance even when the animal is not visible, so the IsPlaying
		// check in Update sees it finish.
		AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		
		OurDinoMainLoop.AwardCalc = XpAddValue;
		
		OurDinoMainLoop.ShotSomething ();
	}

	/// <summary>
	/// Called for each shot with its impact point; ignored when the animal is off, already dying or
	/// dead, or when MainLoop reports the bullet already hit something.
	/// </summary>
	public void OnFire (Vector3 HitPoint)
	{

		if (!AnimalOn)
		{
			return;
		}
		
		if (!AnimalDead && !AnimalDying && !OurDinoMainLoop.BulletHitSomething)
		{
			
			// A hit counts only when the gun aimer's ray struck this animal's own rigidbody; the
			// hit effect is parented to the collider transform so it moves with the body.
			if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
			{

				GameObject Effect = (GameObject) Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);

				Effect.transform.parent = AnimalColTrans.transform;

				AnimalHitCount++;
				
				if (AnimalHitCount >= AnimalHitCountDie)
				{
					Die ();
					
				}
			}
			
			else if (Vector3.Distance(AnimalTransform.position, HitPoint) < NearMissDistance)
			{
				if (!AnimaCanyonRun)
				{
					if ((AnimalIdle == true) || (AnimalWalk == true))
					{
						MakeRun ();
					}
				}
			}
		}
		
	}

	/// <summary>
	/// Puts the animal into idle with an agent speed between walk and run speed and a calm-down
	/// limit from 25 to AnimalRecovery-1 (499 by default).
	/// </summary>
	public void MakeIdle()
	
	{

		AnimalIdle = true;
		
		AnimalStandIdle = true;
		
		AnimalNavMeshAgent.enabled = true;
		
		// Set walk behaviour.
		
		AnimalNavMeshAgent.speed = Random.Range(AnimalWalkSpeed, AnimalRunSpeed);
		
		AnimalChaseRanger = false;
		
		AnimalRunAwayRanger = false;
		
		AnimalCalmDownTime = 0;
		
		AnimalCalmDownTimeMax = Random.Range(25, AnimalRecovery);
	}

	
	/// <summary>
	/// Every animal whose AnimalUniqueNo differs from the argument freezes its animations and
	/// agent, recording agent speed and acceleration for UnPause.
	/// </summary>
	public void MakePause(int AnimalKillNo) 
	{
		if (!AnimalOn)
		{
			return;
		}

		if (AnimalUniqueNo != AnimalKillNo)
		{
			AnimalPause = true;
			
			AnimaRecordSpeed = AnimalNavMeshAgent.speed;

			AnimaRecordAccel = AnimalNavMeshAgent.acceleration;

			foreach (AnimationState state in AnimalAnimation)
				
			{
				state.speed = 0f;
			}

			if (AnimalNavMeshAgent.enabled == true)
			{
				if (AnimalNavMeshAgent.hasPath == true)
				{
					AnimalNavMeshAgent.Stop (true);
					
				}
			}



		}
	}
	
	/// <summary>
	/// Restores animation speed 1 and the agent values recorded by the last MakePause; those fields
	/// start at zero, so MakePause should run first.
	/// </summary>
	public void UnPause() 
	{

		if (!AnimalOn)
		{
			return;
		}


		foreach (AnimationState state in AnimalAnimation)
			
		{
			
			state.speed = 1f;
			
		}

		if (AnimalNavMeshAgent.enabled == true)
		{
			if (AnimalNavMeshAgent.hasPath == true)
			{
				AnimalNavMeshAgent.Resume();
				
			}
		}			

		AnimalNavMeshAgent.speed = AnimaRecordSpeed;
		
		AnimalNavMeshAgent.acceleration = AnimaRecordAccel;

		AnimalPause = false;
		
	}
	
	
	/// <summary>
	/// Switches to fleeing: picks a run speed between AnimalRunSpeed-2 and AnimalRunSpeed, starts
	/// the run animation and sounds, and sends the agent to a new savannah point through NewDest.
	/// </summary>
	public void MakeRun()
	
	{

		AnimalIdle = false;
		
		AnimalWalk = false;
		
		AnimalRun = true;
		
		AnimalNavMeshAgent.enabled = true;
		
		AnimalMoveSpeed = Random.Range(AnimalRunSpeed-2, AnimalRunSpeed);
		
		AnimalNavMeshAgent.speed = AnimalMoveSpeed;
		
		SpeedCalc = 1 / AnimalMoveSpeed;
		
		AnimalNavMeshAgent.updateRotation = true;
		
		AnimalNavMeshAgent.updatePosition = true;
		
		AnimalAnimation.CrossFade("Run");

		AnimalGallopSound.Play();
		
		AnimalSound.Play();
		
		NewDest();
		
		RangerAttackDistance = Random.Range (RangerAttackDistanceMin, RangerAttackDistanceMax);
	}

	/// <summary>
	/// Hides the animal and marks the game as starting again; Activate must be called to bring it
	/// back.
	/// </summary>
	public void Restart() 
	{
		GameBegin = true;

		AnimalObj.SetActive(false);
	}	
	
	/// <summary>
	/// Respawns the animal when AnimalOn is set: resets the state flags, hit count and gas health,
	/// starts the fade-in from alpha 0, places the animal through NewSpawn and starts the canyon
	/// run.
	/// </summary>
	public void Activate() 
	{

		if (AnimalOn)
		{
			AnimalCodeObj.SetActive(true);
			
			HighestVersion = OurSceneController.HighestVersion;
			
			ShadowsOn = OurSceneController.ShadowsOn;
			
			Ranger = OurSceneController.RangerTransform;

			AnimalObj.SetActive(true);
			
			TooFarCount = 0;
			
			AnimalIdle = false;
			
			AnimalWalk = false;
			
			AnimalRun = false;
			
			AnimalDying = false;
			
			AnimalDead = false;
			
			AnimaCanyonRun = true;
			
			AnimalHitCount = 0;
			GasHealth = 100;
			
			AnimalRenderer.material = AnimalFadeMaterial;
			
			AnimalFadeDead = 0;
			
			var SingleColorAlphaColor = AnimalFadeMaterial.color;

			SingleColorAlphaColor.a = AnimalFadeDead;

			AnimalFadeMaterial.color = SingleColorAlphaColor;
			
			AnimalShadowObj.SetActive(false);
			
			AnimalShadowRealObj.SetActive(false);

			AnimalRigidbody.WakeUp();
			
			RangerAttackDistance = Random.Range (RangerAttackDistanceMin, RangerAttackDistanceMax);
			
			AnimalRenderer.enabled = true;
			
			// The agent is off while NewSpawn moves the transform, and NewSpawn enables it only
			// after the new position is set.
			AnimalNavMeshAgent.enabled = false;
			
			NewSpawn();

			// Randomised anim to prevent looking like a doofus.
			
			AnimalAnimation["Run"].normalizedTime = Random.Range(0.05f, 0.95f);
			
			AnimalAnimation.CrossFade("Run");

			AnimalGallopSound.Play();

			GameBegin = false;

			// Jitters the spawn position by up to 0.1 on x and z, then turns the body to a random
			// yaw, so animals from the same spawn point do not overlap exactly.
			var AnimalPosition = AnimalTransform.position;
			AnimalPosition.x = AnimalTransform.position.x + Random.Range (-0.1f, 0.1f);
			AnimalTransform.position = AnimalPosition;
			AnimalPosition = AnimalTransform.position;
			AnimalPosition.z = AnimalTransform.position.z + Random.Range (-0.1f, 0.1f);
			AnimalTransform.position = AnimalPosition;
			
			// Randomised direction.

			angles = AnimalTransform.eulerAngles;

			yaw = angles.y;

			pitch = angles.x;
			
			yaw += Random.Range(0f, 360f);
			
			AnimalTransform.rotation = Quaternion.Euler(pitch,yaw,0);


			AnimalWaterSplashStanding.SetActive(false);

			HighestVersion = OurSceneController.HighestVersion;
			
			AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
			
			AnimalNavMeshAgent.Resume();
		}

		else
		{
			AnimalObj.SetActive(false);

		}
	}
	
	/// <summary>
	/// Places the animal at a random spawn point lowered by AnimalSpawnHeight, then sends the agent
	/// to a savannah point with acceleration 2; SpawnMax must be at least 1.
	/// </summary>
	public void NewSpawn()
		
	{

		AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
		
		var AnimalPosition = AnimalTransform.position;
		AnimalPosition.y = AnimalTransform.position.y - AnimalSpawnHeight;
		AnimalTransform.position = AnimalPosition;
		
		NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax-1)].position;
		
		AnimalMoveSpeed = Random.Range(AnimalRunSpeed-2, AnimalRunSpeed);
		
		AnimalNavMeshAgent.speed = AnimalMoveSpeed;
		
		AnimalNavMeshAgent.acceleration = 2;
		
		SpeedCalc = 1 / AnimalMoveSpeed;
		
		AnimalNavMeshAgent.enabled = true;

		AnimalNavMeshAgent.SetDestination(NavDestination);


	}
	
	/// <summary>
	/// Chooses a new savannah target, redrawing until it lies at least 5 units away, then re-rolls
	/// the run speed and sets the destination.
	/// </summary>
	public void NewDest()
	{

		NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax-1)].position;
		
		// Note! If too close, can start to act oddly!
		
		while (Vector3.Distance(NavDestination, AnimalTransform.position) < 5)
		{
			NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax-1)].position;
			
		}
		
		AnimalMoveSpeed = Random.Range(AnimalRunSpeed-2, AnimalRunSpeed);
		
		AnimalNavMeshAgent.speed = AnimalMoveSpeed;
		
		SpeedCalc = 1 / AnimalMoveSpeed;
		
		AnimalNavMeshAgent.enabled = true;
		
		AnimalNavMeshAgent.SetDestination(NavDestination);
	}
	
	/// <summary>
	/// Starts a walk at AnimalWalkSpeed to a savannah point at least 10 units away. With the
	/// default speed of 1, SpeedCalc is also 1, so walk animation speed equals agent velocity up to
	/// the clamp.
	/// </summary>
	public void WalkOff()
	
	{

		AnimalStandIdle = false;
		
		IdleCount = 0;
		
		IdleCountMax = Random.Range(90, 600);
		
		AnimalWalk = true;

		AnimalIdle = false;

		AnimalAnimation.CrossFade("Walk");

		AnimalNavNearDistance = Random.Range(0f, 10f);
		
		NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax)].position;
		
		while (Vector3.Distance(NavDestination, AnimalTransform.position) < 10)
		{
			
			NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax)].position;
			
		}
		
		AnimalNavMeshAgent.speed = AnimalWalkSpeed;
		
		SpeedCalc = 1 / AnimalWalkSpeed;
		
		AnimalNavMeshAgent.enabled = true;
		
		AnimalNavMeshAgent.SetDestination(NavDestination);

		AnimalNavMeshAgent.Resume();

	}
	
	/// <summary>
	/// Hides the mesh and both shadow objects; StartRender re-enables only the mesh, and a hidden
	/// dead animal pauses its fade-out.
	/// </summary>
	public void StopRender()
		
	{

		AnimalRenderer.enabled = false;
		
		AnimalShadowRealObj.SetActive(false);
		
		AnimalShadowObj.SetActive(false);
	}

	public void StartRender()
		
	{

		AnimalRenderer.enabled = true;
	}
	
	public void Main ()
	{
	}

}
