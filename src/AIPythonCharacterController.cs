/*
 * Sends the snake's NavMeshAgent toward the point where SnakeDestination stood when Start ran,
 * then leaves path planning and movement to the agent. The rest is public state that the inspector
 * or other scripts fill in, plus private working values. The remaining per-frame hook has an empty
 * body, so nothing in this class changes the agent's course after Start.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// Snake navigation test. Start is the only method with behaviour; the other fields follow the
/// layout of the other animal controllers.
/// </summary>
[Serializable]
public class AIPythonCharacterController : MonoBehaviour
{
	// Animal Options
	public bool AnimalOn = true;
	public bool AnimalPause;
	public bool GameBegin = true;

	// Animal Unique Identity
	public int AnimalNo;
	public int AnimalUniqueNo;
	public int AnimalWaterNo;
	public int AnimalTypeNo;
	public bool Safari;
	public bool Dinosaur;
	public bool IceAge;

	// Animal Spawns
	public int SpawnMax;
	/// <summary>
	/// Unity serializes this public array, so the 70 empty slots are only the default for a new
	/// component. A size saved in the scene or prefab replaces it.
	/// </summary>
	public Transform[] SpawnTransform = new Transform[70];

	// Animal Sounds
	public bool SfxCanCallOut;
	public bool SfxCanRoar;

	// Ranger States
	Transform Ranger;
	public float RangerDistance;
	public float RangerOverallSpeed;
	public bool RangerDead;
	public bool RangerReady;
	public float RangerAttackDistance;
	/// <summary>
	/// As with every public initializer here, 35 and 50 apply only when no serialized value exists
	/// for the field.
	/// </summary>
	public float RangerAttackDistanceMin = 35;
	public float RangerAttackDistanceMax = 50;

	// Animal States
	public bool Raptor;
	public bool Velociraptor;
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
	public float AnimalAttackDistance = 6;
	public int AnimalRunAwayTime;
	public float AnimalNavNearDistance;
	public float AnimalFadeDead;
	public bool AnimalIdle = true;
	public bool AnimalStandIdle;

	public bool AnimalChaseRanger;
	public bool AnimalRunAwayRanger;
	public bool AnimalCanRunLeap;
	public bool AnimalRunLeap;
	public bool AnimalAttack;
	public bool AnimalJumpAttack;
	public float AnimalAttackMidSlow = 0.5f;
	public float AnimalAttackEndStop = 2.5f;
	public float AnimalKillDistance = 1.5f;
	public bool AnimalCanKill = true;
	public bool AnimalDying;
	public bool AnimalDead;
	public bool AnimalScaredOfRanger;
	public bool AnimalScaredOfRangerJeep;
	public bool AnimalCanRunDie;
	public bool AnimalCanHurt;
	public bool AnimalHurt;
	public bool AnimalDetectsMoveOnly;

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

	// Ragdoll
	public Collider AnimalCollider;
	public Transform AnimalColTrans;
	public GameObject AnimalColObj;
	public Rigidbody AnimalRigidbody;

	// Tail
	public bool AnimalHasTail;
	public Transform AnimalTailColTrans;
	public Rigidbody AnimalTailRigidbody;
	public float TailHitDistance;

	// Animal spawn
	public float AnimalSpawnHeight;

	// Animal Settings
	public float XpAddValue;
	public int AnimalAttackDamage;
	public int AnimalHitCount;
	public int AnimalHitCountDie = 3;
	public int WaterCheckCount;
	public float NearMissDistance = 25;

	public GameObject HitParticles;

	/// <summary>
	/// The fields from here through iLoop are private and not serialized, so each loaded instance
	/// starts them at zero, false or a zero vector.
	/// </summary>
	Vector3 angles;
	float x;
	float y;
	float z;
	Vector3 NavDestination;
	bool HighestVersion;

	int IdleCount;
	int IdleCountMax;

	int rndIntNo;
	int iLoop;

	// Dino Apps
	public MainLoop OurDinoMainLoop;
	public SceneController OurSceneController;
	public AIHumanCharacterControllerJS OurAIHumanCharacterController;
	public CharacterController OurHumanCharacterController;
	public LegAnimator OurLegAnimator;

	// Nav Settings
	public NavMeshAgent AnimalNavMeshAgent;
	public NavMeshAgent JeepRangerNavMeshAgent;
	public GameObject AnimalsObj;

	/// <summary>
	/// Bones 6, 5, 3, 2, 1 and the head each have a matching Ray transform; there is no bone 4
	/// entry.
	/// </summary>
	public Transform SnakeDestination;
	public Transform SankeBone6Ray;
	public Transform SankeBone5Ray;
	public Transform SankeBone3Ray;
	public Transform SankeBone2Ray;
	public Transform SankeBone1Ray;
	public Transform SankeHeadRay;

	public Transform SankeBone6;
	public Transform SankeBone5;
	public Transform SankeBone3;
	public Transform SankeBone2;
	public Transform SankeBone1;
	public Transform SankeHead;

	public float HitDist;

	/// <summary>
	/// The destination is read once, so moving SnakeDestination later does not retarget the agent.
	/// SetDestination only works while the agent sits on a NavMesh.
	/// </summary>
	public virtual void Start()
	{
		// Vector3 is a value type, so NavDestination holds a copy of the position at this moment,
		// not a link to the transform. SnakeDestination and AnimalNavMeshAgent must both be
		// assigned before Start, or these lines throw.
		NavDestination = SnakeDestination.position;
		// The agent takes the point, plans a path and moves the object on later frames by itself.
		// No code here has to drive it each frame.
		AnimalNavMeshAgent.SetDestination(NavDestination);
	}

	/// <summary>
	/// Unity calls this each frame after every Update. The body is empty, so the snake bones get no
	/// per-frame adjustment from this class.
	/// </summary>
	public virtual void LateUpdate()
	{
	}

	/// <summary>
	/// This is not a Unity message, so it runs only if other code calls it.
	/// </summary>
	public virtual void Main()
	{
	}
}
