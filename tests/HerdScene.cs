// The hunt scene for the canyon herd and the flyer: AreaParts wired to the main scripts, the ranger,
// the canyon triggers and a jeep driver's collider; each animal's code object sits under the
// always-active AnimalsObj apart from the body it hides.
using System;
using UnityEngine;

public class HerdScene
{
	public readonly MainLoop Main;
	public readonly Quest Quest;
	public readonly SceneController Scene;
	public readonly AIHumanCharacterControllerJS Ranger;
	public readonly GunAimer Aimer;
	public readonly GameObject Animals = new GameObject("AnimalsObj");
	public readonly CanyonRun RunOn;
	public readonly CanyonRunOff RunOff;
	public readonly Collider Driver = Engine.Create("JeepDriver", null, typeof(BoxCollider)).GetComponent<Collider>();

	public HerdScene()
	{
		var parts = Scenes.Add<GameControlScripts>("AreaParts", "AreaParts");
		parts.OurDinoMainLoop = Main = Scenes.Add<MainLoop>("MainLoop");
		parts.OurQuest = Quest = Scenes.Add<Quest>("Quest");
		parts.OurSceneController = Scene = Scenes.Add<SceneController>("SceneController");
		parts.OurHumanAI = Ranger = Scenes.Add<AIHumanCharacterControllerJS>("Ranger");
		parts.OurGunAimer = Aimer = Scenes.Add<GunAimer>("GunAimer");
		Main.FindParts();
		Main.RangerHealth = Main.RangerHealthMax;
		Scene.AnimalsObj = Animals;
		Scene.RangerTransform = Ranger.HumanTransform;
		Driver.gameObject.tag = "JeepDriver";
		RunOn = Scenes.Add<CanyonRun>("CanyonRun");
		RunOn.AnimalsObj = Animals;
		RunOn.OurDinoMainLoop = Main;
		RunOff = Scenes.Add<CanyonRunOff>("CanyonRunOff");
		RunOff.AnimalsObj = Animals;
	}

	public static Transform[] Points(params float[] xz)
	{
		var t = new Transform[xz.Length / 2];
		for (int i = 0; i < t.Length; i++) (t[i] = new GameObject("Point" + i).transform).position = new Vector3(xz[2 * i], 0, xz[2 * i + 1]);
		return t;
	}

	static GameObject Part(string name, Transform parent, params Type[] types) { return Engine.Create(name, parent, types); }

	/// <summary>A canyon animal of shop slot no; its body holds the agent, clips, renderer and hit box.</summary>
	public AICanyonCharacterController Canyon(int no)
	{
		var code = Part("Canyon" + no, Animals.transform);
		var body = Part("Body" + no, code.transform, typeof(Animation), typeof(NavMeshAgent), typeof(SkinnedMeshRenderer), typeof(BoxCollider), typeof(Rigidbody));
		var a = code.AddComponent<AICanyonCharacterController>();
		a.AnimalNo = a.AnimalTypeNo = a.AnimalQuestNo = no;
		a.XpAddValue = 25;
		a.AnimalCodeObj = code;
		a.AnimalObj = body;
		a.AnimalTransform = body.transform;
		a.AnimalAnimation = body.GetComponent<Animation>();
		a.AnimalNavMeshAgent = body.GetComponent<NavMeshAgent>();
		a.AnimalRenderer = body.GetComponent<Renderer>();
		a.AnimalCollider = body.GetComponent<Collider>();
		a.AnimalRigidbody = body.GetComponent<Rigidbody>();
		a.AnimalsObj = Animals;
		a.GasCanister = Scene.GasCanisterTrans;
		a.OurDinoMainLoop = Main;
		a.OurQuest = Quest;
		a.OurSceneController = Scene;
		a.OurAIHumanCharacterController = Ranger;
		a.OurGunAimer = Aimer;
		foreach (var clip in new[] { "Run", "Walk", "Idle" }) a.AnimalAnimation.AddClip(clip, 1).wrapMode = WrapMode.Loop;
		a.AnimalAnimation.AddClip("Die", 0.5f);
		Engine.FillReferences(a);
		return a;
	}

	/// <summary>The flyer of shop slot no, with a ragdoll that shares the ragdoll fade material.</summary>
	public AIPteradactylCharacterController Flyer(int no)
	{
		var code = Part("Flyer", Animals.transform);
		var obj = Part("FlyerObj", Animals.transform, typeof(Animation));
		var mesh = Part("FlyerMesh", obj.transform, typeof(SkinnedMeshRenderer));
		var col = Part("FlyerCol", obj.transform, typeof(BoxCollider), typeof(Rigidbody));
		var rag = Part("FlyerRagdoll", null, typeof(SkinnedMeshRenderer));
		var ragdoll = code.AddComponent<RagdollInstantiator>();
		ragdoll.Ragdoll = rag;
		ragdoll.BodyObj = mesh;
		var f = code.AddComponent<AIPteradactylCharacterController>();
		f.AnimalShopNo = no;
		f.AnimalAttackDamage = 10;
		f.XpAddValue = 40;
		f.AnimalCodeObj = code;
		f.PterdactylObj = obj;
		f.Pterdactyl = obj.transform;
		f.PterdactylLookAt = Part("FlyerLook", obj.transform).transform;
		f.PterdactylBodyObj = mesh;
		f.PterdactylColObj = col;
		f.PterdactylAnimation = obj.GetComponent<Animation>();
		f.PterdactylRenderer = mesh.GetComponent<Renderer>();
		f.PterdactylRagRenderer = rag.GetComponent<Renderer>();
		f.PterdactylRigidbody = col.GetComponent<Rigidbody>();
		f.OurRagdollInstantiator = ragdoll;
		foreach (var clip in new[] { "PteradactylFlap", "PteradactylGlide", "PteradactylAttack" }) f.PterdactylAnimation.AddClip(clip, 1).wrapMode = WrapMode.Loop;
		Engine.FillReferences(f);
		f.PterdactylRagRenderer.material = f.FadeRagPterdactylMat;
		return f;
	}

	/// <summary>The hunt starts: first frame (Awake, Start), then every animal is told UpdateOn and Restart.</summary>
	public void Begin()
	{
		Engine.Frame();
		Animals.BroadcastMessage("UpdateOn", SendMessageOptions.DontRequireReceiver);
		Animals.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The shot's ray struck this collider; the gun's message reaches every animal.</summary>
	public void Shoot(Collider hit, Vector3 point)
	{
		Aimer.RayHitSomething = new RaycastHit { collider = hit, point = point };
		Animals.BroadcastMessage("OnFire", point, SendMessageOptions.DontRequireReceiver);
	}
}
