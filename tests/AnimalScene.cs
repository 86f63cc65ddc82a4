// One animal's hunt, built as its scene file would be: the AreaParts scripts, the ranger at the
// origin, spawn points along x, the animal's code object under AnimalsObj and its body apart.
using System;
using UnityEngine;

/// <summary>
/// Builds one hunt in code for the tests. It boots the loader with an edition and waits until the
/// menu scene is requested. It then adds the AreaParts controllers and wires them to one another by
/// hand, puts twelve spawn points on the x axis, and assembles one animal. The animal's code object
/// sits under AnimalsObj; its body, with nav agent, animation, renderer and kinematic collider, is
/// created with no parent. Start broadcasts Restart and waits for the fade-in. Fire and
/// FireAtAnimal fake a ray hit, broadcast the shot message and run one frame.
/// </summary>
public class AnimalScene
{
	public MainLoop Main;
	public Quest Quest;
	public SceneController Scene;
	public AIHumanCharacterControllerJS Human;
	public GunAimer Aimer;
	public WeaponStateController Weapons;
	public GameObject Animals, Water;
	public AICharacterController AI;
	/// <summary>
	/// The ranger stays at the origin unless a test moves it, so the spawn ranges above are
	/// distances from him.
	/// </summary>
	public Transform Ranger => Human.transform;
	/// <summary>
	/// This is the body's position, not the code object's, because the two are separate objects.
	/// </summary>
	public Vector3 Pos => AI.AnimalTransform.position;
	// Spawn points: 45..85 and 160..200 from the origin, 160..200 from x = -300.
	static readonly float[] Spawns = { 50, 60, 70, 80, 165, 175, 185, 195, -105, -115, -125, -135 };

	/// <summary>
	/// kind runs after every default flag below is set and before FillReferences, so a test can
	/// turn the animal into a raptor or a croc, or stop it moving, before anything is wired.
	/// </summary>
	public AnimalScene(Action<AICharacterController> kind = null)
	{
		// The loader saves the edition (Ice Age on Android) at boot; the hunt's MainLoop reads it as it wakes.
		Scenes.Boot(MenuTests.Ed("IceAgeGame AndroidVersion"));
		// Boot only records a scene request. If MenuScene is not asked for within 100 frames this
		// throws, so a test stops here and not on a half-built scene.
		if (!Engine.RunUntil(() => Application.LoadedLevels.Contains("MenuScene"), 100)) throw new InvalidOperationException("no boot");
		var parts = Scenes.Add<GameControlScripts>("AreaParts", "AreaParts");
		Main = parts.OurDinoMainLoop = Scenes.Add<MainLoop>("MainLoop");
		Main.GameScript = parts;
		Main.FarClipPlaneMax = 150;
		Main.RangerHealth = Main.RangerHealthMax; // as VarInit leaves it
		// Index 2 matches AnimalShopNo set below.
		Main.AnimalsUnlocked[2] = true;
		Quest = parts.OurQuest = Scenes.Add<Quest>("Quest");
		// This equals AI.AnimalQuestNo below, so by default this animal is the quest's target; the
		// tests expect its kill to set AnimalKilledNo to 3 and complete the quest.
		Quest.AnimalQuestNo = 3;
		Human = parts.OurHumanAI = Scenes.Add<AIHumanCharacterControllerJS>("Ranger");
		// The tests set this controller's velocity to make the ranger look as if he moves.
		parts.OurHumanCharacterController = Human.gameObject.AddComponent<CharacterController>();
		parts.RangerTransform = Human.HumanTransform = Human.transform;
		Aimer = parts.OurGunAimer = Scenes.Add<GunAimer>("GunAimer");
		Weapons = parts.OurWeaponStateController = Scenes.Add<WeaponStateController>("Weapons");
		Scene = parts.OurSceneController = Scenes.Add<SceneController>("SceneController");
		Scene.RangerTransform = Ranger;
		Scene.HumanSpawnTransform = new Transform[Spawns.Length];
		// Example: Spawns[0] = 50 puts Spawn0 at (50, 0, 0). The human, dino and croc limits all
		// take all twelve points.
		for (int i = 0; i < Spawns.Length; i++)
			(Scene.HumanSpawnTransform[i] = new GameObject("Spawn" + i).transform).position = new Vector3(Spawns[i], 0, 0);
		Scene.HumanSpawnMax = Spawns.Length;
		Scene.DinoSpawnMax = Scene.CrocSpawnMax = Spawns.Length;
		Animals = Scene.AnimalsObj = new GameObject("AnimalsObj");
		// Layer 4 is the layer in AnimalWaterMask (1 << 4 = 16). Placed at y = -1 and inactive,
		// the water is skipped by the Raycast stub, which only sees active objects, until a test
		// turns it on.
		Water = new GameObject("Water") { tag = "Water", layer = 4 };
		Water.AddComponent<BoxCollider>();
		Water.transform.position = new Vector3(0, -1, 0);
		Water.SetActive(false);

		// Because the code object is under AnimalsObj, a message broadcast to Animals reaches the
		// AI and the head-look and sound components beside it.
		var code = Engine.Create("AnimalCode", Animals.transform, typeof(HeadLookController), typeof(AnimalSFXController));
		AI = code.AddComponent<AICharacterController>();
		AI.OurHeadLookController = code.GetComponent<HeadLookController>();
		AI.OurAnimalSFXController = code.GetComponent<AnimalSFXController>();
		Engine.FillReferences(AI.OurAnimalSFXController);
		AI.AnimalCodeObj = code;
		// The body has no parent, so broadcasts to Animals never reach its components.
		var body = AI.AnimalObj = Engine.Create("Animal", null, typeof(NavMeshAgent), typeof(Animation));
		AI.AnimalTransform = body.transform;
		AI.AnimalNavMeshAgent = body.GetComponent<NavMeshAgent>();
		var anim = AI.AnimalAnimation = body.GetComponent<Animation>();
		// Of these clips only locomotion and SlowSwim loop. The others, Die among them, can end,
		// and the death tests wait for that.
		foreach (var clip in new[] { "locomotion", "Die", "RunDie", "Attack", "Hurt", "Hide", "OutHide", "RunLeap", "SlowSwim" })
			anim.AddClip(clip, 1f);
		anim["locomotion"].wrapMode = anim["SlowSwim"].wrapMode = WrapMode.Loop;
		AI.AnimalBodyObj = Engine.Create("Body", body.transform, typeof(SkinnedMeshRenderer));
		AI.AnimalRenderer = AI.AnimalBodyObj.GetComponent<SkinnedMeshRenderer>();
		AI.AnimalColObj = Engine.Create("Collider", body.transform, typeof(BoxCollider), typeof(Rigidbody));
		AI.AnimalColTrans = AI.AnimalColObj.transform;
		AI.AnimalRigidbody = AI.AnimalColObj.GetComponent<Rigidbody>();
		// FireAtAnimal hands this collider to the hit, and RaycastHit.rigidbody finds this body
		// through it.
		AI.AnimalRigidbody.isKinematic = true;
		AI.AnimalShadowObj = Engine.Create("Shadow", body.transform);
		AI.AnimalShadowRealObj = Engine.Create("ShadowReal", body.transform);
		AI.AnimalWaterSplashStanding = Engine.Create("Splash", body.transform);
		AI.AnimalSplashStandTransform = AI.AnimalWaterSplashStanding.transform;
		AI.AnimalCrocWaterDetectTrans = Engine.Create("CrocWaterDetect", body.transform).transform;
		// Parented to the ranger, so the attack point follows him.
		AI.AnimalAttackTransform = Engine.Create("AttackPoint", Ranger).transform;
		AI.AnimalWaterMask = 1 << 4;
		// The tests read these numbers back: AnimalKills[5] after a kill, sender 7 in MakePause,
		// an award of 40 and bites of 40.
		AI.AnimalNo = 5;
		AI.AnimalQuestNo = 3;
		AI.AnimalShopNo = 2;
		AI.AnimalUniqueNo = 7;
		AI.XpAddValue = 40;
		AI.AnimalAttackDamage = 40;
		AI.AnimalScaredOfRanger = AI.AnimalScaredOfRangerJeep = true;
		Scene.GasCanisterTrans = new GameObject("Gas").transform;
		// Only mines 1 to 3 get transforms here; the mine test uses index 2.
		for (int i = 1; i < 4; i++) Scene.ProxMineTrans[i] = new GameObject("Mine" + i).transform;
		kind?.Invoke(AI);
		Engine.FillReferences(AI);
		Engine.FillReferences(Main);
		Engine.FillReferences(Scene);
		Engine.FillReferences(Human);
	}

	/// <summary>The hunt starts: the animals are restarted, then frames run until this one has faded in.</summary>
	public AnimalScene Start()
	{
		// One frame passes before Restart, as in the test that does these steps by hand.
		Engine.Frame();
		Animals.BroadcastMessage("Restart");
		// The fade counter reaches 1 when the fade-in ends; the first test counts 20 frames for
		// it.
		if (!Engine.RunUntil(() => AI.AnimalFadeDead >= 1, 100)) throw new InvalidOperationException("never faded in");
		return this;
	}

	/// <summary>A shot whose ray struck the collider (or nothing), sent to the animals as the gun or bow does.</summary>
	public void Fire(Collider struck, Vector3 point, bool bow = false)
	{
		var hit = new RaycastHit { collider = struck, point = point };
		// The gun's hit is read from the aimer and the bow's from the ranger's AI, so only the one
		// that matches bow gets it. CompoundBowOn is set to match as well.
		if (bow) Human.RayHitSomething = hit; else Aimer.RayHitSomething = hit;
		Weapons.CompoundBowOn = bow;
		Animals.BroadcastMessage(bow ? "OnArrow" : "OnFire", point);
		Engine.Frame();
	}

	/// <summary>
	/// The animal's own collider is struck at the body's position.
	/// </summary>
	public void FireAtAnimal(bool bow = false) { Fire(AI.AnimalColObj.GetComponent<Collider>(), Pos, bow); }

	/// <summary>
	/// The offset is measured from the animal, so the ranger's distance to it is the offset's
	/// length.
	/// </summary>
	public void PutRanger(Vector3 offset) { Ranger.position = Pos + offset; }
}
