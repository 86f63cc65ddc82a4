/*
 * Runs one character slot that is either a living human or a zombie, and turns the human into a
 * zombie when it is infected. Each frame Update hides or shows the character by its distance from
 * the ranger, swaps mesh LODs, and drives the idle, roaming, being-chased, bitten, jeep-riding and
 * dying states. When the human is not alive, Update hands over to ZombieUpdate. Awake must run
 * before Start, and Start before Activate, which randomly picks human or zombie and spawns it.
 * Other controllers coordinate through the SceneCharacters arrays indexed by HumanAliveNo and
 * ZombieAliveNo: alive, grounded, grabbing, pursued target and bitten.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class AIZombieController : MonoBehaviour
{
	[HideInInspector]
	public bool Safari;
	[HideInInspector]
	public bool Dinosaur;
	[HideInInspector]
	public bool IceAge;
	[HideInInspector]
	public bool OldSafari;
	[HideInInspector]
	public bool AssassinGame;
	[HideInInspector]
	public bool IceAgeGame;
	[HideInInspector]
	public bool Safari2Game;
	[HideInInspector]
	public bool Dino2Game;
	[HideInInspector]
	public bool TrophyHuntGame;
	[HideInInspector]
	public bool DinoSafariGame;
	[HideInInspector]
	public bool Safari4x4Game;
	/// <summary>
	/// Tuning values copied in Start from SceneController and SceneCharacters; the Min/Max pairs
	/// are later fed to Random.Range.
	/// </summary>
	int SpawnMin;
	int SpawnMax;
	float RangerFollowDistanceMin;
	float RangerFollowDistanceMax;
	float HumanInAreaDistanceMin;
	float HumanInAreaDistanceMax;
	float HumanWalkSpeed;
	float HumanRunSpeed;
	float ZombieInAreaDistanceMin;
	float ZombieInAreaDistanceMax;
	float ZombieWalkSpeed;
	float ZombieRunSpeed;
	/// <summary>
	/// Activate sets exactly one of these two true. Update runs the human branch while HumanAlive
	/// is set and otherwise calls ZombieUpdate.
	/// </summary>
	public bool HumanAlive;
	public bool ZombieAlive;
	/// <summary>
	/// This slot's indexes into the SceneCharacters per-human and per-zombie arrays. Other
	/// controllers read and write the entries at these indexes.
	/// </summary>
	public int HumanAliveNo;
	public int ZombieAliveNo;
    public GameObject CodeObj;
    public bool GameBegin = true;
    public bool AllOn = true;
    /// <summary>
    /// While set, Update returns at once. MakePause sets it and UnPause clears it.
    /// </summary>
    public bool AllPause;
    /// <summary>
    /// Set in Start to the camera's maximum far clip plus 10. Beyond this distance from the ranger
    /// the character is hidden and its logic is skipped.
    /// </summary>
    public float InViewRangeDistance;
    [Header("Ranger")]
    private GameObject RangerObj;
    private Transform HumanSub;
    public Transform RangerTransform;
    public float RangerDistance;
    /// <summary>
    /// Picked again in Activate and HumanMakeFollow from RangerFollowDistanceMin..Max. A human
    /// follows the ranger inside this radius, and an idle zombie heads for the ranger inside it.
    /// </summary>
    public float RangerFollowDistance;
    public float RangerOverallSpeed;
    public float RangerInAreaDistance;
    public bool RangerInJeep;
    public bool RangerDead;
    public bool RangerReady;

    /// <summary>
    /// Round-robin scan state: CheckHumansAround walks HumanCheckNo over the scene's humans, and
    /// CheckZombiesAround walks ZombieAliveCheckNo over its zombies. Each advances one entry every
    /// 5 frames.
    /// </summary>
    public float HumanCheckDistance;
    public int HumanCheckNo;
    public int HumanCountNo;
	public float HumanInAreaDistance;
    public float ZombieCheckDistance;
    public int ZombieAliveCheckNo;
    public int ZombieAliveCountCheckNo;
	public float ZombieInAreaDistance;
	[Header("Human")]
	public GameObject HumanObj;
	public GameObject HumanRenderObj;
	public Transform HumanTransform;
	public GameObject HumanParentObj;
	public Animation HumanAnimation;
	public Renderer HumanRenderer;
	public SkinnedMeshRenderer HumanMesh;
	public Mesh HumanHighMesh;
	public Mesh HumanMedMesh;
	public Mesh HumanLowMesh;
	/// <summary>
	/// 0 = high, 1 = medium, 2 = low mesh currently assigned. The mesh is swapped only when this
	/// value changes. ZombieUpdate uses the same field to track the zombie renderer's mesh.
	/// </summary>
	public int HumanMeshLodNo;
	public Material HumanMaterial;
	public Material HumanFadeMaterial;
	/// <summary>
	/// Fade-in alpha, from 0 up to 1. The human reacts to gas, mines, zombies and the ranger only
	/// once this has reached 1.
	/// </summary>
	public float HumanFadeDead;
    public GameObject HumanShadowObj; 
    public GameObject HumanShadowDeadObj; 
	public GameObject HumanShadowRealObj;
	public Transform HumanColTrans;
	public GameObject HumanColObj;
	public Transform HumanHeadTrans;
	public Rigidbody HumanRigidbody;
    public bool HumanKilled;
    public bool HumanDying;
    public bool HumanDead;
    /// <summary>
    /// Hit accumulator: a bow hit adds 0.75 and a gun hit adds 1. The human dies once the total
    /// reaches HumanHitCountDie, so with the default of 1 a single gun hit or two arrows (1.5) are
    /// enough.
    /// </summary>
    public float HumanHitCount;
    public int HumanHitCountDie = 1;
    /// <summary>
    /// Rising timer after an infected death. SecsCount counts every frame; once it passes 30,
    /// MinCount also counts every frame. The zombie rises when MinCount equals DieCountMax
    /// (60..599). For example, with DieCountMax 100, MinCount first becomes 1 on frame 31 and
    /// reaches 100 on frame 130.
    /// </summary>
    public int HumanDieSecsCount;
    public int HumanDieMinCount;
    public int HumanDieCountMax;   
	public bool HumanStandIdle;
    public bool HumanIdle;
    public bool HumanWalk;
    public bool HumanRunAway;
    /// <summary>
    /// Frames spent running away; above 450 the human goes back to idle.
    /// </summary>
    public int HumanRunAwayTime;
    public float HumanInRangeDistance = 75;
    public float HumanOverallSpeed = 1;
    public int HumanEndurance = 500;
    public int HumanRecovery = 500;
    /// <summary>
    /// Random.Range(1,4) yields 1, 2 or 3. Only a 2 lets the human push the zombie off, so two
    /// times in three the human is bitten.
    /// </summary>
    public int HumanBittenChance;
    public bool HumanFollowRanger;
    /// <summary>
    /// While the ranger is inside the follow radius but more than 8 units away, this counts up to
    /// the Max before the human starts following.
    /// </summary>
    public int HumanCalmDownTime;
    public int HumanCalmDownTimeMax;
    public int HumanChaseTime;
    public int HumanChaseTimeMax;
    public bool HumanBeingChased;
    public bool HumanCloseToBeAttacked;
    /// <summary>
    /// Index into the SceneCharacters zombie arrays of the zombie currently chasing this human.
    /// </summary>
    public int HumanChasedZombieNo;
    public bool HumanAttacked;
    public bool HumanAttackA;
    public bool HumanAttackB;
    public bool HumanAttackC;
    public bool HumanBattleStance;
    public bool HumanFixLegs;
    public bool HumanLegs;
    public int HumanLegsCount;
    public bool HumanEnterJeep;
    public int HumanSpawnMin;
    public int HumanSpawnMax;
    [Header("Zombie")]
    public GameObject ZombieObj;
    public GameObject ZombieRenderObj;
    public Transform ZombieTransform;
    public Animation ZombieAnimation;
    public AnimationState ZombieAnimationState;
    public Renderer ZombieRenderer;
    public SkinnedMeshRenderer ZombieMesh;
    public Material ZombieMaterial;
    public Material ZombieFadeMaterial;
    public float ZombieFadeDead;
    public GameObject ZombieShadowObj; 
    public GameObject ZombieShadowDeadObj; 
    public GameObject ZombieShadowRealObj;
    public Transform ZombieColTrans;
    public GameObject ZombieColObj;
    public Transform ZombieHeadTrans;
    public Rigidbody ZombieRigidbody;
    public bool ZombieGetingUp;
    public bool ZombieKnockedGround;
    public bool ZombieDying;
    public bool ZombieDead;
    public float ZombieHitCount;
    public int ZombieHitCountDie = 1;
    /// <summary>
    /// Knock-down timer. It works like the human rising timer: 30 frames, then a count up to
    /// ZombieGetUpeCountMax (30..599) before the zombie plays its get-up.
    /// </summary>
    public int ZombieGetUpSecsCount;
    public int ZombieGetUpeMinCount;
    public int ZombieGetUpeCountMax;
    public bool ZombieStandIdle;
    public bool ZombieIdle;
    public bool ZombieWalk;
    public bool ZombieRun;
    public float ZombieInRangeDistance = 75;
    public float ZombieOverallSpeed = 1;
    public int ZombieEndurance = 500;
    public int ZombieRecovery = 500;
    public bool ZombieFollowRanger;
    public int ZombieCalmDownTime;
    public int ZombieCalmDownTimeMax;
    public int ZombieChaseTime;
    public int ZombieChaseTimeMax;
    public bool ZombieChasing;
    public bool ZombieAttacking;
    public bool ZombieAttackA;
    public bool ZombieAttackB;
    public bool ZombieAttackC;
    public bool ZombieFeed;
    public bool ZombieFeeding;
    public bool ZombieFeedGetUp;
    public bool ZombieKillingHuman;
    public bool ZombieBiteHumanA;
    public bool ZombieBiteHumanB;
    public bool ZombieBiteHumanC;
    /// <summary>
    /// Index into the SceneCharacters human arrays of the zombie's current target. It is also used
    /// to look up that human's bitten and grounded entries.
    /// </summary>
    public int ZombieAttackCharNo;
    public bool ZombieFixLegs;
    public bool ZombieLegs;
    public int ZombieLegsCount;
    public int ZombieSpawnMin;
    public int ZombieSpawnMax;
    public float ZombieSpawnHeight;
    public float ZombieXpAddValue;
    public int ZombieAttackDamage; 
    /// <summary>
    /// Five slots, but Awake fills only indexes 1..4. Seats are addressed by JeepPassengersNo after
    /// it has been incremented, so 1..4.
    /// </summary>
    public Transform[] JeepPoTrans = new Transform[5];
    public GameObject[] JeepPoObj = new GameObject[5];
    public float NavNearDistance;    
    /// <summary>
    /// Shared idle timer. The human or the zombie, whichever is active, counts up to IdleCountMax
    /// (90..599 frames) before switching between standing and roaming.
    /// </summary>
    public int IdleCount;
    public int IdleCountMax;
    public float CheckDistance;
    public float SpawnDistance;
    public RaycastHit WaterRayHitSomething;
    RaycastHit RayHitSomething;
    RaycastHit OurRayHit;
    /// <summary>
    /// A hit point closer than this to the head transform counts as a head shot: the human is
    /// killed outright, or the zombie dies instead of being knocked down.
    /// </summary>
    public float NearMissDistance = 0.75f;
    public float MissDistance;
    public GameObject HitParticles;
    Vector3 angles;
    float yaw;
    float pitch;
    Vector3 NavDestination; 
    int AfterAttackCount;
    int AfterAttackMax;
    int rndIntNo;  
    Vector3 HitLocation;
    /// <summary>
    /// Loop counter held as a field and reused by every loop in this class.
    /// </summary>
    int iLoop;
    /// <summary>
    /// Caps the spawn and destination retry loops at 15 extra picks. After that the last pick is
    /// kept even if it fails the distance test.
    /// </summary>
    int InfiniteLoopCount;
    /// <summary>
    /// Frames spent hidden while more than 45 units from the ranger. At 100 the zombie is respawned
    /// near the ranger.
    /// </summary>
    public int TooFarCount;
    [Header("Mines/Gas")]
    public GameObject MineExposion;
    /// <summary>
    /// Only indexes 1..3 are filled in Awake and checked each frame; index 0 stays inactive.
    /// </summary>
    public bool[] ProxMineActive = new bool[4];
    public Transform[] ProxMineTrans = new Transform[4];
    public bool GasCanisterOn;
    public Transform GasCanisterTrans;
    public float GasHealth;
    [Header("Outside Scripts")]
    public SceneCharacters OurSceneCharacters;
    public MainLoop OurDinoMainLoop;
    public Quest OurQuest;
    public CarMain OurJeepMain;
    public SceneController OurSceneController;
    public AIHumanCharacterControllerJS OurHumanAI;
    public CharacterController OurHumanCharacterController;
    public GunAimer OurGunAimer;
    public WeaponStateController OurWeaponStateController;
    public NavMeshAgent JeepRangerNavMeshAgent; 
    public LegAnimator OurHumanLegAnimator; 
    public NavMeshAgent HumanNavMeshAgent;
    public LegAnimator OurZombieLegAnimator;
    public NavMeshAgent ZombieNavMeshAgent; 
    public GameObject AnimalsObj;
    public AnimalSFXController OurSFXController;
    public GameControlScripts GameScript;
    public AudioSource ZombieHeadAudioSource;
    public AudioClip ZombieMoanAudioClip;
    public AudioClip ZombieEatAudioClip;

    /// <summary>
    /// Turns on the per-frame gas check. Within 5 units of the canister GasHealth drops by 2.5 each
    /// frame, so from 100 the human dies after 40 frames.
    /// </summary>
    public virtual void TurnGasOn ()
    {
        GasCanisterOn=true;
    }

    public virtual void TurnGasOff ()
    {
        GasCanisterOn=false;
    }

    /// <summary>
    /// MineNo should be 1..3, the only indexes the update loops check. A value of 4 or more is
    /// outside the 4-element array and throws.
    /// </summary>
    public virtual void TurnMineOn (int MineNo = 1)
    {
        ProxMineActive[MineNo]=true;
    }

    public virtual void TurnMineOff (int MineNo = 1)
    {
        ProxMineActive[MineNo]=false;
    }

    /// <summary>
    /// Finds the scene singletons by tag. FindWithTag returns null when nothing has the tag, so the
    /// GetComponent call then throws. The SceneController reference read below is only set inside
    /// the GameScript block.
    /// </summary>
    public virtual void Awake ()
    {
        OurSceneCharacters = (SceneCharacters)GameObject.FindWithTag("SceneCharacters").GetComponent(typeof(SceneCharacters));
        GameScript = (GameControlScripts)GameObject.FindWithTag("AreaParts").GetComponent(typeof(GameControlScripts));
        if(GameScript != null)
        {
            OurDinoMainLoop = GameScript.OurDinoMainLoop;
            OurQuest = GameScript.OurQuest;
            OurSceneController = GameScript.OurSceneController;
            OurHumanAI = GameScript.OurHumanAI;
            OurHumanCharacterController = GameScript.OurHumanCharacterController;
            OurGunAimer = GameScript.OurGunAimer;
            OurWeaponStateController = GameScript.OurWeaponStateController;
            OurJeepMain = GameScript.OurJeepMain;
        }

        GasCanisterTrans= OurSceneController.GasCanisterTrans;
        AnimalsObj=OurSceneController.AnimalsObj;

        // Copies mine and jeep-seat references starting at index 1, matching the 1-based indexes
        // the rest of the class uses.
        for(iLoop=1; iLoop<4; iLoop++)
        ProxMineTrans[iLoop]=OurSceneController.ProxMineTrans[iLoop];
        
        for(iLoop=1; iLoop<5; iLoop++)
        JeepPoTrans[iLoop]=OurSceneCharacters.JeepPoTrans[iLoop];

        for(iLoop=1; iLoop<5; iLoop++)
        JeepPoObj[iLoop]=OurSceneCharacters.JeepPoObj[iLoop];
    }

    /// <summary>
    /// Runs after every Awake, so the references gathered there are set. It copies the spawn ranges
    /// and speed limits that Activate and the destination pickers read, then calls Activate to
    /// place the first character.
    /// </summary>
    public virtual void Start ()
    {
        GameBegin = true;
        AnimalsObj = OurSceneController.AnimalsObj;
        RangerTransform = OurHumanAI.HumanTransform;
        InViewRangeDistance = OurDinoMainLoop.FarClipPlaneMax+10;
        SpawnMin = OurSceneController.SafariSpawnMin;
        SpawnMax = OurSceneController.SafariSpawnMax;
        HumanSpawnMin = 0; 
        HumanSpawnMax = OurSceneController.HumanSpawnMax;
        ZombieSpawnMin = OurSceneController.ZombieSafariSpawnMin;
        ZombieSpawnMax = OurSceneController.ZombieSafariSpawnMax; 
        RangerFollowDistanceMin = OurSceneCharacters.RangerFollowDistanceMin;
        RangerFollowDistanceMax = OurSceneCharacters.RangerFollowDistanceMax;        
		HumanInAreaDistanceMin = OurSceneCharacters.HumanInAreaDistanceMin;
        HumanInAreaDistanceMax = OurSceneCharacters.HumanInAreaDistanceMax; 
        HumanWalkSpeed = OurSceneCharacters.HumanWalkSpeed;          
        HumanRunSpeed = OurSceneCharacters.HumanRunSpeed; 
        ZombieInAreaDistanceMin = OurSceneCharacters.ZombieInAreaDistanceMin;
        ZombieInAreaDistanceMax = OurSceneCharacters.ZombieInAreaDistanceMax; 
        ZombieWalkSpeed = OurSceneCharacters.ZombieWalkSpeed;          
        ZombieRunSpeed = OurSceneCharacters.ZombieRunSpeed;   
        ZombieXpAddValue = OurSceneCharacters.ZombieXpAddValue;      
        Activate();
    }

    //Main Animal script

    public virtual void Update ()
    {               
        // A paused controller does nothing this frame: no timers, fades or state changes advance.
        if(AllPause)
        return;

        // Human branch: everything up to the matching else applies while this slot holds a living
        // or dying human.
        if(HumanAlive)
        {
            //Counts distance away of the ranger.
            RangerDistance = Vector3.Distance(HumanTransform.position,RangerTransform.position);

            //If ranger close to the human, display.
            if(RangerDistance < InViewRangeDistance)
            {
                // On becoming visible, the human starts fully transparent on the fade material
                // with no shadows. The fade block further down raises the alpha and restores the
                // normal material and shadows. HumanMakeIdle gives it a fresh roam destination.
                if(HumanObj.activeSelf == false)
                {
                    HumanColObj.SetActive(true);
                    HumanRenderObj.SetActive(true);
                    HumanObj.SetActive(true);
                    HumanRenderer.material = HumanFadeMaterial;
                    HumanFadeDead = 0;
                    Color AlphaConvert = HumanFadeMaterial.color;
                    AlphaConvert.a = HumanFadeDead;
                    HumanFadeMaterial.color = AlphaConvert;
                    HumanShadowRealObj.SetActive(false);
                    HumanShadowObj.SetActive(false);
                    ZombieShadowDeadObj.SetActive(false);
                    HumanMakeIdle();
                }
            }
            //If ranger NOT close to the human, no longer display.
            else
            {
                // A human riding in the jeep stays visible at any distance. Otherwise the human is
                // hidden and set to stand idle. The return below skips the rest of the frame, so
                // death and rising timers do not advance while it is out of view.
                if(HumanObj.activeSelf && !HumanEnterJeep)
                {
                    if(HumanNavMeshAgent.enabled)
                    HumanNavMeshAgent.Stop(false);
                    HumanColObj.SetActive(false);
                    HumanRenderObj.SetActive(false);
                    HumanObj.SetActive(false);
                    HumanShadowRealObj.SetActive(false);
                    HumanShadowObj.SetActive(false);
                    ZombieShadowDeadObj.SetActive(false);
                    HumanStandIdle = true;
                    IdleCount = 0;
                    IdleCountMax = UnityEngine.Random.Range(90,600);
                }
                return;
            }
    
            // Only a fully faded-in human that is not dying, dead or killed reacts to hazards and
            // runs its behaviour states.
            if(!HumanDead && !HumanDying && !HumanKilled && HumanFadeDead >= 1)
            {
                //Ground Gas/Mine Explod
                if(GasCanisterOn)
                {
                    // GasHealth is per instance and reset to 100 by Activate.
                    CheckDistance = (Vector3.Distance(HumanTransform.position, GasCanisterTrans.position));
                    if(CheckDistance < 5)
                    GasHealth-=2.5f;
                    //Gas Canister worked.
                    if(GasHealth <= 0)
                    {
                        HumanDie();
                        return;
                    }
                }

                // A mine within 7 units goes off. It is broadcast to every controller under
                // AnimalsObj and to the ranger AI so every copy of that mine switches off. Within
                // 4 units the human is killed outright and does not rise; between 4 and 7 it dies
                // infected and later rises as a zombie. The loop keeps checking the remaining
                // mines.
                for(iLoop=1; iLoop<4; iLoop++)
                if(ProxMineActive[iLoop])
                {
                    CheckDistance = (Vector3.Distance(HumanTransform.position, ProxMineTrans[iLoop].position));
                    if(CheckDistance < 7)
                    {                
                        Instantiate(MineExposion, ProxMineTrans[iLoop].position, ProxMineTrans[iLoop].rotation);
                        AnimalsObj.BroadcastMessage("TurnMineOff",iLoop, SendMessageOptions.DontRequireReceiver);
                        ProxMineActive[iLoop]=false;
                        OurHumanAI.TurnMineOff(iLoop);
                        if(CheckDistance < 4)
                        {
                            HumanKilled=true;
                            HumanDieKilled();
                        }
                        else
                        HumanDie();    
                    }
                }


                //Human LOD
                if(RangerDistance <= 12)
                {
                    if(HumanMeshLodNo != 0)
                    {
                        HumanMesh.sharedMesh = HumanHighMesh;
                        HumanMeshLodNo = 0;
                        if(OurSceneController.ShadowsOn)
                        {
                            if(OurSceneController.HighestVersion)
                            {
                                HumanShadowRealObj.SetActive(true);
                                HumanShadowObj.SetActive(false);
                            }
                            else
                            {
                                HumanShadowObj.SetActive(true);
                                HumanShadowRealObj.SetActive(false);
                            }
                        }                      
                    }
               }
               else
               if(RangerDistance <= 20)
               {
                    if(HumanMeshLodNo != 1)
                    {
                        HumanMesh.sharedMesh = HumanMedMesh;
                        HumanMeshLodNo = 1;
                        HumanShadowRealObj.SetActive(false);
                        if(OurSceneController.ShadowsOn)
                        HumanShadowObj.SetActive(true);
                    }
               }
               else
               if(HumanMeshLodNo != 2)
               {
                    HumanMesh.sharedMesh = HumanLowMesh;
                    HumanMeshLodNo = 2;
                    HumanShadowRealObj.SetActive(false);
                    if(OurSceneController.ShadowsOn)
                    HumanShadowObj.SetActive(true);     
               }


                //Get speed of player               
                HumanOverallSpeed = HumanNavMeshAgent.velocity.magnitude;
                if(!OurHumanAI.RangerOnlyInJeep)
                RangerOverallSpeed = OurHumanCharacterController.velocity.magnitude;
                else
                RangerOverallSpeed = JeepRangerNavMeshAgent.velocity.magnitude;

                //Check if the player is alive
                RangerDead = OurHumanAI.RangerDead;
                RangerReady = OurHumanAI.RangerReady;

                // Idle has two phases. Standing counts to IdleCountMax and then picks a roam
                // destination through HumanIdleDest. Roaming counts to its own IdleCountMax, then
                // stands again with the agent stopped and disabled.
                if(HumanIdle == true)
                {
                    //Stand Idle
                    if(HumanStandIdle == true)
                    {
                       IdleCount += 1;
                       if(IdleCount >= IdleCountMax)
                       HumanIdleDest();
                    }
                    else //Roam Idle
                    {
                       IdleCount += 1;
                       if(IdleCount >= IdleCountMax)
                       {   
                            HumanStandIdle = true;
                            IdleCount = 0;
                            IdleCountMax = UnityEngine.Random.Range(90,600);
                            if(HumanNavMeshAgent.enabled)
                            {
                                HumanNavMeshAgent.Stop(true);
                                HumanNavMeshAgent.enabled = false;
                            }
                       }
                    }

                    CheckZombiesAround(); 

                    //If ranger shoots near and player not moving then calms down 
                    if(!HumanAttacked)
                    if(RangerDistance < RangerFollowDistance && !RangerDead && RangerReady)
                    {
                        if(HumanCalmDownTime < HumanCalmDownTimeMax && RangerDistance > 8)
                        {
                            HumanCalmDownTime +=1;                        
                        }
                        else
                        {
                            HumanMakeFollow();
                        }
                    }
                }
                else
                {                  
                    // The run-away state returns early and skips the zombie checks. It ends after
                    // 450 frames, or continues with a new far destination each time the agent
                    // arrives.
                    if(HumanRunAway)
                    {
                        //If reaching running position then makes new running destination until time over.
                        if(HumanNavMeshAgent.remainingDistance < 1 && !HumanNavMeshAgent.pathPending)                
                        HumanNewDest();
                        //Runs away for a period of time unless player get close. 
                        //Check how much time the player has run away for.    
                        HumanRunAwayTime += 1;

                        if(HumanRunAwayTime > 450)
                        HumanMakeIdle();
                
                        HumanLegsUpdate();
                        return;
                    }

                    CheckZombiesAround();                
                    //Being chased by Zombie
                    if(HumanBeingChased)                        
                    {
                        // CheckZombiesAround set the agent to speed 0.1 with updatePosition off,
                        // so following the zombie's position mostly turns the human toward it.
                        // Within 1.2 units the human takes a battle stance and position updates
                        // are turned back on.
                        ZombieCheckDistance = Vector3.Distance(HumanTransform.position,OurSceneCharacters.ZombieAliveTransform[HumanChasedZombieNo].position);
                        if(ZombieCheckDistance < 1.2f && !HumanBattleStance)
                        {
                            HumanBattleStance = true;
                            HumanAnimation.CrossFade("Char_BattleStance");
                            HumanNavMeshAgent.baseOffset=-0.16f;
                            HumanNavMeshAgent.updatePosition=true;
                        }
                        else
                        HumanNavMeshAgent.destination= OurSceneCharacters.ZombieAliveTransform[HumanChasedZombieNo].position;
                  
                        // The chasing zombie sets its ZombieGrabbing entry when it starts an
                        // attack. That switches the human into the three-stage attacked sequence.
                        if(OurSceneCharacters.ZombieGrabbing[HumanChasedZombieNo])
                        {
                            HumanNavMeshAgent.updatePosition=true;
                            HumanBeingChased = false;
                            HumanAttacked = true;
                            HumanAttackA = true;
                            HumanAnimation.CrossFade("Char_Attacked1A");
                            HumanAttackB = false;
                            HumanAttackC = false;        
                        }
                    }
                    //Attacked by Zombie   
                    if(HumanAttacked)                        
                    {                        
                        //Attacked by zombie A
                        if(HumanAttackA && !HumanAnimation.IsPlaying("Char_Attacked1A"))
                        { 
                            HumanAttackA = false;
                            HumanAttackB = true;
                            HumanAnimation.CrossFade("Char_Attacked1B");           
                        } 
                        //Attacked by zombie B
                        if(HumanAttackB && !HumanAnimation.IsPlaying("Char_Attacked1B"))
                        {
                            // On a bite the human is flagged bitten and no longer alive in the
                            // shared arrays. The attacking zombie reads the bitten flag to start
                            // feeding. The human then goes through HumanDie, so it will rise as a
                            // zombie.
                            HumanAttackB = false;                           
                            HumanBittenChance = UnityEngine.Random.Range(1,4);
                            if(HumanBittenChance != 2)
                            {
                                OurSceneCharacters.HumanBitten[HumanAliveNo] = true;
                                OurSceneCharacters.HumanAlive[HumanAliveNo] = false;
                                HumanDie();
                            }
                            else
                            {
                                HumanNavMeshAgent.baseOffset=-0.17f;
                                OurSFXController.OnPush();

                                HumanAttackC = true;
                                HumanAnimation.CrossFade("Char_Attacked1C"); 
                            }
                        } 
                        //Attacked by zombie C
                        if (HumanAttackC && !HumanAnimation.IsPlaying("Char_Attacked1C"))
                        {
                            HumanAnimation.CrossFade("Char_Idle2");
                            HumanStateReset();
                            HumanNavMeshAgent.baseOffset=-0.26f;
                            HumanNewDest();
                        } 
                    }
                    //Get in jeep
                    else
                    if(HumanEnterJeep)
                    {
                        // The passenger waits until the jeep is unloading. It is then reparented
                        // back, placed at the exit point, and sent with the agent and leg animator
                        // re-enabled toward the last NavDestination. JeepPassengersNo is reset to
                        // 0 as the passenger gets out.
                        if(OurJeepMain.JeepGettingOut)
                        {
                            HumanEnterJeep = false;
                            OurSceneCharacters.JeepPassengersNo = 0;
                            HumanObj.transform.parent= HumanParentObj.transform;
                            HumanTransform.position = OurJeepMain.JeepHumanExitTrans.position;
                            HumanIdle = true;
                            HumanAnimation.Stop();
                            OurHumanLegAnimator.enabled = true;
                            HumanNavMeshAgent.enabled = true;
                            HumanNavMeshAgent.SetDestination(NavDestination);
                            HumanNavMeshAgent.Resume();
                            HumanColObj.SetActive(true);
                            if(OurSceneController.ShadowsOn)
                            {
                                if(OurSceneController.HighestVersion)
                                HumanShadowRealObj.SetActive(true);
                                else
                                HumanShadowObj.SetActive(true);
                            }                            
                        }
                    }
                    else
                    if(HumanFollowRanger && !HumanBeingChased)
                    {  
                        //If human is walking after being attacked will try and follow ranger, then calm down.
                        HumanNavMeshAgent.destination = RangerTransform.position;
                        if(RangerDistance > 15)
                        {
                            HumanFollowRanger = false;
                            HumanMakeIdle();                            
                            return;
                        }
                
                        // The passenger count is incremented before it is used as the seat index,
                        // so the first passenger takes seat 1 and the fourth takes seat 4. The
                        // collider, agent and leg animator are turned off so the human moves only
                        // with its seat at zero local offset.
                        if(OurJeepMain.JeepEnter && OurSceneCharacters.JeepPassengersNo < 4 && RangerDistance < 15)
                        {
                            OurSceneCharacters.JeepPassengersNo +=1;
                            //Enter the jeep
                            HumanEnterJeep = true;
                            HumanColObj.SetActive(false);
                            OurHumanLegAnimator.enabled = false;
                            HumanNavMeshAgent.enabled = false;
                            HumanAnimation.CrossFade("Char_Cower");
                            HumanObj.transform.parent= JeepPoObj[OurSceneCharacters.JeepPassengersNo].transform;
                            HumanTransform.localPosition = new Vector3(0,0,0);
                            HumanTransform.localRotation = Quaternion.identity;
                            HumanShadowRealObj.SetActive(false);
                            HumanShadowObj.SetActive(false);
                        }
                    }                   
                }
            }

            //Human dying
            if(HumanDying && !HumanAnimation.IsPlaying("Zomb_Die1"))
            {                
                //Make zombie active
                HumanDying = false;
                HumanDead = true;
                //ConvertHumanToZombies
                OurSceneCharacters.ZombieGrounded[HumanAliveNo] = true;
            }
            //Human killed
            if(HumanKilled && !HumanAnimation.IsPlaying("Zomb_Die3"))
            {
                HumanAlive = false;
                HumanShadowRealObj.SetActive(false);
                HumanShadowObj.SetActive(false);
                HumanShadowDeadObj.SetActive(true);
            }

            //Human dead
            if(HumanDead)
            {                 
                HumanDieSecsCount +=1;
                if(HumanDieSecsCount > 30)
                HumanDieMinCount += 1;                

                //Make zombie active
                if(HumanDieMinCount == HumanDieCountMax)
                {
                    HumanDead = false;   
                    HumanAlive = false;   
                    //Makes human disappear
                    HumanObj.SetActive(false); 
                    //Makes zombie replace human
                    ZombieAnimation.Play("Zomb_GetUp");
                    ZombieRenderer.material = ZombieMaterial;   
                    ZombieFadeDead = 1;
                    ZombieObj.SetActive(true); 
                    //Turns shadows on
                    if(OurSceneController.ShadowsOn)
                    {
                        if(OurSceneController.HighestVersion)
                        ZombieShadowRealObj.SetActive(true);
                        else
                        ZombieShadowObj.SetActive(true);
                    }
                    ZombieAlive = true;
                    ZombieGetingUp = true;
                    OurSceneCharacters.ZombieAlive[ZombieAliveNo] = true;
                }
            }
            //Fade alpha
            if(HumanDead == false && HumanDying == false)
            if(HumanFadeDead < 1)
            {
                if(HumanFadeDead < 1)
                HumanFadeDead +=0.05f;
                Color AlphaConvert = HumanFadeMaterial.color;
                AlphaConvert.a = HumanFadeDead;
                HumanFadeMaterial.color = AlphaConvert;
                if(HumanFadeMaterial.color.a >= 1)
                {
                    HumanRenderer.material= HumanMaterial;
                    if(OurSceneController.ShadowsOn)
                    {
                        if(OurSceneController.HighestVersion)
                        HumanShadowRealObj.SetActive(true);
                        else
                        HumanShadowObj.SetActive(true);
                    }
                }
            }

            HumanLegsUpdate(); 
        }
        else
        {
            //If the human is dying and then ranger moves back then starts activating again.
            if(HumanKilled)
            {
                RangerDistance = Vector3.Distance(HumanTransform.position,RangerTransform.position);
                if(RangerDistance > 45)
                Activate();
            }           
            ZombieUpdate();
        }    
 
    }

    /// <summary>
    /// Lets a nearby zombie start chasing this human; the chase itself runs in Update. Nothing is
    /// checked while riding in the jeep or while already chased or attacked. Every 5 frames the
    /// next zombie index is tested, wrapping at the scene's zombie count, so with 10 zombies a full
    /// sweep takes 50 frames.
    /// </summary>
    public virtual void CheckZombiesAround ()
    {
        if(HumanEnterJeep)
        return;

        //Counts number of zombies that killed then attacks the human again
        if(!HumanBeingChased && !HumanAttacked)
        {
            ZombieAliveCountCheckNo +=1;
            if(ZombieAliveCountCheckNo >= 5)
            {
                ZombieAliveCountCheckNo = 0;
                ZombieAliveCheckNo += 1;
                if(ZombieAliveCheckNo >= OurSceneCharacters.ZombieAliveNo)
                ZombieAliveCheckNo = 0;
                //Check if zombies nearby
                if(OurSceneCharacters.ZombieAlive[ZombieAliveCheckNo])
                {
                    ZombieCheckDistance = Vector3.Distance(HumanTransform.position,OurSceneCharacters.ZombieAliveTransform[ZombieAliveCheckNo].position);
                    //If zombie A near human
                    if(ZombieCheckDistance <= 3 && !OurSceneCharacters.ZombieGrounded[ZombieAliveCheckNo] && HumanAliveNo == OurSceneCharacters.ZombiePersueNo[ZombieAliveCheckNo])
                    {//Human being chased
                        HumanIdle = false;
                        HumanChasedZombieNo = ZombieAliveCheckNo;
                        HumanBeingChased = true;
                        NavDestination = OurSceneCharacters.ZombieAliveTransform[ZombieAliveCheckNo].position;
                        HumanNavMeshAgent.enabled=true;
                        HumanNavMeshAgent.SetDestination(NavDestination);
                        // With position updates off and speed 0.1, the agent turns the human
                        // toward the zombie rather than carrying it.
                        HumanNavMeshAgent.updatePosition = false;
                        HumanNavMeshAgent.speed = 0.1f;
                        HumanNavMeshAgent.stoppingDistance = 0.25f;         
                    }
                }
            }
        }
    }
 
    /// <summary>
    /// Per-frame zombie logic, called from Update whenever the human is not alive. It mirrors the
    /// human branch: visibility by range, mines, LOD and fade. It adds attack, feeding, knock-down
    /// and get-up states driven by animation completion and by the shared SceneCharacters arrays.
    /// </summary>
    public virtual void ZombieUpdate ()
    {   
        if(ZombieAlive)
        {
            //Counts distance away of the ranger.
            RangerDistance = Vector3.Distance(ZombieTransform.position,RangerTransform.position);

            //If ranger close to the zombie, display.
            if(RangerDistance < InViewRangeDistance)
            {
                // Same fade-in start as the human: transparent fade material, no shadows, then a
                // fresh idle destination.
                if(ZombieObj.activeSelf == false)
                {
                    ZombieColObj.SetActive(true);
                    ZombieRenderObj.SetActive(true);
                    ZombieObj.SetActive(true);
                    ZombieRenderer.material = ZombieFadeMaterial;
                    ZombieFadeDead = 0;
                    Color AlphaConvert = ZombieFadeMaterial.color;
                    AlphaConvert.a = ZombieFadeDead;
                    ZombieFadeMaterial.color = AlphaConvert;
                    ZombieShadowRealObj.SetActive(false);
                    ZombieShadowObj.SetActive(false);
                    ZombieShadowDeadObj.SetActive(false);
                    ZombieMakeIdle();
                }
            }
            //If ranger NOT close to the zombie, no longer display.
            else
            {
                if(ZombieObj.activeSelf == true)
                {
                    if(ZombieNavMeshAgent.enabled)
                    ZombieNavMeshAgent.Stop(false);
                    ZombieColObj.SetActive(false);
                    ZombieRenderObj.SetActive(false);
                    ZombieObj.SetActive(false);
                    ZombieShadowRealObj.SetActive(false);
                    ZombieShadowObj.SetActive(false);
                    ZombieShadowDeadObj.SetActive(false);
                    ZombieStandIdle = true;
                    IdleCount = 0;
                    IdleCountMax = UnityEngine.Random.Range(90,600);
                }
                // While hidden and more than 45 units away, the zombie respawns near the ranger
                // after 100 such frames. TooFarCount is only reset when it fires.
                if(RangerDistance > 45)
                {
                    TooFarCount +=1;
                    if(TooFarCount >= 100)
                    {
                        TooFarCount = 0;
                        ZombieNewSpawn();
                    }
                }
                return;
            }
    
            if(!ZombieDead && !ZombieDying && ZombieFadeDead >= 1)
            {
                // Mines affect the zombie like explosions do: within 4 units it dies, between 4
                // and 7 it is knocked down. Unlike the human loop, the method returns after the
                // first mine that goes off.
                for(iLoop=1; iLoop<4; iLoop++)
                if(ProxMineActive[iLoop])
                {
                    CheckDistance = (Vector3.Distance(ZombieTransform.position, ProxMineTrans[iLoop].position)); 
                    if(CheckDistance < 7)
                    {                
                        Instantiate(MineExposion, ProxMineTrans[iLoop].position, ProxMineTrans[iLoop].rotation);
                        AnimalsObj.BroadcastMessage("TurnMineOff",iLoop, SendMessageOptions.DontRequireReceiver);
                        ProxMineActive[iLoop]=false;
                        OurHumanAI.TurnMineOff(iLoop);
                       
                        if(CheckDistance < 4)
                        {
                            ZombieDying = true;
                            ZombieDie();
                        }
                        else
                        ZombieShotGround();
                        return;
                    }
                }
                //Zombie LOD
                if(RangerDistance <= 12)
                {
                    if(HumanMeshLodNo != 0)
                    {
                        ZombieMesh.sharedMesh = HumanHighMesh;
                        HumanMeshLodNo = 0;
                        if(OurSceneController.ShadowsOn)
                        {
                            if(OurSceneController.HighestVersion)
                            {
                                ZombieShadowRealObj.SetActive(true);
                                ZombieShadowObj.SetActive(false);
                            }
                            else
                            {
                                ZombieShadowObj.SetActive(true);
                                ZombieShadowRealObj.SetActive(false);
                            }
                        }                      
                    }
               }
               else
               if(RangerDistance <= 20)
               {
                    if(HumanMeshLodNo != 1)
                    {
                        ZombieMesh.sharedMesh = HumanMedMesh;
                        HumanMeshLodNo = 1;
                        ZombieShadowRealObj.SetActive(false);
                        if(OurSceneController.ShadowsOn)
                        ZombieShadowObj.SetActive(true);
                    }
               }
               else
               if(HumanMeshLodNo != 2)
               {
                    ZombieMesh.sharedMesh = HumanLowMesh;
                    HumanMeshLodNo = 2;
                    ZombieShadowRealObj.SetActive(false);
                    if(OurSceneController.ShadowsOn)
                    ZombieShadowObj.SetActive(true);               
               }

                //Get speed of player               
                ZombieOverallSpeed = ZombieNavMeshAgent.velocity.magnitude;
                if(!OurHumanAI.RangerOnlyInJeep)
                RangerOverallSpeed = OurHumanCharacterController.velocity.magnitude;
                else
                RangerOverallSpeed = JeepRangerNavMeshAgent.velocity.magnitude;

                //Check if the player is alive
                RangerDead = OurHumanAI.RangerDead;
                RangerReady = OurHumanAI.RangerReady;

                //When not getting up or knocked ground
                if(!ZombieGetingUp && !ZombieKnockedGround)
                {
                    CheckHumansAround();

                    //Attacking
                    if(ZombieAttacking)
                    {
                        //Attacking A
                        if(ZombieAttackA && !ZombieAnimation.IsPlaying("Zomb_Attack1A"))
                        {
                            ZombieAttackA = false;
                            ZombieAttackB = true;
                            ZombieAnimation.CrossFade("Zomb_Attack1B");
                        }
                        //Attacking B
                        if(ZombieAttackB)
                        {
                            if(OurSceneCharacters.HumanBitten[ZombieAttackCharNo])
                            {
                                // The feed-getup clip is played backwards from 2.33 at speed -1.8,
                                // so the zombie kneels down in about 1.3 seconds. UnPause restores
                                // this negative speed while ZombieFeed is set.
                                ZombieAnimation["Zomb_Feed-getup"].speed= -1.8f;
                                ZombieAnimation["Zomb_Feed-getup"].time= 2.33f;
                                ZombieAnimation.CrossFade("Zomb_Feed-getup");
                                ZombieAttackB = false;
                                ZombieAttacking = false;
                                ZombieHeadAudioSource.clip=ZombieEatAudioClip;
                                ZombieHeadAudioSource.Play();
                                ZombieStateReset();
                                ZombieFeed = true;
                                OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = false;
                            }
                            else if(!ZombieAnimation.IsPlaying("Zomb_Attack1B"))
                            {
                                ZombieStateReset();
                                ZombieShotGround();
                            }
                        }
                    }

                    //Feed start
                    if(ZombieFeed && !ZombieAnimation.IsPlaying("Zomb_Feed-getup"))
                    {
                        ZombieFeed = false;
                        ZombieFeeding = true;
                        ZombieAnimation.CrossFade("Zomb_Feed");
                    }
                    //Feeding
                    if(ZombieFeeding && !OurSceneCharacters.ZombieGrounded[ZombieAttackCharNo])
                    {
                        ZombieFeeding = false;
                        ZombieFeedGetUp = true;
                        ZombieAnimation["Zomb_Feed-getup"].speed= 1;
                        ZombieAnimation["Zomb_Feed-getup"].time= 0;
                        ZombieAnimation.CrossFade("Zomb_Feed-getup");
                        ZombieHeadAudioSource.clip=ZombieMoanAudioClip;
                        ZombieHeadAudioSource.Play();
                        
                    }

                    //Feed finish
                    if(ZombieFeedGetUp && !ZombieAnimation.IsPlaying("Zomb_Feed-getup"))
                    {
                        ZombieFeedGetUp = false;
                        ZombieNavMeshAgent.updateRotation = true;
                        NavDestination = RangerTransform.position;
                        ZombieNavMeshAgent.enabled = true;
                        ZombieNavMeshAgent.SetDestination(NavDestination);
                        ZombieNavMeshAgent.Resume();
                        ZombieFixLegs=true;
                    }
                }
            }

            //Zombie Getting up
            if(ZombieGetingUp && !ZombieAnimation.IsPlaying("Zomb_GetUp"))
            {
                ZombieStateReset();
                ZombieMakeIdle();
                ZombieFixLegs=true;
                OurSceneCharacters.ZombieGrounded[ZombieAliveNo] = false;
                OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = false;
            }
            //Zombie has been knocked down
            if(ZombieKnockedGround && !ZombieAnimation.IsPlaying("Zomb_Die1"))
            {
                ZombieGetUpSecsCount +=1;
                if(ZombieGetUpSecsCount > 30)
                ZombieGetUpeMinCount += 1;                

                //Make zombie get up
                if(ZombieGetUpeMinCount == ZombieGetUpeCountMax)
                {
                    ZombieKnockedGround = false;                   
                    //Makes zombie get up
                    ZombieAnimation.Play("Zomb_GetUp");
                    ZombieGetingUp = true;
                }
            }

            //Zombie Dying and is dead
            if(ZombieDying && !ZombieDead && !ZombieAnimation.IsPlaying("Zomb_Die3"))
            {
                ZombieDying = false;
                ZombieDead = true;
                ZombieAlive = false;
                ZombieHeadAudioSource.Stop();
                ZombieShadowObj.SetActive(false);
                ZombieShadowRealObj.SetActive(false);
                ZombieShadowDeadObj.SetActive(true);
                OurSceneCharacters.ZombieAlive[ZombieAliveNo] = false;
                OurSceneCharacters.ZombieGrounded[ZombieAliveNo] = false;
            }

            //Fade alpha
            if(ZombieDead == false && ZombieDying == false)
            if(ZombieFadeDead < 1)
            {
                if(ZombieFadeDead < 1)
                ZombieFadeDead +=0.01f; 
                Color AlphaConvert = ZombieFadeMaterial.color;
                AlphaConvert.a = ZombieFadeDead;
                ZombieFadeMaterial.color = AlphaConvert;
                if(ZombieFadeMaterial.color.a >= 1)
                {
                    ZombieRenderer.material= ZombieMaterial;
                    if(OurSceneController.ShadowsOn)
                    {
                        if(OurSceneController.HighestVersion)
                        ZombieShadowRealObj.SetActive(true);
                        else
                        ZombieShadowObj.SetActive(true);
                    }
                }
            }

            ZombieLegsUpdate();             
        }
        else
        if(ZombieDead)
        {
            RangerDistance = Vector3.Distance(ZombieTransform.position,RangerTransform.position);
            if(RangerDistance > 45)
            Activate();
        }    
    }

    /// <summary>
    /// Chooses and pursues a target for the zombie, starts grabs, and handles attacks on the
    /// ranger. It does nothing while any feeding phase is active.
    /// </summary>
    public virtual void CheckHumansAround ()
    {
       if(ZombieFeed || ZombieFeeding || ZombieFeedGetUp)
       return;

        //Find human in area that's not being chased or attacked
        if(!ZombieAttacking)
        {
            //If not chasing someone check nearby
            if(!ZombieChasing)
            {
                // Like CheckZombiesAround, only one human index is tested every 5 frames. The
                // detection radius is re-rolled between HumanInAreaDistanceMin and Max on each
                // test.
                HumanCountNo +=1;
                //checks a number each time so to not load the processer.
                if(HumanCountNo >= 5)
                {
                    HumanCountNo = 0;
                    HumanCheckNo += 1;
                    if(HumanCheckNo >= OurSceneCharacters.HumanAliveNo)
                    HumanCheckNo = 0;
                    //Check if human still alive
                    if(OurSceneCharacters.HumanAlive[HumanCheckNo])
                    {
                        HumanInAreaDistance=UnityEngine.Random.Range(HumanInAreaDistanceMin,HumanInAreaDistanceMax); 
                        HumanCheckDistance = Vector3.Distance(ZombieTransform.position,OurSceneCharacters.HumansAliveTransform[HumanCheckNo].position);
                        if(HumanCheckDistance <= HumanInAreaDistance)
                        {
                            // Claiming a target also writes ZombiePersueNo, which the human's
                            // CheckZombiesAround compares against its own number.
                            ZombieChasing = true;  
                            ZombieAttackCharNo =  HumanCheckNo;
                            OurSceneCharacters.ZombiePersueNo[ZombieAliveNo] = HumanCheckNo;
                        }
                    }
                }
            }
            //If chasing someone check if they are still in the area and chase them.
            if(ZombieChasing)
            { 
                // While chasing, the scan above is skipped, so HumanCheckNo still equals
                // ZombieAttackCharNo.
                HumanCheckDistance = Vector3.Distance(ZombieTransform.position,OurSceneCharacters.HumansAliveTransform[ZombieAttackCharNo].position);
                NavDestination = OurSceneCharacters.HumansAliveTransform[HumanCheckNo].position;
                ZombieNavMeshAgent.SetDestination(NavDestination);
                //Attack
                if(HumanCheckDistance < 0.7f)
                {
                    if(OurSceneCharacters.HumanAlive[ZombieAttackCharNo])
                    {
                        ZombieStateReset();
                        ZombieAttacking = true;
                        ZombieAttackA = true;                        
                        ZombieAnimation.CrossFade("Zomb_Attack1A"); 
                        ZombieNavMeshAgent.baseOffset = -0.09f;
                        OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = true;
                    }
                }
            } 

    
            //If killing human
            if(ZombieKillingHuman)
            {
                if(ZombieBiteHumanA && !ZombieAnimation.IsPlaying("Zomb_Attack1A"))
                {
                    ZombieBiteHumanA = false;
                    ZombieBiteHumanC = true;
                    ZombieAnimation["Zomb_Feed-getup"].speed= -1.8f;
                    ZombieAnimation["Zomb_Feed-getup"].time= 2.33f;
                    ZombieAnimation.CrossFade("Zomb_Feed-getup");
                    ZombieHeadAudioSource.clip=ZombieEatAudioClip;
                    ZombieHeadAudioSource.Play();
                }
                if(ZombieBiteHumanC && !ZombieAnimation.IsPlaying("Zomb_Feed-getup"))
                {
                    ZombieBiteHumanC = false;
                    ZombieAnimation.CrossFade("Zomb_Feed");
                }
            }
            else //End feed   
            if(!ZombieChasing && !ZombieAttacking)
            {
                //If Human comes close then make zombie move towards human and injure them, calling function on human
                //to deal with health.
                if(RangerDistance < RangerFollowDistance)
                {
                    NavDestination = RangerTransform.position;
                    ZombieNavMeshAgent.SetDestination(NavDestination);
                }

                if(RangerDistance < 0.6f)
                {          
                    ZombieKillingHuman = true;
                    ZombieAnimation.CrossFade("Zomb_Attack1A"); 
                    ZombieBiteHumanA = true;
                    if(!RangerDead)
                    OurDinoMainLoop.SendMessage("HealthMinus",101);
                }
            }
        }
    }

    /// <summary>
    /// Re-rolls and respawns this slot as at startup.
    /// </summary>
    public virtual void Restart ()
    {
        GameBegin = true;
        Activate();
    }

    /// <summary>
    /// Clears the zombie's behaviour flags and rolls a new knock-down duration of 30..599 frames.
    /// Dying, dead, alive and the ranger-bite flags are left unchanged.
    /// </summary>
    public virtual void ZombieStateReset ()
    {
        ZombieGetingUp = false;
        ZombieKnockedGround = false;
        ZombieFeed = false;
        ZombieFeeding = false;
        ZombieFeedGetUp = false;
        ZombieChasing = false;
        ZombieAttacking = false;
        ZombieAttackA = false;
        ZombieAttackB = false;
        ZombieAttackC = false;
        ZombieGetUpSecsCount = 0;
        ZombieGetUpeMinCount = 0;
        ZombieGetUpeCountMax = UnityEngine.Random.Range(30,600); 
    }

    /// <summary>
    /// Clears the human's behaviour flags and rolls a new rising delay of 60..599 frames.
    /// HumanKilled and HumanAlive are left unchanged.
    /// </summary>
    public virtual void HumanStateReset ()
    {
        HumanDying = false;
        HumanDead = false;
        HumanBeingChased = false;
        HumanBattleStance = false;
        HumanEnterJeep = false;
        HumanAttacked = false;
        HumanAttackA = false;
        HumanAttackB = false;
        HumanAttackC = false;
        HumanDieSecsCount = 0;
        HumanDieMinCount = 0;
        HumanDieCountMax = UnityEngine.Random.Range(60,600); 
    }

    /// <summary>
    /// Resets both halves of the slot and decides what it holds. Both objects start hidden and
    /// transparent; Update shows them with a fade-in once the ranger is in range. The shared arrays
    /// are updated to match the choice, and the idle timer and follow radius are re-rolled.
    /// </summary>
    public virtual void Activate ()
    {        
        RangerTransform = OurSceneController.RangerTransform;
        CodeObj.SetActive(true); 
        GasHealth=100;
        //StartState
        HumanKilled = false;
        HumanDying = false;
        HumanDead = false;
        HumanDieSecsCount = 0;
        HumanDieMinCount = 0;
        HumanDieCountMax = UnityEngine.Random.Range(60,600); 
        HumanStandIdle = false;
        HumanIdle = true;
        HumanWalk = false;
        HumanRunAway = false;
        HumanBeingChased=false;
        HumanHitCount = 0;
        HumanChaseTime = 0;
        HumanChaseTimeMax = 0;
        HumanRenderer.material= HumanFadeMaterial;
        HumanFadeDead = 0;
        Color AlphaConvert = HumanFadeMaterial.color;
        AlphaConvert.a = HumanFadeDead;
        HumanFadeMaterial.color = AlphaConvert;
        HumanObj.SetActive(false);
        ZombieObj.SetActive(false);
        HumanShadowRealObj.SetActive(false);
        HumanShadowObj.SetActive(false);
        HumanShadowDeadObj.SetActive(false);
        HumanRigidbody.WakeUp();   
        HumanNavMeshAgent.updateRotation = true;   
        HumanNavMeshAgent.baseOffset=-0.26f;
        HumanNavMeshAgent.stoppingDistance= 4;       
        OurSceneCharacters.HumanBitten[HumanAliveNo] = false;

        //Randomise starter
        rndIntNo = UnityEngine.Random.Range(1,5);
        if(rndIntNo == 2)
        HumanAlive = false;
        else
        HumanAlive = true;
        if(HumanAlive)
        ZombieAlive = false;
        else
        ZombieAlive = true;
        //Human
        if(HumanAlive)
        {            
            // The agent is disabled before HumanNewSpawn moves the transform, because an enabled
            // NavMeshAgent controls the transform's position.
            HumanNavMeshAgent.enabled = false; 
            HumanNewSpawn();
            GameBegin = false;
            // Only the yaw gets a random 0–360 turn; roll is zeroed.
            angles = HumanTransform.eulerAngles;
            yaw = angles.y;
            pitch = angles.x;
            yaw += UnityEngine.Random.Range(0.0f,360.0f);
            HumanTransform.rotation = Quaternion.Euler(pitch,yaw, 0);
        }

        ZombieGetingUp = false;
        ZombieKnockedGround = false;
        ZombieDying = false;
        ZombieDead = false;
        ZombieGetUpSecsCount = 0;
        ZombieGetUpeMinCount = 0;
        ZombieGetUpeCountMax = UnityEngine.Random.Range(30,600);    
        ZombieStandIdle = false;
        ZombieIdle = true;
        ZombieWalk = false;
        ZombieRun = false;           
        ZombieAttacking = false;
        ZombieAttackA = false;
        ZombieAttackB = false;
        ZombieAttackC = false;
        ZombieKillingHuman = false;
        ZombieBiteHumanA = false;
        ZombieBiteHumanB = false;
        ZombieBiteHumanC = false;
        ZombieHitCount = 0;
        ZombieChaseTime = 0;
        ZombieChaseTimeMax = 0;
        ZombieRenderer.material= ZombieFadeMaterial;
        ZombieFadeDead = 0;
        AlphaConvert = ZombieFadeMaterial.color;
        AlphaConvert.a = ZombieFadeDead;
        ZombieFadeMaterial.color = AlphaConvert;
        ZombieShadowRealObj.SetActive(false);
        ZombieShadowObj.SetActive(false);
        ZombieShadowDeadObj.SetActive(false);
        ZombieRigidbody.WakeUp();

        //Zombie
        if(ZombieAlive)
        {
            ZombieNavMeshAgent.enabled = false;     
            ZombieNewSpawn();
            GameBegin = false;
            angles = ZombieTransform.eulerAngles;
            yaw = angles.y;
            pitch = angles.x;
            yaw += UnityEngine.Random.Range(0.0f,360.0f);
            ZombieTransform.rotation = Quaternion.Euler(pitch,yaw,0); 
            ZombieNavMeshAgent.enabled = true;
        }
        ZombieNavMeshAgent.updateRotation = true;
        ZombieNavMeshAgent.baseOffset=-0.26f;
        ZombieNavMeshAgent.stoppingDistance= 0.25f;

        //Turn on alive info convert
        if(HumanAlive)
        {
            OurSceneCharacters.HumanAlive[HumanAliveNo] = true;
            OurSceneCharacters.ZombieAlive[ZombieAliveNo] = false;
        }
        if(ZombieAlive)
        {
            OurSceneCharacters.HumanAlive[HumanAliveNo] = false;
            OurSceneCharacters.ZombieAlive[ZombieAliveNo] = true;
        }

        IdleCount = 0;
        IdleCountMax = UnityEngine.Random.Range(90,600);
        
        RangerFollowDistance=UnityEngine.Random.Range(RangerFollowDistanceMin,RangerFollowDistanceMax);
    }

    /// <summary>
    /// Moves the zombie to a random human spawn point with index from ZombieSpawnMin up to 269. It
    /// tries for 25..100 units from the ranger and gives up after 15 extra picks, keeping the last
    /// one. The agent is re-enabled before the 0.1 upward nudge.
    /// </summary>
    public virtual void ZombieNewSpawn ()
    {
        InfiniteLoopCount = 0;
        ZombieNavMeshAgent.enabled = false;
        ZombieTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(ZombieSpawnMin,270)].position;
        while (Vector3.Distance(RangerTransform.position,ZombieTransform.position) < 25 || Vector3.Distance(RangerTransform.position,ZombieTransform.position) > 100)
        {
            ZombieTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(ZombieSpawnMin,270)].position;
            InfiniteLoopCount +=1;
            if(InfiniteLoopCount >= 15)
            {                
                break;
            }
        }
        ZombieNavMeshAgent.enabled = true;
        ZombieTransform.position = new Vector3(ZombieTransform.position.x,ZombieTransform.position.y + 0.1f,ZombieTransform.position.z);
    }

    /// <summary>
    /// Same retry pattern as ZombieNewSpawn, but over the zombie spawn points in
    /// ZombieSpawnMin..ZombieSpawnMax-1 and with a 25..110 unit band.
    /// </summary>
    public virtual void ZombieFarSpawn ()
    {
        InfiniteLoopCount = 0;
        ZombieNavMeshAgent.enabled = false;
        ZombieTransform.position = OurSceneController.ZombieSafariSpawnTransform[UnityEngine.Random.Range(ZombieSpawnMin,ZombieSpawnMax)].position;
        while (Vector3.Distance(RangerTransform.position,ZombieTransform.position) < 25 || Vector3.Distance(RangerTransform.position,ZombieTransform.position) > 110)
        {
            ZombieTransform.position = OurSceneController.ZombieSafariSpawnTransform[UnityEngine.Random.Range(ZombieSpawnMin,ZombieSpawnMax)].position;
            InfiniteLoopCount +=1;
            if(InfiniteLoopCount >= 15)
            {                
                break;
            }
        }
        ZombieNavMeshAgent.enabled = true;
    }

    /// <summary>
    /// Places the human at a random spawn point at least 75 units from the ranger, with up to 15
    /// retries, then lifts it 0.1.
    /// </summary>
    public virtual void HumanNewSpawn ()
    {
        InfiniteLoopCount = 0;
        HumanNavMeshAgent.enabled = false;
        HumanTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(HumanSpawnMin,HumanSpawnMax)].position;
        while (Vector3.Distance(RangerTransform.position,HumanTransform.position) < 75)
        {
            HumanTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(HumanSpawnMin,HumanSpawnMax)].position;
            InfiniteLoopCount +=1;
            if(InfiniteLoopCount >= 15)
            {                
                break;
            }
        }
        HumanNavMeshAgent.enabled = true;
        HumanTransform.position = new Vector3(HumanTransform.position.x,HumanTransform.position.y + 0.1f,HumanTransform.position.z);
    }

    /// <summary>
    /// Sends the human running toward the ranger's current position with full agent control. The
    /// chase limit becomes 200..HumanEndurance-1 frames (up to 499 with the default of 500).
    /// </summary>
    public virtual void HumanMakeFollow ()
    {
        HumanIdle = false;       
        HumanNavMeshAgent.enabled=true;             
        HumanNavMeshAgent.speed = HumanRunSpeed; 
        HumanNavMeshAgent.updateRotation = true;
        HumanNavMeshAgent.updatePosition = true; 
        HumanNavMeshAgent.destination = RangerTransform.position;
        HumanFollowRanger = true;
        HumanChaseTime = 0;
        HumanChaseTimeMax = UnityEngine.Random.Range(200,HumanEndurance);
        RangerFollowDistance=UnityEngine.Random.Range(RangerFollowDistanceMin,RangerFollowDistanceMax);
    }

    /// <summary>
    /// Gun hit callback. It acts only if this character is visible, not already dying, the main
    /// loop has not flagged the shot as hitting something else, and the gun aimer's ray struck this
    /// character's rigidbody. A human hit returns, so the zombie half is checked only when the
    /// human is not hit.
    /// </summary>
    public virtual void OnFire (Vector3 HitPoint)
    {
        HitLocation=HitPoint;
        //Human            
        if(HumanAlive)
        {            
            if(HumanObj.activeSelf==false)
            return;
            
            if(!HumanDying && !HumanDead && !OurDinoMainLoop.BulletHitSomething)
            if(OurGunAimer.RayHitSomething.rigidbody == HumanRigidbody)
            {
                MissDistance = Vector3.Distance(HumanHeadTrans.position,HitLocation);
                if(MissDistance < NearMissDistance)
                HumanKilled=true;
                HitHuman();
                    return;
            }
        }
        //Zombie
        if(ZombieAlive)
        {
            if(ZombieObj.activeSelf==false)
            return;

            if(!ZombieDead && !ZombieDying && !OurDinoMainLoop.BulletHitSomething)
            if(OurGunAimer.RayHitSomething.rigidbody == ZombieRigidbody)
            {
                MissDistance = Vector3.Distance(ZombieHeadTrans.position,HitLocation);
                if(MissDistance < NearMissDistance)
                ZombieDying=true;
                HitZombie();
            }
        }
    }

    /// <summary>
    /// Arrow hit callback. It is the same as OnFire but checks the ranger AI's ray hit instead of
    /// the gun aimer's.
    /// </summary>
    public virtual void OnArrow (Vector3 HitPoint)
    {
        HitLocation=HitPoint;
        //Human            
        if(HumanAlive)
        {
             if(HumanObj.activeSelf==false)
            return;

            if(!HumanDying && !HumanDead && !OurDinoMainLoop.BulletHitSomething)
            if(OurHumanAI.RayHitSomething.rigidbody == HumanRigidbody)            
            {
                MissDistance = Vector3.Distance(HumanHeadTrans.position,HitLocation);
                if(MissDistance < NearMissDistance)
                HumanKilled=true;
                HitHuman();
                    return;
            }
        }
        //Zombie
        if(ZombieAlive)
        {
            if(ZombieObj.activeSelf==false)
            return;

            if(!ZombieDead && !ZombieDying && !OurDinoMainLoop.BulletHitSomething)
            if(OurHumanAI.RayHitSomething.rigidbody == ZombieRigidbody)            
            {
                MissDistance = Vector3.Distance(ZombieHeadTrans.position,HitLocation);
                if(MissDistance < NearMissDistance)
                ZombieDying=true;
                HitZombie();
            }
        }
    }



    
    /// <summary>
    /// Adds bow or gun damage, spawns hit particles parented to the collider so they follow the
    /// body, and starts a death once the threshold is reached or a head shot was flagged. A head
    /// shot kills outright; otherwise the death is infected.
    /// </summary>
    public virtual void HitHuman ()
    {
        if(OurWeaponStateController.CompoundBowOn)
        {
            HumanHitCount +=0.75f;
            GameObject Go = (GameObject)Instantiate(HitParticles, HitLocation, OurHumanAI.RayHitSomething.transform.rotation);
            Go.transform.parent = HumanColTrans;
        }
        else
        {
            HumanHitCount +=1;
            GameObject Go = (GameObject)Instantiate(HitParticles, HitLocation, OurGunAimer.RayHitSomething.transform.rotation);
            Go.transform.parent = HumanColTrans;
        }

    if(HumanHitCount >= HumanHitCountDie || HumanKilled)    
    {
        if(HumanKilled)
        HumanDieKilled();
        else
        HumanDie();
    }
    }
    
    /// <summary>
    /// A head shot flagged ZombieDying, so the zombie dies. Any other hit that reaches the
    /// threshold only knocks it down. With the bow, the first body arrow (0.75) is below the
    /// default threshold of 1.
    /// </summary>
    public virtual void HitZombie ()
    {
        if(OurWeaponStateController.CompoundBowOn) {
            ZombieHitCount +=0.75f;
            GameObject Go = (GameObject)Instantiate(HitParticles, HitLocation, OurHumanAI.RayHitSomething.transform.rotation);
            Go.transform.parent = ZombieColTrans;
        }
        else
        {
            ZombieHitCount +=1;
            GameObject Go = (GameObject)Instantiate(HitParticles, HitLocation, OurGunAimer.RayHitSomething.transform.rotation);
            Go.transform.parent = ZombieColTrans;            
        }
        
    if(ZombieHitCount >= ZombieHitCountDie || ZombieDying)    
    {
        if(ZombieDying)
        ZombieDie();
        else
        ZombieShotGround();
    }
    }
    
    /// <summary>
    /// Blast callback. Within 4 units it kills (the human does not rise); from 4 up to 7 it causes
    /// an infected death or a knock-down; beyond 7 it has no effect.
    /// </summary>
    public virtual void Explosion (Vector3 ExplodePosition)
    {
        //Human
        if(HumanAlive)
        {
            CheckDistance = Vector3.Distance(HumanTransform.position, ExplodePosition);
            if(CheckDistance < 4)
            {                
                HumanKilled=true;
                HumanDieKilled();
            }

            if(CheckDistance >= 4 && CheckDistance < 7)
            HumanDie();
        }
        if(ZombieAlive)
        {
            //Zombie
            CheckDistance = Vector3.Distance(ZombieTransform.position, ExplodePosition);
            if(CheckDistance < 4)
            {                
                ZombieDying = true;
                ZombieDie();
            }

            if(CheckDistance >= 4 && CheckDistance < 7)
            ZombieShotGround();
        }
    }

    /// <summary>
    /// Outright kill: HumanDying is not set, so no zombie rises. The animation is set to
    /// AlwaysAnimate so the clip still plays while off screen, because Update polls IsPlaying to
    /// find its end.
    /// </summary>
    public virtual void HumanDieKilled ()
    {
        HumanAnimation.CrossFade("Zomb_Die3");
        OurSFXController.OnDie();
        if(HumanNavMeshAgent.enabled)
        {
            HumanNavMeshAgent.Stop(true);
            HumanNavMeshAgent.enabled = false;
        }
        OurSceneCharacters.HumanAlive[HumanAliveNo] = false;
        HumanAnimation.cullingType =  AnimationCullingType.AlwaysAnimate;
    }

    /// <summary>
    /// Infected death. The zombie transform is moved to the human's position and rotation now, so
    /// the zombie later rises where the human fell.
    /// </summary>
    public virtual void HumanDie ()
    {
        HumanAnimation.CrossFade("Zomb_Die1");
        HumanDying = true;
        OurSFXController.OnDie();
        if(HumanNavMeshAgent.enabled)
        {
            HumanNavMeshAgent.Stop(true);
            HumanNavMeshAgent.enabled = false;
        }
        HumanAnimation.cullingType =  AnimationCullingType.AlwaysAnimate;
        ZombieTransform.position = HumanTransform.position;
        ZombieTransform.rotation = HumanTransform.rotation;
        OurSceneCharacters.HumanAlive[HumanAliveNo] = false;
        OurDinoMainLoop.AwayZombieTweenerBegin();
    }

    /// <summary>
    /// Knock-down: plays the fall clip and enters the timed grounded state that ZombieUpdate counts
    /// out.
    /// </summary>
    public virtual void ZombieShotGround ()
    {
        ZombieAnimation.CrossFade("Zomb_Die1");
        ZombieGroundGetUp();
    }

    /// <summary>
    /// Stops and disables the agent so the body stays put. Marks the zombie grounded and not
    /// grabbing, which ends any grab and stops humans being chased by it.
    /// </summary>
    public virtual void ZombieGroundGetUp ()
    {
        ZombieStateReset();
        ZombieKnockedGround = true;
        if(ZombieNavMeshAgent.enabled)
        {
            ZombieNavMeshAgent.Stop(true);
            ZombieNavMeshAgent.enabled = false;
        }
        OurSceneCharacters.ZombieGrounded[ZombieAliveNo] = true;
        OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = false;
    }

    /// <summary>
    /// Clears the zombie's shared alive and grabbing entries, adds ZombieXpAddValue to the main
    /// loop's award total and reports the shot. ZombieUpdate finishes the death when the clip ends.
    /// </summary>
    public virtual void ZombieDie ()
    {        
        ZombieStateReset();
        ZombieAnimation.CrossFade("Zomb_Die3");
        if(ZombieNavMeshAgent.enabled)
        {
            ZombieNavMeshAgent.Stop(true);
            ZombieNavMeshAgent.enabled = false;
        }
        OurSceneCharacters.ZombieAlive[ZombieAliveNo] = false;          
        OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = false; 
        OurDinoMainLoop.AwardCalc +=ZombieXpAddValue;
        OurDinoMainLoop.ShotSomething();
    }

    /// <summary>
    /// Returns the zombie to roaming and re-rolls its calm-down limit to 25..ZombieRecovery-1
    /// frames.
    /// </summary>
    public virtual void ZombieMakeIdle ()
    {
        ZombieIdle = true;    
        ZombieIdleDest();         
        ZombieFollowRanger = false;
        ZombieCalmDownTime = 0;
        ZombieCalmDownTimeMax = UnityEngine.Random.Range(25,ZombieRecovery);
        ZombieFixLegs = true;
    }

    /// <summary>
    /// Picks a roam target among spawn points SpawnMin..SpawnMax-1 at least 10 units away, with up
    /// to 15 retries, then resumes the agent at a random speed between walk and run.
    /// </summary>
    public virtual void ZombieIdleDest ()
    {
        InfiniteLoopCount = 0;
        ZombieStandIdle = false;
        IdleCount = 0;
        IdleCountMax = UnityEngine.Random.Range(90,600); 
        NavNearDistance=UnityEngine.Random.Range(0.0f,10.0f);
        NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin,SpawnMax)].position;
        while (Vector3.Distance(NavDestination,ZombieTransform.position) < 10)
        {
            NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin,SpawnMax)].position;
            InfiniteLoopCount +=1;
            if(InfiniteLoopCount >= 15)
            {                
                break;
            }
        }
        ZombieNavMeshAgent.enabled = true;
        ZombieNavMeshAgent.updateRotation = true;
        ZombieNavMeshAgent.SetDestination(NavDestination);
        ZombieNavMeshAgent.speed = UnityEngine.Random.Range(ZombieWalkSpeed,ZombieRunSpeed);
        ZombieNavMeshAgent.Resume();            
    }

    /// <summary>
    /// Clears chase, attack and run-away flags, picks a roam destination, and re-rolls the
    /// calm-down limit to 25..HumanRecovery-1 frames.
    /// </summary>
    public virtual void HumanMakeIdle ()
    {
        HumanIdle = true;
        HumanRunAway = false;
        HumanAttacked = false;
        HumanBattleStance = false;
        HumanBeingChased = false;
        HumanIdleDest();         
        HumanFollowRanger = false;
        HumanCalmDownTime = 0;
        HumanCalmDownTimeMax = UnityEngine.Random.Range(25,HumanRecovery);
        HumanFixLegs = true;
    }

    /// <summary>
    /// Same destination rule as ZombieIdleDest. It also restores the human agent's position
    /// control, stopping distance 4 and base offset, which the chase and attack states change.
    /// </summary>
    public virtual void HumanIdleDest ()
    {
        InfiniteLoopCount = 0;
        HumanStandIdle = false;
        IdleCount = 0;
        IdleCountMax = UnityEngine.Random.Range(90,600); 
        NavNearDistance=UnityEngine.Random.Range(0.0f,10.0f);
        NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin,SpawnMax)].position;
        while (Vector3.Distance(NavDestination,HumanTransform.position) < 10)
        {
            NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin,SpawnMax)].position;
            InfiniteLoopCount +=1;
            if(InfiniteLoopCount >= 15)
            {                
                break;
            }
        }
        HumanNavMeshAgent.enabled = true;
        HumanNavMeshAgent.updatePosition = true; 
        HumanNavMeshAgent.stoppingDistance= 4;    
        HumanNavMeshAgent.baseOffset=-0.26f;
        HumanNavMeshAgent.SetDestination(NavDestination);
        HumanNavMeshAgent.speed = UnityEngine.Random.Range(HumanWalkSpeed,HumanRunSpeed);
        HumanNavMeshAgent.Resume();            
    }

    /// <summary>
    /// Run-away target: a spawn point at least 10 units off, reached at full run speed.
    /// HumanRunAwayTime restarts from 0.
    /// </summary>
    public virtual void HumanNewDest ()
    {
        InfiniteLoopCount = 0;
        HumanFixLegs = true;
        HumanRunAway = true;
        HumanRunAwayTime = 0;
        NavNearDistance=UnityEngine.Random.Range(0.0f,10.0f);
        NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin,SpawnMax)].position;
        while (Vector3.Distance(NavDestination,HumanTransform.position) < 10)
        {
            NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin,SpawnMax)].position;
            InfiniteLoopCount +=1;
            if(InfiniteLoopCount >= 15)
            {                
                break;
            }
        }
        HumanNavMeshAgent.enabled = true;
        HumanNavMeshAgent.updatePosition = true;
        HumanNavMeshAgent.stoppingDistance= 4;
        HumanNavMeshAgent.baseOffset=-0.26f;
        HumanNavMeshAgent.SetDestination(NavDestination);
        HumanNavMeshAgent.speed = HumanRunSpeed;
        HumanNavMeshAgent.Resume();            
    }

    /// <summary>
    /// A 9-frame sequence after each ZombieFixLegs request: the leg animator is off on frame 1, on
    /// at 3, off at 5, and left on from frame 9.
    /// </summary>
    public virtual void ZombieLegsUpdate ()
    {
        if(ZombieFixLegs)
        {
            ZombieFixLegs = false;
            ZombieLegs = true;
            ZombieLegsCount = 0;
        }
        //Starts moving limbs after a period of time, stops moving limbs when knocked down or dead
        if(ZombieLegs)
        {
            ZombieLegsCount +=1;
            if(ZombieLegsCount == 1)
            OurZombieLegAnimator.enabled = false;
            if(ZombieLegsCount == 3)
            OurZombieLegAnimator.enabled = true;
            if(ZombieLegsCount == 5)
            OurZombieLegAnimator.enabled = false;
            if(ZombieLegsCount >= 9)
            {
                ZombieLegs = false;
                OurZombieLegAnimator.enabled = true;
            }
        }
    }

    /// <summary>
    /// The same 9-frame leg animator sequence for the human, started by HumanFixLegs.
    /// </summary>
    public virtual void HumanLegsUpdate ()
    {
        if(HumanFixLegs)
        {
            HumanFixLegs = false;
            HumanLegs = true;
            HumanLegsCount = 0;
        }
        //Starts moving limbs after a period of time, stops moving limbs when knocked down or dead
        if(HumanLegs)
        {
            HumanLegsCount +=1;
            if(HumanLegsCount == 1)
            OurHumanLegAnimator.enabled = false;
            if(HumanLegsCount == 3)
            OurHumanLegAnimator.enabled = true;
            if(HumanLegsCount == 5)
            OurHumanLegAnimator.enabled = false;
            if(HumanLegsCount >= 9)
            {
                HumanLegs = false;
                OurHumanLegAnimator.enabled = true;
            }
        }
    }

    /// <summary>
    /// Freezes every animation state of both characters and stops any agent that has a path.
    /// Nothing happens if the slot holds neither a living human nor a living zombie.
    /// </summary>
    public virtual void MakePause (int AnimalKillNo)
    {
        if(!HumanAlive && !ZombieAlive)
        return;

        AllPause = true;
        foreach (AnimationState State in HumanAnimation) {
            State.speed = 0;
        }
        foreach (AnimationState State  in ZombieAnimation) {
            State.speed = 0;
        }

        if(HumanNavMeshAgent.enabled && HumanNavMeshAgent.hasPath)
        HumanNavMeshAgent.Stop(true);

        if(ZombieNavMeshAgent.enabled && ZombieNavMeshAgent.hasPath)
        ZombieNavMeshAgent.Stop(true);
    }

    public virtual void UnPause ()
    {
        if(!HumanAlive && !ZombieAlive)
        return;

        foreach (AnimationState State in HumanAnimation) {
            State.speed = 1;
        }

        // A zombie in the kneeling phase resumes feed-getup at -1.8, so it keeps playing
        // backwards. Every other state goes back to normal speed.
        if(ZombieAlive && ZombieFeed)
        {
          foreach (AnimationState State in ZombieAnimation) {
            State.speed = State.name == "Zomb_Feed-getup" ? -1.8f : 1;
            }
        }
        else
        {
         foreach (AnimationState State in ZombieAnimation) {
            State.speed = 1;
            }
        }
      
        if(HumanNavMeshAgent.enabled && HumanNavMeshAgent.hasPath)
        HumanNavMeshAgent.Resume();

        if(ZombieNavMeshAgent.enabled && ZombieNavMeshAgent.hasPath)
        ZombieNavMeshAgent.Resume();

        AllPause = false;
    }

    /// <summary>
    /// Hides both characters' renderers and living shadows. StartRender re-enables only the
    /// renderers; shadows come back when the LOD or fade code switches them on.
    /// </summary>
    public virtual void StopRender ()
    {
        HumanRenderer.enabled = false;
        HumanShadowRealObj.SetActive(false);
        HumanShadowObj.SetActive(false);
        ZombieRenderer.enabled = false;
        ZombieShadowRealObj.SetActive(false);
		ZombieShadowObj.SetActive(false);
    }

    public virtual void StartRender ()
    {
        HumanRenderer.enabled = true;
        ZombieRenderer.enabled = true;
    }

    public virtual void Main ()
    {

    }

}
