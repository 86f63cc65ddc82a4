/*
 * Runs a three-stage in-game tutorial, acting only on frames where the main loop's Tutorial flag
 * is set. The stages are: shoot bottles, collect pick-ups, then shoot archery targets or zombies.
 * Start resets the scene and enters the bottle stage. Update checks the three stage flags in order
 * and acts on the first true one; it advances when another component reports all bottles shot, or
 * when SpeechArcheryCheck has counted ten pick-ups. In each stage a guide object walks a NavMesh
 * path from the player towards the current area and hides once the player is close, after which
 * prompts follow weapon state and shot counts.
 */
using UnityEngine;

[System.Serializable]
public class StarBurstController : MonoBehaviour
{
	[Header("StarBurst")]
	public GameObject StarBurstObj;
	public Transform StarBurstTransform;
	/// <summary>
	/// Frames since the guide's route was last restarted. Both Destination methods zero it, and
	/// Update caps it at 220 and restarts the route when it equals exactly 80.
	/// </summary>
	public int StarburstCount;
	public NavMeshAgent StarBurstNavMeshAgent;
	/// <summary>
	/// Last point handed to the agent, written only by the two Destination methods.
	/// </summary>
	Vector3 NavDestination;
	
	[Header("Shootables")]
	public GameObject AllBottlesObj;
	public GameObject AllArcheryObj;
	public GameObject AllBoxesObj;
	public GameObject AllZombieObj;
	/// <summary>
	/// Shared goal for both the bottle and archery stages: the guide is sent here and the player's
	/// distance to it decides whether prompts start.
	/// </summary>
	public Transform TargetsShootTransform;
	public Transform TentPickUpsTransform;
	public Transform HumanTransform;
	/// <summary>
	/// Scratch value reused by every distance test in Update, so it only holds the last distance
	/// measured that frame.
	/// </summary>
	public float RangerDistance;
	
	/// <summary>
	/// Shared index for every while loop in Start and Update; each loop sets it before use, so no
	/// value carries from one loop to the next.
	/// </summary>
	int iLoop;
	
	/// <summary>
	/// Stage flags. Each stage change sets one of these true and the others false, and Update tests
	/// BottlesDid, then PickUpsDid, then ArcheryDid.
	/// </summary>
	public bool PickUpsDid;
	public bool BottlesDid;
	public bool Shot1BottleDid;
	public bool ArcheryDid;
	
	/// <summary>
	/// All ten are hidden in Start; nothing else here shows them.
	/// </summary>
	public GameObject[] ArrowObj = new GameObject[10];
	
	[Header("Pick Ups")]
	public GameObject[] PickUpGasObj = new GameObject[5];
	public GameObject[] PickUpGunClipsObj = new GameObject[4];
	public GameObject[] PickUpMediObj = new GameObject[1];
	public GameObject[] PickUpScrollsObj = new GameObject[4];
	public Transform[] PickUpGasTransform = new Transform[5]; 
	public Transform[] PickUpGunClipsTransform = new Transform[4];
	public Transform[] PickUpMediTransform = new Transform[1];
	public Transform[] PickUpScrollsTransform = new Transform[4];
	public int PickUpCount;
	
	[Header("Bottles")]
	public int[] BottleSmashCount = new int[4];
	public GameObject[] BottleObj = new GameObject[4];
	public GameObject[] BottleSmashObj = new GameObject[4];
	/// <summary>
	/// Twenty-five bodies per bottle, which Start returns to zero velocity, zero local position and
	/// identity rotation.
	/// </summary>
	public Rigidbody[] Bottle1RigidBody = new Rigidbody[25];
	public Rigidbody[] Bottle2RigidBody = new Rigidbody[25];
	public Rigidbody[] Bottle3RigidBody = new Rigidbody[25];
	public Transform[] BottleTransform = new Transform[4];
	public Transform[] BottleSmashTransform = new Transform[4];
	public Transform[] Bottle1Transform = new Transform[25];
	public Transform[] Bottle2Transform = new Transform[25];
	public Transform[] Bottle3Transform = new Transform[25];
	
	[Header("Zombie")]
	public Animation Zombie1Animation;
	public Animation Zombie2Animation;
	public Animation Zombie3Animation;
	/// <summary>
	/// An active object marks a zombie still standing: Update plays the death clip only while it is
	/// active and then deactivates it, so each death animation starts once.
	/// </summary>
	public GameObject Zombie1ColObj;
	public GameObject Zombie2ColObj;
	public GameObject Zombie3ColObj;
	
	[Header("GUI")]
	public GameObject SpeechMovingObj;
	public GameObject SpeechSelectHandGunObj;
	public GameObject SpeechSelectCompoundBowObj;
	public GameObject SpeechShootBottlesObj;
	public GameObject SpeechShootArrowsObj;
	public GameObject SpeechPickUpsObj;
	public GameObject SpeechArcheryObj;
	public GameObject SpeechGasObj;
	public GameObject SpeechGunClipsObj;
	public GameObject SpeechMediKitsObj;
	public GameObject SpeechScrollsObj;
	public GameObject SpeechSensitivityObj;
	public GameObject SpeechDoubleTapObj;
	public GameObject SpeechCompleteObj;
	public GameObject SpeechZombieObj;
	/// <summary>
	/// Each typewriter pairs with the speech object of the same topic above; TypewriterCompleteTap
	/// goes with SpeechCompleteObj. Its Reset is called only when that panel turns from hidden to
	/// shown.
	/// </summary>
	public TypewriterEffect TypewriterMoving;
	public TypewriterEffect TypewriterSelectHandGun;
	public TypewriterEffect TypewriterSelectCompoundBow;
	public TypewriterEffect TypewriterShootBottles;
	public TypewriterEffect TypewriterShootArrows;
	public TypewriterEffect TypewriterPickUps;
	public TypewriterEffect TypewriterArchery;
	public TypewriterEffect TypewriterGas;
	public TypewriterEffect TypewriterGunClips;
	public TypewriterEffect TypewriterMediKits;
	public TypewriterEffect TypewriterScrolls;
	public TypewriterEffect TypewriterSensitivity;
	public TypewriterEffect TypewriterDoubleTap;
	public TypewriterEffect TypewriterCompleteTap;
	public TypewriterEffect TypewriterZombie;
	
	[Header("Sounds")]
	public AudioClip GasCanSfx;
	public AudioClip GunClipSfx;
	public AudioClip MediKitSfx;
	
	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public WeaponStateController OurWeaponStateController;
	public GunAimer OurGunAimer;
	public AIHumanCharacterControllerJS OurAIHumanCharacterControllerJS;
	public WeaponStateController OurTutorialManWeaponState;
	
	/// <summary>
	/// Puts the tutorial back at its first stage: resets flags, counters and bottles, shows bottles
	/// and boxes, hides zombies, targets, pick-ups and arrows, and starts the guide.
	/// </summary>
	public virtual void Start()
	{
		this.OurTutorialManWeaponState.gunOn = true;
		this.PickUpCount = 0;
		this.BottlesDid = true;
		// A leftover true here would make Update jump straight to the pick-up stage on its first
		// frame, since that flag is tested before any stage flag.
		this.OurGunAimer.AllBottlesShot = false;
		this.OurGunAimer.BootleShotCount = 0;
		this.PickUpsDid = false;
		this.ArcheryDid = false;
		this.Shot1BottleDid = false;
		this.AllBottlesObj.SetActive(true);
		this.AllBoxesObj.SetActive(true);
		this.AllZombieObj.SetActive(false);
		this.AllArcheryObj.SetActive(false);
		this.Zombie1ColObj.SetActive(true);
		this.Zombie2ColObj.SetActive(true);
		this.Zombie3ColObj.SetActive(true);
		// Bottle indices run 1 to 3; index 0 of these four-slot arrays is not touched here or in
		// Update.
		this.iLoop = 1;
		while (this.iLoop < 4)
		{
			this.BottleObj[this.iLoop].SetActive(true);
			this.BottleSmashObj[this.iLoop].SetActive(false);
			this.BottleSmashTransform[this.iLoop].position = this.BottleSmashTransform[this.iLoop].position;
			this.BottleSmashCount[this.iLoop] = 0;
			this.iLoop++;
		}
		// Returns every body of all three bottles to rest at its parent's origin, ready to be
		// smashed again.
		this.iLoop = 0;
		while (this.iLoop < 25)
		{
			this.Bottle1RigidBody[this.iLoop].velocity = Vector3.zero;
			this.Bottle2RigidBody[this.iLoop].velocity = Vector3.zero;
			this.Bottle3RigidBody[this.iLoop].velocity = Vector3.zero;
			this.Bottle1Transform[this.iLoop].localPosition = Vector3.zero;
			this.Bottle2Transform[this.iLoop].localPosition = Vector3.zero;
			this.Bottle3Transform[this.iLoop].localPosition = Vector3.zero;
			this.Bottle1Transform[this.iLoop].rotation = Quaternion.identity;
			this.Bottle2Transform[this.iLoop].rotation = Quaternion.identity;
			this.Bottle3Transform[this.iLoop].rotation = Quaternion.identity;
			this.iLoop++;
		}
		// SpeechMoving hides every other panel. The next two lines then restart the typing even if
		// the panel was already showing, which SpeechMoving alone would not do.
		this.SpeechMoving();
		this.SpeechMovingObj.SetActive(true);
		this.TypewriterMoving.Reset();
		// Starts the guide from the player towards the shooting area and zeroes StarburstCount.
		this.DestinationTargetsShoot();
		// Pick-ups stay hidden until the bottle stage ends, when Update shows the same indices.
		this.iLoop = 0;
		while (this.iLoop < 3)
		{
			this.PickUpGasObj[this.iLoop].SetActive(false);
			this.iLoop++;
		}
		this.iLoop = 0;
		while (this.iLoop < 3)
		{
			this.PickUpGunClipsObj[this.iLoop].SetActive(false);
			this.iLoop++;
		}
		this.iLoop = 0;
		while (this.iLoop < 1)
		{
			this.PickUpMediObj[this.iLoop].SetActive(false);
			this.iLoop++;
		}
		this.iLoop = 0;
		while (this.iLoop < 3)
		{
			this.PickUpScrollsObj[this.iLoop].SetActive(false);
			this.iLoop++;
		}
		this.iLoop = 0;
		while (this.iLoop < 10)
		{
			this.ArrowObj[this.iLoop].SetActive(false);
			this.iLoop++;
		}
	}
	
	/// <summary>
	/// Every tutorial frame: times out bottle smash objects, then runs the branch for the current
	/// stage. Most prompt calls repeat each frame, which works because a Speech method restarts
	/// typing only when its panel was hidden.
	/// </summary>
	public virtual void Update()
	{
		// Outside the tutorial nothing here runs, including the UnlimitedClips setting below.
		if (!this.OurDinoMainLoop.Tutorial)
		{
			return;
		}
		this.OurWeaponStateController.UnlimitedClips = true;
		// A visible smash object is counted once per frame and hidden when its count passes 150,
		// that is on the 151st frame it is seen active; the count is zeroed only in Start.
		this.iLoop = 1;
		while (this.iLoop < 4)
		{
			if (this.BottleSmashObj[this.iLoop].activeSelf)
			{
				this.BottleSmashCount[this.iLoop] = this.BottleSmashCount[this.iLoop] + 1;
				if (this.BottleSmashCount[this.iLoop] > 150)
				{
					this.BottleSmashObj[this.iLoop].SetActive(false);
				}
			}
			this.iLoop++;
		}
		// Runs once per completion: clearing AllBottlesShot stops this block repeating, and
		// PickUpsDid true with BottlesDid false routes later frames into the pick-up branch.
		if (this.OurGunAimer.AllBottlesShot)
		{
			this.PickUpsDid = true;
			this.BottlesDid = false;
			this.OurGunAimer.AllBottlesShot = false;
			this.SpeechPickUps();
			this.iLoop = 0;
			while (this.iLoop < 3)
			{
				this.PickUpGasObj[this.iLoop].SetActive(true);
				this.iLoop++;
			}
			this.iLoop = 0;
			while (this.iLoop < 3)
			{
				this.PickUpGunClipsObj[this.iLoop].SetActive(true);
				this.iLoop++;
			}
			this.iLoop = 0;
			while (this.iLoop < 1)
			{
				this.PickUpMediObj[this.iLoop].SetActive(true);
				this.iLoop++;
			}
			this.iLoop = 0;
			while (this.iLoop < 3)
			{
				this.PickUpScrollsObj[this.iLoop].SetActive(true);
				this.iLoop++;
			}
		}
		else
		{
			if (this.BottlesDid)
			{
				// The cap keeps the counter from growing without bound while the guide is hidden.
				if (this.StarburstCount < 220)
				{
					this.StarburstCount = this.StarburstCount + 1;
				}
				if (this.StarBurstObj.activeSelf)
				{
					// Restarts the guide from the player when it is within 1.5 units of its goal
					// or 80 frames after the last restart. Example: a restart sets the count to 0,
					// and 80 frames later it equals 80 and the route starts again. While the guide
					// is hidden the count climbs to 220 and stops, so after it reappears only the
					// distance test can restart it.
					if (this.StarBurstNavMeshAgent.remainingDistance < 1.5f || this.StarburstCount == 80)
					{
						this.DestinationTargetsShoot();
					}
				}
				// The player must get within 5 units of the shooting point before the guide hides
				// and weapon prompts begin.
				this.RangerDistance = Vector3.Distance(this.TargetsShootTransform.position, this.HumanTransform.position);
				if (this.RangerDistance >= 5)
				{
					this.StarBurstObj.SetActive(true);
					this.SpeechMoving();
				}
				else
				{
					this.StarBurstObj.SetActive(false);
					if (this.OurWeaponStateController.gunOn)
					{
						// Prompts follow the other component's bottle count: 0 shows the shoot
						// prompt, 1 the double-tap one and 2 the sensitivity one; any other count
						// leaves the current panel as it is.
						if (this.OurGunAimer.BootleShotCount == 0)
						{
							this.SpeechShootBottles();
						}
						if (this.OurGunAimer.BootleShotCount == 1)
						{
							this.SpeechDoubleTap();
						}
						if (this.OurGunAimer.BootleShotCount == 2)
						{
							this.SpeechSelectSensitivity();
						}
					}
					else
					{
						// Without the gun out, the player is first told to select the handgun.
						this.SpeechSelectHandgun();
					}
				}
			}
			else
			{
				if (this.PickUpsDid)
				{
					if (this.StarburstCount < 220)
					{
						this.StarburstCount = this.StarburstCount + 1;
					}
					if (this.StarBurstObj.activeSelf)
					{
						if (this.StarBurstNavMeshAgent.remainingDistance < 1.5f || this.StarburstCount == 80)
						{
							this.DestinationPickUps();
						}
					}
					// Pick-up stage uses a wider 8-unit radius around the tent point to decide
					// when the guide hides.
					this.RangerDistance = Vector3.Distance(this.TentPickUpsTransform.position, this.HumanTransform.position);
					if (this.RangerDistance >= 8)
					{
						this.StarBurstObj.SetActive(true);
						this.SpeechPickUps();
					}
					else
					{
						this.StarBurstObj.SetActive(false);
					}
					// An item within 1.5 units of the player is hidden, its prompt shown and one
					// pick-up counted. Hiding it first makes the activeSelf test skip it on later
					// frames, so each item counts once.
					this.iLoop = 0;
					while (this.iLoop < 3)
					{
						this.RangerDistance = Vector3.Distance(this.PickUpGasTransform[this.iLoop].position, this.HumanTransform.position);
						if (this.PickUpGasObj[this.iLoop].activeSelf)
						{
							if (this.RangerDistance < 1.5f)
							{
								this.PickUpGasObj[this.iLoop].SetActive(false);
								this.SpeechGas();
								// On the tenth pick-up this switches to the archery stage, and its
								// archery prompt replaces the one just shown.
								this.SpeechArcheryCheck();
								AudioSource.PlayClipAtPoint(this.GasCanSfx, this.PickUpGasTransform[this.iLoop].position, 1f);
							}
						}
						this.iLoop++;
					}
					this.iLoop = 0;
					while (this.iLoop < 3)
					{
						this.RangerDistance = Vector3.Distance(this.PickUpGunClipsTransform[this.iLoop].position, this.HumanTransform.position);
						if (this.PickUpGunClipsObj[this.iLoop].activeSelf)
						{
							if (this.RangerDistance < 1.5f)
							{
								this.PickUpGunClipsObj[this.iLoop].SetActive(false);
								this.SpeechGunClips();
								this.SpeechArcheryCheck();
								AudioSource.PlayClipAtPoint(this.GunClipSfx, this.PickUpGunClipsTransform[this.iLoop].position, 1f);
							}
						}
						this.iLoop++;
					}
					// The single medi kit is tested directly at index 0 instead of in a loop.
					this.RangerDistance = Vector3.Distance(this.PickUpMediTransform[0].position, this.HumanTransform.position);
					if (this.PickUpMediObj[0].activeSelf)
					{
						if (this.RangerDistance < 1.5f)
						{
							this.PickUpMediObj[0].SetActive(false);
							this.SpeechMediKits();
							this.SpeechArcheryCheck();
							AudioSource.PlayClipAtPoint(this.MediKitSfx, this.PickUpMediTransform[0].position, 1f);
						}
					}
					this.iLoop = 0;
					while (this.iLoop < 3)
					{
						this.RangerDistance = Vector3.Distance(this.PickUpScrollsTransform[this.iLoop].position, this.HumanTransform.position);
						if (this.PickUpScrollsObj[this.iLoop].activeSelf)
						{
							if (this.RangerDistance < 1.5f)
							{
								// Scrolls play no sound, unlike the other three kinds.
								this.PickUpScrollsObj[this.iLoop].SetActive(false);
								this.SpeechScrolls();
								this.SpeechArcheryCheck();
							}
						}
						this.iLoop++;
					}
				}
				else
				{
					if (this.ArcheryDid)
					{
						if (this.StarburstCount < 220)
						{
							this.StarburstCount = this.StarburstCount + 1;
						}
						// Same guide timing as the bottle stage, heading back to the shooting
						// point.
						if (this.StarBurstObj.activeSelf)
						{
							if (this.StarBurstNavMeshAgent.remainingDistance < 1.5f || this.StarburstCount == 80)
							{
								this.DestinationTargetsShoot();
							}
						}
						this.RangerDistance = Vector3.Distance(this.TargetsShootTransform.position, this.HumanTransform.position);
						// The stage ends once the other controller reports three or more archery
						// hits and its touch-screen archery object is hidden. Any zombie still
						// standing then plays the death clip, and the complete prompt shows. This
						// is checked every frame, so SpeechComplete keeps being called and its
						// panel stays up.
						if (this.OurAIHumanCharacterControllerJS.TutorialArcheryHits >= 3 && !this.OurAIHumanCharacterControllerJS.TouchScreenArcheryObj.activeSelf)
						{
							if (this.Zombie1ColObj.activeSelf)
							{
								this.Zombie1Animation.CrossFade("Zomb_Die3");
								this.Zombie1ColObj.SetActive(false);
							}
							if (this.Zombie2ColObj.activeSelf)
							{
								this.Zombie2Animation.CrossFade("Zomb_Die3");
								this.Zombie2ColObj.SetActive(false);
							}
							if (this.Zombie3ColObj.activeSelf)
							{
								this.Zombie3Animation.CrossFade("Zomb_Die3");
								this.Zombie3ColObj.SetActive(false);
							}
							this.SpeechComplete();
						}
						else
						{
							// Until then, each zombie dies on its own as the other controller
							// flags it dead.
							if (this.OurAIHumanCharacterControllerJS.Zombie1Dead)
							{
								if (this.Zombie1ColObj.activeSelf)
								{
									this.Zombie1Animation.CrossFade("Zomb_Die3");
									this.Zombie1ColObj.SetActive(false);
								}
							}
							if (this.OurAIHumanCharacterControllerJS.Zombie2Dead)
							{
								if (this.Zombie2ColObj.activeSelf)
								{
									this.Zombie2Animation.CrossFade("Zomb_Die3");
									this.Zombie2ColObj.SetActive(false);
								}
							}
							if (this.OurAIHumanCharacterControllerJS.Zombie3Dead)
							{
								if (this.Zombie3ColObj.activeSelf)
								{
									this.Zombie3Animation.CrossFade("Zomb_Die3");
									this.Zombie3ColObj.SetActive(false);
								}
							}
							// Uses the shooting-point distance measured above, with the same
							// 8-unit radius as the pick-up stage.
							if (this.RangerDistance >= 8)
							{
								this.StarBurstObj.SetActive(true);
								this.SpeechArchery();
							}
							else
							{
								this.StarBurstObj.SetActive(false);
								// With the bow selected, the prompt follows the main loop's
								// ZombieGame flag, the same flag SpeechArcheryCheck used to pick
								// between zombies and archery targets.
								if (this.OurWeaponStateController.CompoundBowOn)
								{
									if (this.OurDinoMainLoop.ZombieGame)
									{
										this.SpeechZombie();
									}
									else
									{
										this.SpeechShootArrows();
									}
								}
								else
								{
									this.SpeechSelectCompoundBow();
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Counts one collected pick-up and, at the tenth, switches to the archery stage: exactly the 3
	/// gas, 3 clip, 1 medi and 3 scroll items the bottle stage shows. It shows zombies or archery
	/// targets by ZombieGame and hides the bottles and boxes. PickUpCount is zeroed only in Start.
	/// </summary>
	public virtual void SpeechArcheryCheck()
	{
		this.PickUpCount++;
		if (this.PickUpCount >= 10)
		{
			this.ArcheryDid = true;
			this.PickUpsDid = false;
			this.BottlesDid = false;
			if (this.OurDinoMainLoop.ZombieGame)
			{
				this.AllZombieObj.SetActive(true);
			}
			else
			{
				this.AllArcheryObj.SetActive(true);
			}
			// Called after the new objects are shown, so the archery prompt replaces whichever
			// pick-up prompt was just displayed.
			this.SpeechArchery();
			this.AllBottlesObj.SetActive(false);
			this.AllBoxesObj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows the moving prompt and hides the other fourteen panels. The typewriter restarts only
	/// when the panel was hidden, so the bottle stage can call this every frame while the player is
	/// far away without restarting the typing.
	/// </summary>
	public virtual void SpeechMoving()
	{
		if (!this.SpeechMovingObj.activeSelf)
		{
			this.SpeechMovingObj.SetActive(true);
			this.TypewriterMoving.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Bottle-stage prompt for a player in range without the gun out; it follows the same
	/// show-once, hide-the-rest pattern as SpeechMoving.
	/// </summary>
	public virtual void SpeechSelectHandgun()
	{
		if (!this.SpeechSelectHandGunObj.activeSelf)
		{
			this.SpeechSelectHandGunObj.SetActive(true);
			this.TypewriterSelectHandGun.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown while the other component's bottle count is 2.
	/// </summary>
	public virtual void SpeechSelectSensitivity()
	{
		if (!this.SpeechSensitivityObj.activeSelf)
		{
			this.SpeechSensitivityObj.SetActive(true);
			this.TypewriterSensitivity.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Archery-stage prompt for a player within 8 units of the shooting point who has not selected
	/// the bow.
	/// </summary>
	public virtual void SpeechSelectCompoundBow()
	{
		if (!this.SpeechSelectCompoundBowObj.activeSelf)
		{
			this.SpeechSelectCompoundBowObj.SetActive(true);
			this.TypewriterSelectCompoundBow.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown while the other component's bottle count is 0.
	/// </summary>
	public virtual void SpeechShootBottles()
	{
		if (!this.SpeechShootBottlesObj.activeSelf)
		{
			this.SpeechShootBottlesObj.SetActive(true);
			this.TypewriterShootBottles.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown while the other component's bottle count is 1.
	/// </summary>
	public virtual void SpeechDoubleTap()
	{
		if (!this.SpeechDoubleTapObj.activeSelf)
		{
			this.SpeechDoubleTapObj.SetActive(true);
			this.TypewriterDoubleTap.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Final prompt, called every frame once the archery stage's end condition holds.
	/// </summary>
	public virtual void SpeechComplete()
	{
		if (!this.SpeechCompleteObj.activeSelf)
		{
			this.SpeechCompleteObj.SetActive(true);
			this.TypewriterCompleteTap.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown when the bow is selected and ZombieGame is off.
	/// </summary>
	public virtual void SpeechShootArrows()
	{
		if (!this.SpeechShootArrowsObj.activeSelf)
		{
			this.SpeechShootArrowsObj.SetActive(true);
			this.TypewriterShootArrows.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Called once when the bottle stage ends and then every frame the player is 8 or more units
	/// from the tent point.
	/// </summary>
	public virtual void SpeechPickUps()
	{
		if (!this.SpeechPickUpsObj.activeSelf)
		{
			this.SpeechPickUpsObj.SetActive(true);
			this.TypewriterPickUps.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown on collecting a gas item; SpeechArcheryCheck may replace it in the same frame.
	/// </summary>
	public virtual void SpeechGas()
	{
		if (!this.SpeechGasObj.activeSelf)
		{
			this.SpeechGasObj.SetActive(true);
			this.TypewriterGas.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown on collecting a gun clip; SpeechArcheryCheck may replace it in the same frame.
	/// </summary>
	public virtual void SpeechGunClips()
	{
		if (!this.SpeechGunClipsObj.activeSelf)
		{
			this.SpeechGunClipsObj.SetActive(true);
			this.TypewriterGunClips.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown on collecting the medi kit; SpeechArcheryCheck may replace it in the same frame.
	/// </summary>
	public virtual void SpeechMediKits()
	{
		if (!this.SpeechMediKitsObj.activeSelf)
		{
			this.SpeechMediKitsObj.SetActive(true);
			this.TypewriterMediKits.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown on collecting a scroll; SpeechArcheryCheck may replace it in the same frame.
	/// </summary>
	public virtual void SpeechScrolls()
	{
		if (!this.SpeechScrollsObj.activeSelf)
		{
			this.SpeechScrollsObj.SetActive(true);
			this.TypewriterScrolls.Reset();
		}
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Called when the archery stage starts and every frame the player is 8 or more units from the
	/// shooting point during it.
	/// </summary>
	public virtual void SpeechArchery()
	{
		if (!this.SpeechArcheryObj.activeSelf)
		{
			this.SpeechArcheryObj.SetActive(true);
			this.TypewriterArchery.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Shown when the bow is selected and ZombieGame is on.
	/// </summary>
	public virtual void SpeechZombie()
	{
		if (!this.SpeechZombieObj.activeSelf)
		{
			this.SpeechZombieObj.SetActive(true);
			this.TypewriterZombie.Reset();
		}
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
	}
	
	/// <summary>
	/// Hides all fifteen panels without touching any typewriter, so the next Speech call finds its
	/// panel hidden and restarts the typing.
	/// </summary>
	public virtual void ResetSpeeches()
	{
		this.SpeechScrollsObj.SetActive(false);
		this.SpeechMovingObj.SetActive(false);
		this.SpeechSelectHandGunObj.SetActive(false);
		this.SpeechSelectCompoundBowObj.SetActive(false);
		this.SpeechShootBottlesObj.SetActive(false);
		this.SpeechShootArrowsObj.SetActive(false);
		this.SpeechPickUpsObj.SetActive(false);
		this.SpeechArcheryObj.SetActive(false);
		this.SpeechGasObj.SetActive(false);
		this.SpeechGunClipsObj.SetActive(false);
		this.SpeechMediKitsObj.SetActive(false);
		this.SpeechSensitivityObj.SetActive(false);
		this.SpeechDoubleTapObj.SetActive(false);
		this.SpeechCompleteObj.SetActive(false);
		this.SpeechZombieObj.SetActive(false);
	}
	
	/// <summary>
	/// Restarts the guide at the player's position and facing, then sends it to the shooting point;
	/// also zeroes StarburstCount for the 80-frame timer.
	/// </summary>
	public virtual void DestinationTargetsShoot()
	{
		this.StarburstCount = 0;
		// The agent is switched off before the transform is moved and on again after, so it starts
		// from the new position and does not keep its old one.
		this.StarBurstNavMeshAgent.enabled = false;
		this.StarBurstTransform.position = this.HumanTransform.position;
		this.StarBurstTransform.rotation = this.HumanTransform.rotation;
		this.NavDestination = this.TargetsShootTransform.position;
		// The object is made active before the agent is enabled and given a destination, since an
		// agent on an inactive object cannot path.
		this.StarBurstObj.SetActive(true);
		this.StarBurstNavMeshAgent.enabled = true;
		this.StarBurstNavMeshAgent.SetDestination(this.NavDestination);
		this.StarBurstNavMeshAgent.Resume();
	}
	
	/// <summary>
	/// Same restart as DestinationTargetsShoot, but aimed at the tent pick-up point; used only by
	/// the pick-up stage.
	/// </summary>
	public virtual void DestinationPickUps()
	{
		this.StarburstCount = 0;
		this.StarBurstNavMeshAgent.enabled = false;
		this.StarBurstTransform.position = this.HumanTransform.position;
		this.StarBurstTransform.rotation = this.HumanTransform.rotation;
		this.NavDestination = this.TentPickUpsTransform.position;
		this.StarBurstObj.SetActive(true);
		this.StarBurstNavMeshAgent.enabled = true;
		this.StarBurstNavMeshAgent.SetDestination(this.NavDestination);
		this.StarBurstNavMeshAgent.Resume();
	}
	
	public virtual void Main() {}
}
