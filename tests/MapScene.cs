// The hunt's map/pause scroll (NGUIMessages) as its scene file would hold it, built once the menu has
// handed over to the hunt. GUI objects, markers and tweens are blanks; the game's scripts are wired.
using System;
using UnityEngine;

public static class MapScene
{
	public const int ElephantQuestNo = 1;

	/// <summary>Boots the edition, plays from the menu (a finished tutorial unless asked) and builds the hunt.</summary>
	public static NGUIMessages Hunt(Action<LoadMainLoop> edition, bool tutorial = false)
	{
		PlayerPrefs.SetInt("TutorialNo", tutorial ? 0 : 1);
		var menu = Scenes.BootToMenu(edition);
		Scenes.RunUntilPlayShows(menu);
		menu.PlayClicked();
		var parts = menu.GameScript;
		if (!Engine.RunUntil(() => !menu.MenuScreen && !parts.InMenu, 500)) throw new InvalidOperationException("no hunt");

		var ranger = Scenes.Add<AIHumanCharacterControllerJS>("Ranger");
		ranger.HumanTransform = ranger.transform;
		ranger.transform.position = new Vector3(10, 0, 20);
		var jeepObj = new GameObject("Jeep");
		var jeep = jeepObj.AddComponent<CarMain>();
		jeep.JeepRigidbody = jeepObj.AddComponent<Rigidbody>();
		Engine.FillReferences(jeep);
		jeepObj.transform.position = new Vector3(30, 0, 5);
		var bike = Scenes.Add<BikeMain>("Bike");
		bike.transform.position = new Vector3(-7, 0, 3);
		var horse = Scenes.Add<AHorseCharacterController>("Horse");
		horse.transform.position = new Vector3(4, 0, -9);
		var sc = Scenes.Add<SceneController>("SceneController");
		sc.HumanSpawnTransform = new[] { new GameObject("Spawn").transform }; // where the animals wander to, once unpaused
		sc.HumanSpawnTransform[0].position = new Vector3(50, 0, 100);
		sc.HumanSpawnMax = 1;
		var quest = Scenes.Add<Quest>("Quest");
		quest.AnimalQuestNo = ElephantQuestNo;
		quest.QuestObj.SetActive(false);
		var weapons = Scenes.Add<WeaponStateController>("Weapons");
		weapons.gunOn = true;

		parts.OurQuest = quest;
		parts.OurSceneController = sc;
		parts.OurHumanAI = ranger;
		parts.OurHumanCharacterController = ranger.gameObject.AddComponent<CharacterController>();
		parts.OurGunAimer = Scenes.Add<GunAimer>("GunAimer");
		parts.OurWeaponStateController = weapons;
		parts.OurJeepMain = jeep;
		parts.RangerTransform = ranger.transform;

		// The animals: one safari area (found by the map by tag) holding an elephant with its AI.
		var animals = new GameObject("Animals");
		sc.AnimalsObj = animals;
		var area = new GameObject("SafariAnimals") { tag = "SafariAnimals" };
		area.transform.SetParent(animals.transform, false);
		var elephant = Engine.Create("Elephant", area.transform, typeof(NavMeshAgent), typeof(Animation));
		elephant.transform.position = new Vector3(50, 0, 60);
		var ai = elephant.AddComponent<AICharacterController>();
		ai.AnimalTransform = elephant.transform;
		ai.AnimalNavMeshAgent = elephant.GetComponent<NavMeshAgent>();
		ai.AnimalAnimation = elephant.GetComponent<Animation>();
		ai.AnimalAnimation.AddClip("Idle", 2).wrapMode = WrapMode.Loop;
		ai.AnimalQuestNo = ElephantQuestNo;
		Engine.FillReferences(ai);

		var n = parts.OurDinoMainLoop.OurNGUIMessages;
		n.MapGCObj = new GameObject[36]; // the scene's list: the marker loops run to 35 (the field's default of 30 would throw)
		n.MapScrollObj = new GameObject("MapScroll");
		n.MapScrollAnimation = n.MapScrollObj.AddComponent<Animation>();
		Engine.FillReferences(n);
		// What the map finds while it runs (area parents, animals) is empty in the scene.
		foreach (var f in typeof(NGUIMessages).GetFields())
			if (f.FieldType == typeof(Transform) && !f.Name.StartsWith("MapGC") || f.Name.StartsWith("Game") && f.Name.EndsWith("Obj"))
				f.SetValue(n, null);
		n.MapScrollAnimation.AddClip("ScrollQuestOpen", 1);
		n.MapScrollAnimation.AddClip("ScrollQuestClose", 1);
		n.OurMainLoop = parts.OurDinoMainLoop;
		n.OurUIJoystick = Scenes.Add<UIJoystick>("JoyLeft");
		n.JoyLeftObj = n.OurUIJoystick.gameObject;
		n.OurUIRightJoystick = Scenes.Add<UIJoystick>("JoyRight");
		n.JoyRightObj = n.OurUIRightJoystick.gameObject;
		n.OurJeep = jeep;
		n.OurBike = bike;
		n.OurHorse = horse;
		n.OurQuest = quest;
		n.OurSceneController = sc;
		n.OurAIHumanCharController = ranger;
		n.OurWeaponStateController = weapons;
		n.AnimalsObj = animals;
		n.GameCamera.fieldOfView = 40;
		n.MapRangerTransform = ranger.transform;
		n.MapJeepTransform = jeep.transform;
		n.MapBikeTransform = bike.transform;
		n.MapHorseTransform = horse.transform;
		n.MapSkidooTransform = new GameObject("Skidoo").transform;
		n.MapSkidooTransform.position = new Vector3(-12, 0, 8);
		n.MapAssassinTransform = new GameObject("Assassin").transform;
		n.MapAssassinTransform.position = new Vector3(1, 0, 2);
		n.MapGCAssassinObj = n.MapGCAssassinTransform.gameObject;
		n.MapGCRangerObj = n.MapGCRangerTransform.gameObject;
		n.MapJeepObj = n.MapGCJeepTransform.gameObject;
		n.MapBikeObj = n.MapGCBikeTransform.gameObject;
		n.MapHorseObj = n.MapGCHorseTransform.gameObject;
		n.MapSkidooObj = n.MapGCSkidooTransform.gameObject;
		n.MapGCObj[ElephantQuestNo] = n.MapGCElephantTransform.gameObject;
		// Saved hidden: the scroll, the map and its markers, and the controls shown only when driving.
		foreach (var g in n.MapGCObj) g.SetActive(false);
		foreach (var g in new[] { n.MapScrollObj, n.MapObj, n.MapAllObjects, n.MapQuestObj, n.HomeButtonObj, n.MapGCAssassinObj,
			n.MapGCRangerObj, n.MapJeepObj, n.MapBikeObj, n.MapHorseObj, n.MapSkidooObj, n.DriverSteerGUIObj, n.BrakeGoGUIObj })
			g.SetActive(false);
		Engine.Frame();
		return n;
	}

	public static AICharacterController Elephant(NGUIMessages n)
	{
		return n.AnimalsObj.GetComponentsInChildren<AICharacterController>()[0];
	}
}
