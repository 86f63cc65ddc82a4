// The tutorial scene: the director, the ranger, his weapons and aimer, the marker, the targets
// (bottles at 0,0,20) and the ten pickups on a ring of 5 round the tent (20,0,0).
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialScene
{
	public StarBurstController Sb;
	public MainLoop Main;
	public AIHumanCharacterControllerJS Human;
	public WeaponStateController Weapons;
	public GunAimer Aimer;
	public NavMeshAgent Marker;
	public Transform[] PickUps;

	public TutorialScene(bool zombieGame = false)
	{
		PlayerPrefs.SetInt("ZombieGame", zombieGame ? 1 : 0); // as the loader saves it at boot
		Main = Scenes.Add<MainLoop>("MainLoop");
		Main.Tutorial = true;
		Human = Scenes.Add<AIHumanCharacterControllerJS>("Ranger");
		Human.HumanTransform = Human.transform;
		Weapons = Scenes.Add<WeaponStateController>("Weapons");
		Aimer = Scenes.Add<GunAimer>("GunAimer");
		Marker = new GameObject("StarBurst").AddComponent<NavMeshAgent>();
		Sb = new GameObject("StarBurstController").AddComponent<StarBurstController>();
		Sb.StarBurstObj = Marker.gameObject;
		Sb.StarBurstTransform = Marker.transform;
		Sb.StarBurstNavMeshAgent = Marker;
		Sb.HumanTransform = Human.transform;
		Sb.OurDinoMainLoop = Main;
		Sb.OurWeaponStateController = Weapons;
		Sb.OurGunAimer = Aimer;
		Sb.OurAIHumanCharacterControllerJS = Human;
		Sb.OurTutorialManWeaponState = Scenes.Add<WeaponStateController>("TutorialMan");
		foreach (var f in typeof(StarBurstController).GetFields().Where(f => f.Name.StartsWith("Speech")))
		{
			var hint = new GameObject(f.Name);
			f.SetValue(Sb, hint);
			var tw = "Typewriter" + f.Name[6..^3].Replace("Complete", "CompleteTap");
			typeof(StarBurstController).GetField(tw).SetValue(Sb, hint.AddComponent<TypewriterEffect>());
		}
		Engine.FillReferences(Sb);
		Sb.TargetsShootTransform.position = new Vector3(0, 0, 20);
		Sb.TentPickUpsTransform.position = new Vector3(20, 0, 0);
		PickUps = Sb.PickUpGasObj.Take(3).Concat(Sb.PickUpGunClipsObj.Take(3))
			.Concat(Sb.PickUpMediObj).Concat(Sb.PickUpScrollsObj.Take(3)).Select(o => o.transform).ToArray();
		for (int i = 0; i < 5; i++) Sb.PickUpGasTransform[i] = Sb.PickUpGasObj[i].transform;
		for (int i = 0; i < 4; i++) Sb.PickUpGunClipsTransform[i] = Sb.PickUpGunClipsObj[i].transform;
		for (int i = 0; i < 4; i++) Sb.PickUpScrollsTransform[i] = Sb.PickUpScrollsObj[i].transform;
		Sb.PickUpMediTransform[0] = Sb.PickUpMediObj[0].transform;
		for (int i = 0; i < 10; i++)
			PickUps[i].position = Sb.TentPickUpsTransform.position + Quaternion.Euler(0, 36 * i, 0) * new Vector3(0, 0, 5);
		foreach (var a in new[] { Sb.Zombie1Animation, Sb.Zombie2Animation, Sb.Zombie3Animation }) a.AddClip("Zomb_Die3", 2);
	}

	/// <summary>The one hint showing (its field name without Speech/Obj); fails if not exactly one.</summary>
	public string Hint()
	{
		var shown = typeof(StarBurstController).GetFields().Where(f => f.Name.StartsWith("Speech"))
			.Where(f => ((GameObject)f.GetValue(Sb)).activeSelf).Select(f => f.Name[6..^3]).ToList();
		Assert.Single(shown);
		return shown[0];
	}

	/// <summary>Shoots all bottles and collects the ten pickups: the archery phase.</summary>
	public void ToArchery()
	{
		Engine.Frame();
		Aimer.AllBottlesShot = true;
		Engine.Frame();
		foreach (var p in PickUps) At(p.position);
		Assert.True(Sb.ArcheryDid);
	}

	/// <summary>The ranger steps to a place; one frame runs.</summary>
	public string At(Vector3 p)
	{
		Human.transform.position = p;
		Engine.Frame();
		return Hint();
	}
}
