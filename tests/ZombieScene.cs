// The zombie scene as its file would hold it: the hunt's parts, the ranger and the jeep, SceneCharacters,
// and under AnimalsObj one slot per AIZombieController (an always-active code object, its bodies apart).
using System.Collections.Generic;
using UnityEngine;

public class ZombieScene
{
	/// <summary>
	/// References kept from construction so tests can reach the wired parts directly.
	/// </summary>
	public GameControlScripts Parts;
	public MainLoop Main;
	public AIHumanCharacterControllerJS Ranger;
	public CarMain Jeep;
	public GunAimer Gun;
	public SceneCharacters Chars;
	public GameObject Animals;
	/// <summary>
	/// One AIZombieController per slot, indexed by slot number, for Make.
	/// </summary>
	public readonly List<AIZombieController> Slots = new List<AIZombieController>();

	public ZombieScene(int slots)
	{
		// Built in dependency order: the parts holder, then the main loop, quest, scene
		// controller, ranger and jeep.
		Parts = Scenes.Add<GameControlScripts>("AreaParts", "AreaParts");
		Parts.OurDinoMainLoop = Main = Scenes.Add<MainLoop>("MainLoop");
		Parts.OurQuest = Scenes.Add<Quest>("Quest");
		var scene = Parts.OurSceneController = Scenes.Add<SceneController>("SceneController");
		Ranger = Parts.OurHumanAI = Scenes.Add<AIHumanCharacterControllerJS>("Ranger");
		// One ranger transform is shared through the chained assignment by the ranger, the parts
		// holder and the scene controller.
		var rt = Ranger.HumanTransform = Parts.RangerTransform = scene.RangerTransform = Ranger.transform;
		Parts.OurHumanCharacterController = Ranger.gameObject.AddComponent<CharacterController>();
		Parts.OurGunAimer = Gun = Ranger.gameObject.AddComponent<GunAimer>();
		Parts.OurWeaponStateController = Ranger.gameObject.AddComponent<WeaponStateController>();
		Jeep = Parts.OurJeepMain = Scenes.Add<CarMain>("Jeep");
		Ranger.JeepTransform = Jeep.transform;
		Jeep.transform.position = new Vector3(0, 0, 10);
		for (int i = 0; i < 5; i++)
		{
			// Five seats under the jeep, at local x from −2 to 2, one unit up and one back.
			Ranger.JeepPoObj[i] = Engine.Create("Seat" + i, Jeep.transform);
			(Ranger.JeepPoTrans[i] = Ranger.JeepPoObj[i].transform).localPosition = new Vector3(i - 2, 1, -1);
		}
		Jeep.JeepHumanExitTrans.SetParent(Jeep.transform, false);
		Jeep.JeepHumanExitTrans.localPosition = new Vector3(3, 0, 0);
		scene.HumanSpawnTransform = new Transform[270];
		// Spawn i sits at yaw i·137.5° and radius 30 + (i mod 8)·10, so radii run from 30 to 100.
		// For example, spawn 9 is at 1237.5° with radius 40.
		for (int i = 0; i < 270; i++)
			(scene.HumanSpawnTransform[i] = new GameObject("Spawn" + i).transform).position =
				Quaternion.Euler(0, i * 137.5f, 0) * new Vector3(0, 0, 30 + i % 8 * 10);
		scene.HumanSpawnMax = scene.SafariSpawnMax = 270;
		Animals = scene.AnimalsObj = new GameObject("AnimalsObj");
		Animals.transform.position = new Vector3(50, 0, 50);
		// FindParts runs only after every part above has been assigned.
		Main.FindParts();
		Parts.InMenu = false;

		Chars = Scenes.Add<SceneCharacters>("SceneCharacters", "SceneCharacters");
		// Both alive counts equal the slot count, and the slots are built last because Slot writes
		// into the Chars transform arrays.
		Chars.HumanAliveNo = Chars.ZombieAliveNo = slots;
		Chars.HumanInAreaDistanceMin = Chars.HumanInAreaDistanceMax = 10;
		Chars.RangerFollowDistanceMin = Chars.RangerFollowDistanceMax = 20;
		Chars.HumanWalkSpeed = Chars.HumanRunSpeed = 1;
		Chars.ZombieWalkSpeed = Chars.ZombieRunSpeed = 2;
		Chars.ZombieXpAddValue = 50;
		for (int i = 0; i < slots; i++) Slots.Add(Slot(i));
	}

	/// <summary>
	/// Builds one slot under AnimalsObj: a root holding a code object and a human body and a zombie
	/// body, both inactive. The slot index is its alive number. FillReferences runs after the
	/// manual wiring.
	/// </summary>
	AIZombieController Slot(int i)
	{
		var root = Engine.Create("Slot" + i, Animals.transform);
		var code = Engine.Create("Code" + i, root.transform);
		var s = code.AddComponent<AIZombieController>();
		s.CodeObj = code;
		s.HumanParentObj = root;
		s.OurSFXController = code.AddComponent<AnimalSFXController>();
		s.HumanAliveNo = s.ZombieAliveNo = i;
		s.HumanObj = Body("Human" + i, root, out s.HumanAnimation, out s.HumanNavMeshAgent, out s.OurHumanLegAnimator,
			out s.HumanRenderObj, out s.HumanMesh, out s.HumanColObj, out s.HumanRigidbody, out s.HumanHeadTrans);
		s.ZombieObj = Body("Zombie" + i, root, out s.ZombieAnimation, out s.ZombieNavMeshAgent, out s.OurZombieLegAnimator,
			out s.ZombieRenderObj, out s.ZombieMesh, out s.ZombieColObj, out s.ZombieRigidbody, out s.ZombieHeadTrans);
		Chars.HumansAliveTransform[i] = s.HumanTransform = s.HumanObj.transform;
		Chars.ZombieAliveTransform[i] = s.ZombieTransform = s.ZombieObj.transform;
		s.HumanRenderer = s.HumanMesh;
		s.ZombieRenderer = s.ZombieMesh;
		s.HumanColTrans = s.HumanColObj.transform;
		s.ZombieColTrans = s.ZombieColObj.transform;
		Engine.FillReferences(s);
		return s;
	}

	static GameObject Body(string name, GameObject root, out Animation anim, out NavMeshAgent agent, out LegAnimator legs,
		out GameObject render, out SkinnedMeshRenderer mesh, out GameObject col, out Rigidbody body, out Transform head)
	{
		// Each body starts inactive. Restart through Make decides which one is used.
		var go = Engine.Create(name, root.transform, typeof(Animation), typeof(NavMeshAgent), typeof(LegAnimator));
		go.SetActive(false);
		anim = go.GetComponent<Animation>();
		foreach (var (clip, length) in new[] { ("Char_Attacked1A", .5f), ("Char_Attacked1B", .5f), ("Char_Attacked1C", .5f),
			("Zomb_Die1", 1f), ("Zomb_Die3", 1f), ("Zomb_GetUp", 1f), ("Zomb_Attack1A", .5f), ("Zomb_Attack1B", 2f),
			("Zomb_Feed-getup", 2.33f), ("Zomb_Feed", 1f) })
			anim.AddClip(clip, length);
		// Only Zomb_Feed loops. Every other clip keeps its default wrap mode.
		anim["Zomb_Feed"].wrapMode = WrapMode.Loop;
		agent = go.GetComponent<NavMeshAgent>();
		legs = go.GetComponent<LegAnimator>();
		render = Engine.Create(name + "Render", go.transform, typeof(SkinnedMeshRenderer));
		mesh = render.GetComponent<SkinnedMeshRenderer>();
		col = Engine.Create(name + "Col", go.transform, typeof(BoxCollider), typeof(Rigidbody));
		body = col.GetComponent<Rigidbody>();
		head = Engine.Create(name + "Head", go.transform).transform;
		// A head marker 1.7 units above the body's origin.
		head.localPosition = new Vector3(0, 1.7f, 0);
		return go;
	}

	/// <summary>Restarts a slot until it is a human (or a zombie), then puts that body at p.</summary>
	public AIZombieController Make(int i, bool human, Vector3 p)
	{
		var s = Slots[i];
		while (s.HumanAlive != human) s.Restart();
		(human ? s.HumanTransform : s.ZombieTransform).position = p;
		return s;
	}
}
