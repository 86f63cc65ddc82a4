/*
 * These tests drive the StarBurstController tutorial director inside a TutorialScene. They move
 * the ranger with At, which runs one frame and returns the single visible hint, and set the
 * weapon, aimer and hit flags the director reads each frame. Later tests cover other scene scripts
 * on their own: Core's waypoint lists and gull spawns, the island's tutorial scenery, ranger
 * holstering, python movement and static batching. Core keeps its counters in static fields, so
 * those tests reset them first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : HostTest
{
	/// <summary>
	/// A spot three units short of the bottles at (0,0,20). The tests treat standing here as having
	/// reached the bottles.
	/// </summary>
	static readonly Vector3 Bottles = new Vector3(0, 0, 17);

	[Fact]
	public void TutorialLeadsFromBottlesToPickupsToArchery()
	{
		var s = new TutorialScene();
		Assert.Equal("Moving", s.At(Vector3.zero));
		Assert.True(s.Weapons.UnlimitedClips);
		// After 40 frames the marker is heading for the targets and is partway there, between z 2
		// and 17.
		Engine.Run(40);
		Assert.Equal(s.Sb.TargetsShootTransform.position, s.Marker.destination);
		Assert.InRange(s.Marker.transform.position.z, 2, 17);
		Assert.Equal("SelectHandGun", s.At(Bottles));
		Assert.False(s.Marker.gameObject.activeSelf);
		s.Weapons.gunOn = true;
		Assert.Equal("ShootBottles", s.At(Bottles));
		// The hint follows the bottle count: 1 shows DoubleTap, 2 and 3 show Sensitivity. Only
		// AllBottlesShot moves on to the pickups.
		s.Aimer.BootleShotCount = 1;
		Assert.Equal("DoubleTap", s.At(Bottles));
		s.Aimer.BootleShotCount = 2;
		Assert.Equal("Sensitivity", s.At(Bottles));
		s.Aimer.BootleShotCount = 3;
		Assert.Equal("Sensitivity", s.At(Bottles));
		s.Aimer.AllBottlesShot = true;
		Assert.Equal("PickUps", s.At(Bottles));
		Assert.All(s.PickUps, p => Assert.True(p.gameObject.activeSelf));
		// The marker returns after 100 frames, this time heading for the tent ring.
		Engine.Run(100);
		Assert.True(s.Marker.gameObject.activeSelf);
		Assert.Equal(s.Sb.TentPickUpsTransform.position, s.Marker.destination);
		// Hints follow the order TutorialScene builds PickUps: three gas, three clips, one
		// medikit, two scrolls. The tenth pickup gives Archery.
		var hints = new[] { "Gas", "Gas", "Gas", "GunClips", "GunClips", "GunClips", "MediKits", "Scrolls", "Scrolls", "Archery" };
		for (int i = 0; i < 10; i++)
		{
			Assert.Equal(hints[i], s.At(s.PickUps[i].position));
			Assert.False(s.PickUps[i].gameObject.activeSelf);
		}
		// Sounds play only for the first seven pickups, at their positions. The scrolls play none.
		Assert.Equal(s.PickUps.Take(7).Select(p => p.position), AudioSource.ClipsPlayedAtPoint.Select(c => c.position));
		Assert.True(s.Sb.AllArcheryObj.activeSelf);
		Assert.False(s.Sb.AllBottlesObj.activeSelf || s.Sb.AllBoxesObj.activeSelf || s.Sb.AllZombieObj.activeSelf);
		Assert.Equal("SelectCompoundBow", s.At(Bottles));
		s.Weapons.CompoundBowOn = true;
		Assert.Equal("ShootArrows", s.At(Bottles));
		// Three hits and hiding the archery touch UI complete the tutorial, and the completion
		// typewriter restarts once.
		s.Human.TutorialArcheryHits = 3;
		s.Human.TouchScreenArcheryObj.SetActive(false);
		Assert.Equal("Complete", s.At(Bottles));
		Assert.Equal(1, s.Sb.TypewriterCompleteTap.ResetCount);
	}

	[Theory]
	[InlineData("SpeechMoving")]
	[InlineData("SpeechSelectHandgun")]
	[InlineData("SpeechSelectSensitivity")]
	[InlineData("SpeechSelectCompoundBow")]
	[InlineData("SpeechShootBottles")]
	[InlineData("SpeechDoubleTap")]
	[InlineData("SpeechComplete")]
	[InlineData("SpeechShootArrows")]
	[InlineData("SpeechPickUps")]
	[InlineData("SpeechGas")]
	[InlineData("SpeechGunClips")]
	[InlineData("SpeechMediKits")]
	[InlineData("SpeechScrolls")]
	[InlineData("SpeechArchery")]
	[InlineData("SpeechZombie")]
	public void EachHintHidesTheOthersAndStartsTypingOnce(string speech)
	{
		// Each Speech method is called twice: first with every hint hidden, then with every hint
		// shown. Both calls must leave the same single hint visible. A total typing reset count of
		// 1 shows that the second call started no new typing.
		var s = new TutorialScene();
		var hints = typeof(StarBurstController).GetFields().Where(f => f.Name.StartsWith("Speech")).Select(f => (GameObject)f.GetValue(s.Sb)).ToList();
		var call = typeof(StarBurstController).GetMethod(speech);
		hints.ForEach(h => h.SetActive(false));
		call.Invoke(s.Sb, null);
		var shown = s.Hint();
		hints.ForEach(h => h.SetActive(true));
		call.Invoke(s.Sb, null);
		Assert.Equal(shown, s.Hint());
		Assert.Equal(1, hints.Sum(h => h.GetComponent<TypewriterEffect>().ResetCount));
	}

	[Fact]
	public void PhasesComeInOrder()
	{
		var s = new TutorialScene();
		// The bow and the three hits are set up front to show they cannot skip earlier phases.
		s.Weapons.CompoundBowOn = true;
		s.Human.TutorialArcheryHits = 3;
		s.Human.TouchScreenArcheryObj.SetActive(false);
		foreach (var p in s.PickUps) Assert.Equal("Moving", s.At(p.position));
		Assert.Equal("SelectHandGun", s.At(Bottles));
		// Pickups visited before the bottles are ignored, so the count stays 0.
		Assert.Equal(0, s.Sb.PickUpCount);
		s.Aimer.AllBottlesShot = true;
		Engine.Frame();
		// The director consumes AllBottlesShot and clears it in the same frame it acts on it.
		Assert.False(s.Aimer.AllBottlesShot);
		Assert.Equal("PickUps", s.At(Bottles));
		foreach (var p in s.PickUps.Take(9)) s.At(p.position);
		// Nine pickups are not enough: the hint stays PickUps and archery has not started until
		// the tenth.
		Assert.Equal("PickUps", s.At(Bottles));
		Assert.False(s.Sb.ArcheryDid);
		Assert.Equal("Archery", s.At(s.PickUps[9].position));
		Assert.Equal("Complete", s.At(Bottles));
	}

	[Fact]
	public void OutsideTheTutorialUpdateDoesNothing()
	{
		// With Tutorial off, Update makes no changes: the flag is left set, clips are not
		// unlimited and pickups stay hidden.
		var s = new TutorialScene();
		s.Main.Tutorial = false;
		Engine.Frame();
		s.Aimer.AllBottlesShot = true;
		Assert.Equal("Moving", s.At(Bottles));
		Assert.True(s.Aimer.AllBottlesShot);
		Assert.False(s.Weapons.UnlimitedClips || s.PickUps[0].gameObject.activeSelf);
	}

	[Theory]
	[InlineData(false, "ShootArrows")]
	[InlineData(true, "Zombie")]
	public void ArcheryPhaseShowsTheTargetsOfTheGame(bool zombieGame, string hint)
	{
		// The ZombieGame pref written by TutorialScene decides whether the zombie group or the
		// archery group is shown. Going back to a pickup spot keeps the Archery hint.
		var s = new TutorialScene(zombieGame);
		s.ToArchery();
		Assert.Equal(zombieGame, s.Sb.AllZombieObj.activeSelf);
		Assert.Equal(!zombieGame, s.Sb.AllArcheryObj.activeSelf);
		Assert.Equal("Archery", s.At(s.PickUps[0].position));
		Assert.True(s.Marker.gameObject.activeSelf);
		s.Weapons.CompoundBowOn = true;
		Assert.Equal(hint, s.At(Bottles));
	}

	[Fact]
	public void DeadZombiesFallAndThreeHitsEndTheTutorial()
	{
		var s = new TutorialScene(true);
		s.ToArchery();
		// Only zombie 2 is flagged dead, so only it plays Zomb_Die3 and loses its collider. With
		// the bow off, the hint stays SelectCompoundBow.
		s.Human.Zombie2Dead = true;
		s.Human.TutorialArcheryHits = 3;
		Assert.Equal("SelectCompoundBow", s.At(Bottles));
		Assert.True(s.Sb.Zombie2Animation.IsPlaying("Zomb_Die3"));
		Assert.False(s.Sb.Zombie2ColObj.activeSelf);
		Assert.True(s.Sb.Zombie1ColObj.activeSelf && s.Sb.Zombie3ColObj.activeSelf);
		Assert.False(s.Sb.Zombie1Animation.isPlaying || s.Sb.Zombie3Animation.isPlaying);
		// Hiding the touch UI with three hits ends the tutorial without the bow, and the two
		// remaining zombies then die too.
		s.Human.TouchScreenArcheryObj.SetActive(false);
		Assert.Equal("Complete", s.At(Bottles));
		Assert.True(s.Sb.Zombie1Animation.IsPlaying("Zomb_Die3") && s.Sb.Zombie3Animation.IsPlaying("Zomb_Die3"));
		Assert.False(s.Sb.Zombie1ColObj.activeSelf || s.Sb.Zombie3ColObj.activeSelf);
	}

	[Fact]
	public void CoreListsEachGroupsWaypointsAndSpawnsGullsEveryFiveSeconds()
	{
		// waypointList and BirdOnScene are static and carry over between tests, so they are reset
		// before a Core is added.
		Core.waypointList = new UnityScript.Lang.Array();
		Core.BirdOnScene = 0;
		var core = Scenes.Add<Core>("Core");
		var a = new GameObject("A");
		var b = new GameObject("B");
		var a1 = Engine.Create("a1", a.transform).transform;
		var a2 = Engine.Create("a2", a.transform).transform;
		var b1 = Engine.Create("b1", b.transform).transform;
		core.waypointGroup = new[] { a, b };
		var spawns = new[] { core.Spawn1, core.Spawn2, core.Spawn3, core.Spawn4, core.Spawn5, core.Spawn6 };
		for (int i = 0; i < 6; i++) spawns[i].position = new Vector3(10 * i + 10, 0, 0);
		Engine.Frame();
		// Core builds one inner list per waypoint group, holding that group's children in creation
		// order.
		Assert.Equal(2, Core.waypointList.length);
		Assert.Equal(new object[] { a1, a2 }, ((UnityScript.Lang.Array)Core.waypointList[0]).Cast<object>());
		Assert.Equal(new object[] { b1 }, ((UnityScript.Lang.Array)Core.waypointList[1]).Cast<object>());
		var at = new SortedSet<float>();
		// Each of the twelve gulls appears 245 to 255 frames after the previous one. Renaming each
		// found gull lets Find see the next.
		for (int n = 0; n < 12; n++)
		{
			int from = Engine.FrameCount;
			Assert.True(Engine.RunUntil(() => GameObject.Find("Gull(Clone)") != null, 300));
			Assert.InRange(Engine.FrameCount - from, 245, 255);
			var gull = GameObject.Find("Gull(Clone)");
			at.Add(gull.transform.position.x);
			gull.name = "seen";
		}
		// The SortedSet drops repeated x values, so equality with the six spawn positions shows
		// every spawn was used at least once across the twelve.
		Assert.Equal(new[] { 10f, 20f, 30f, 40f, 50f, 60f }, at);
	}

	[Fact]
	public void GullTimerCountsOnlyBelowTheCap()
	{
		// With BirdOnScene at 4 nothing spawns in 400 frames. Once it drops to 3, the gull appears
		// only after 240 to 255 more frames, so no time was banked at the cap. The static is put
		// back to 0 at the end.
		Core.BirdOnScene = 4;
		var core = Scenes.Add<Core>("Core");
		core.waypointGroup = new GameObject[0];
		Engine.Run(400);
		Assert.Null(GameObject.Find("Gull(Clone)"));
		Core.BirdOnScene = 3;
		Engine.Run(240);
		Assert.Null(GameObject.Find("Gull(Clone)"));
		Engine.Run(15);
		Assert.NotNull(GameObject.Find("Gull(Clone)"));
		Core.BirdOnScene = 0;
	}

	[Fact]
	public void IceAgeIslandHidesItsTutorialSceneryTillTutorialOff()
	{
		var island = Scenes.Add<IceAgeIslandMainLoop>("IceAgeIsland");
		Engine.Frame();
		// The island's tutorial scenery is hidden after the first frame and shown again only by
		// TutorialOff.
		Assert.All(island.TutorialScenearyObj, o => Assert.False(o.activeSelf));
		island.TutorialOff();
		Assert.All(island.TutorialScenearyObj, o => Assert.True(o.activeSelf));
	}

	[Fact]
	public void RangerHolstersADrawnGun()
	{
		var ranger = Scenes.Add<AIRangerCharacterControllerJS>("Ranger");
		ranger.OurWeaponStateController = Scenes.Add<WeaponStateController>("Weapons");
		ranger.OurWeaponStateController.gunOn = true;
		Engine.Frame();
		Assert.False(ranger.OurWeaponStateController.gunOn);
	}

	[Fact]
	public void PythonReachesSnakeDestination()
	{
		var agent = new GameObject("Python").AddComponent<NavMeshAgent>();
		var snake = agent.gameObject.AddComponent<AIPythonCharacterController>();
		snake.AnimalNavMeshAgent = agent;
		snake.SnakeDestination = new GameObject("SnakeDestination").transform;
		snake.SnakeDestination.position = new Vector3(6, 0, 8);
		// FrameCount > 1 stops the wait from passing before the agent has had a frame to get a
		// path. After that the python must end within 0.05 of the destination.
		Assert.True(Engine.RunUntil(() => !agent.hasPath && Engine.FrameCount > 1, 200));
		Assert.True(Vector3.Distance(agent.transform.position, snake.SnakeDestination.position) < 0.05f);
	}

	[Fact]
	public void CombineStaticBatchesItsObject()
	{
		var combine = Scenes.Add<CombineStatic>("Rocks");
		Engine.Frame();
		// Exactly one object, the script's OurObj, is handed to static batching.
		Assert.Equal(new[] { combine.OurObj }, StaticBatchingUtility.Combined);
	}
}
