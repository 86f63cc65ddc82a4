/*
 * Drives the hunt scene built by HerdScene through the lives of the canyon herd and the flyer.
 * Each test builds a fresh scene, places spawn points and the ranger, unlocks a shop slot, creates
 * the animal and calls Begin, then moves time with Engine.Frame, Run or RunUntil. Trigger calls,
 * shots and broadcast messages (OnFire, TurnGasOn, Explosion, Restart, MakePause, UnPause) play
 * the game's events. The asserts read the animals' state flags, positions and materials and the
 * totals kept by MainLoop and the ranger; HostTest resets the engine around each test.
 */
using UnityEngine;
using Xunit;

public class HerdTests : HostTest
{
	// Canyon mouth at x 0; savannah points 80..120 away and 40 apart.
	static AICanyonCharacterController Herd(HerdScene s, int no = 9)
	{
		// A single canyon spawn point at the origin, which is why the released animal is first
		// found within 0.2 of it.
		s.Scene.CanyonSpawnTransform = HerdScene.Points(0, 0);
		s.Scene.CanyonSpawnMax = 1;
		// Three grazing points at (80,0), (80,40) and (120,0), so a grazing animal ends with x of
		// at least 80, less the agent's stopping slack the test allows.
		s.Scene.CanyonSvannahTransform = HerdScene.Points(80, 0, 80, 40, 120, 0);
		s.Scene.CanyonSvannahMax = 3;
		// The ranger starts 200 units behind the canyon mouth, well outside any reaction range the
		// later steps rely on.
		s.Ranger.HumanTransform.position = new Vector3(-200, 0, 0);
		// Without this unlock the animal stays hidden, as the locked-slot test shows with slot 10.
		s.Main.AnimalsUnlocked[no] = true;
		return s.Canyon(no);
	}

	[Fact]
	public void CanyonRunReleasesTheHerdToGrazeFleeDieAndRunOffHidesIt()
	{
		var s = new HerdScene();
		var c = Herd(s);
		// The quest asks for slot 9, the same number Canyon gives the animal, so its kill
		// completes the quest.
		s.Quest.AnimalQuestNo = 9;
		s.Begin();
		// After Begin the body stays hidden until the jeep driver's collider enters the canyon
		// trigger.
		Assert.False(c.AnimalObj.activeSelf);
		s.RunOn.OnTriggerEnter(s.Driver);
		Assert.True(c.AnimalObj.activeSelf);
		Assert.True(c.AnimalTransform.position.magnitude < 0.2f);
		Assert.True(Engine.RunUntil(() => c.AnimalIdle, 2000));
		Assert.True(c.AnimalTransform.position.x > 77 && c.AnimalNavMeshAgent.isStopped);
		Assert.Same(c.AnimalMaterial, c.AnimalRenderer.material);

		var ranger = s.Ranger.HumanTransform;
		// Ten units from the idle animal makes it run; moving back to -200 returns it to idle.
		ranger.position = c.AnimalTransform.position + new Vector3(0, 0, 10);
		Engine.Frame();
		Assert.True(c.AnimalRun && c.AnimalAnimation.IsPlaying("Run"));
		ranger.position = new Vector3(-200, 0, 0);
		Engine.Frame();
		Assert.True(c.AnimalIdle && !c.AnimalRun);

		// Three hits on the body's collider leave it dying with the Die clip playing.
		for (int i = 0; i < 3; i++) s.Shoot(c.AnimalCollider, c.AnimalTransform.position);
		Assert.True(c.AnimalDying && c.AnimalAnimation.IsPlaying("Die"));
		Assert.Equal(1, s.Ranger.BoneRewardCount);
		Assert.True(s.Quest.QuestComplete);
		// 25 is the XpAddValue set in HerdScene.Canyon.
		Assert.Equal(25, s.Main.AwardTotal);
		Assert.True(Engine.RunUntil(() => c.AnimalFadeMaterial.color.a <= 0, 300));
		Assert.Equal(1, s.Main.AnimalKills[9]);

		// The run-off trigger hides the body again after the kill.
		s.RunOff.OnTriggerEnter(s.Driver);
		Assert.False(c.AnimalObj.activeSelf);
	}

	[Fact]
	public void LockedCanyonAnimalsStayHidden()
	{
		var s = new HerdScene();
		var open = Herd(s, 9);
		var locked = s.Canyon(10);
		s.Begin();
		s.RunOn.OnTriggerEnter(s.Driver);
		Engine.Run(5);
		Assert.True(open.AnimalObj.activeSelf);
		Assert.False(locked.AnimalObj.activeSelf);
	}

	[Fact]
	public void GasKillsOnlyWithinFive()
	{
		var s = new HerdScene();
		var c = Herd(s);
		// The canyon mouth is at the origin, so the canyon is 100 away and the gas has no effect
		// for 60 frames; moving the canyon onto the animal kills it within 45.
		s.Scene.GasCanisterTrans.position = new Vector3(0, 0, 100);
		s.Begin();
		s.RunOn.OnTriggerEnter(s.Driver);
		s.Animals.BroadcastMessage("TurnGasOn", SendMessageOptions.DontRequireReceiver);
		Engine.Run(60);
		Assert.False(c.AnimalDying || c.AnimalDead);
		s.Scene.GasCanisterTrans.position = c.AnimalTransform.position;
		Assert.True(Engine.RunUntil(() => c.AnimalDying, 45));
	}

	// Ranger at (150, 100); one spawn point 14 away, one 350 away, both inside the map box.
	static AIPteradactylCharacterController Sky(HerdScene s)
	{
		// Distances from the ranger: (160,110) is about 14.1 away and (400,350) about 353.6 away.
		s.Scene.DinoSpawnTransform = HerdScene.Points(160, 110, 400, 350);
		s.Scene.DinoLocalSpawnMax = 2;
		s.Ranger.HumanTransform.position = new Vector3(150, 0, 100);
		s.Main.AnimalsUnlocked[30] = true;
		var f = s.Flyer(30);
		s.Begin();
		return f;
	}

	[Fact]
	public void FlyerSwoopsAttacksTheRangerDiesAndRespawns()
	{
		var s = new HerdScene();
		var f = Sky(s);
		// Waiting for the fade value to reach 1 before checking that the flyer moves more than 1
		// unit in 5 frames.
		Assert.True(Engine.RunUntil(() => f.PterdactylFadeDead >= 1, 30));
		var from = f.Pterdactyl.position;
		Engine.Run(5);
		Assert.True(Vector3.Distance(from, f.Pterdactyl.position) > 1);

		// The ranger is put 40 units along the flyer's heading at ground height, which starts a
		// swoop within 5 frames.
		var ahead = f.Pterdactyl.position + f.Pterdactyl.forward * 40;
		s.Ranger.HumanTransform.position = new Vector3(ahead.x, 0, ahead.z);
		Assert.True(Engine.RunUntil(() => f.PterdactylSwoop, 5));
		Assert.True(Engine.RunUntil(() => s.Main.RangerHealth < s.Main.RangerHealthMax, 3000));
		Assert.True(f.PterdactylAttack);
		// The single hit subtracts the 10 damage set in HerdScene.Flyer.
		Assert.Equal(90, s.Main.RangerHealth);

		s.Shoot(f.PterdactylColObj.GetComponent<Collider>(), f.Pterdactyl.position);
		// The shot creates the ragdoll object and hides the body mesh; the test later checks that
		// the ragdoll is destroyed once the flyer respawns.
		var ragdoll = f.OurRagdollInstantiator.RagdollObj;
		Assert.True(ragdoll != null && f.PterdactylDying && !f.PterdactylBodyObj.activeSelf);
		s.Animals.BroadcastMessage("Explosion", f.Pterdactyl.position); // a blast finds it dying
		Assert.Equal(1, s.Ranger.BoneRewardCount);
		// 40 is the flyer's XpAddValue. The counts stay at 1 after the Explosion broadcast, so a
		// dying flyer is not rewarded twice.
		Assert.Equal(40, s.Main.AwardTotal);
		Assert.True(Engine.RunUntil(() => f.PterdactylDead, 5));
		Assert.True(Engine.RunUntil(() => !f.PterdactylDead, 200));
		Engine.Frame();
		Assert.True(ragdoll == null && f.PterdactylBodyObj.activeSelf);
		// Only (400,350) is at least 175 from the ranger at (150,100), so the respawn has to use
		// it.
		Assert.True(Vector3.Distance(f.Pterdactyl.position, s.Ranger.HumanTransform.position) >= 175);
	}

	[Fact]
	public void FarFromTheRangerTheFlyerPatrolsNearItsBox()
	{
		var s = new HerdScene();
		var f = Sky(s);
		// With the ranger far away, the flyer is watched for 30000 frames and must stay inside a
		// box around the two spawn points.
		s.Ranger.HumanTransform.position = new Vector3(5000, 0, 5000);
		for (int i = 0; i < 30000; i++)
		{
			Engine.Frame();
			var at = f.Pterdactyl.position;
			Assert.True(at.x > -100 && at.x < 650 && at.z > -150 && at.z < 600, $"frame {i}: {at}");
		}
	}

	[Fact]
	public void FlyerSpawnsFarAtHeight27AndFadesIn()
	{
		var s = new HerdScene();
		var f = Sky(s);
		// Four Restart calls in a row each place the flyer far away at height 27 with a fully
		// transparent fade material.
		for (int i = 0; i < 4; i++)
		{
			s.Animals.BroadcastMessage("Restart");
			Assert.True(Vector3.Distance(f.Pterdactyl.position, s.Ranger.HumanTransform.position) >= 175);
			Assert.Equal(27, f.Pterdactyl.position.y);
			Assert.Same(f.FadePterdactylMaterial, f.PterdactylRenderer.material);
			Assert.Equal(0, f.FadePterdactylMaterial.color.a);
		}
		Engine.Run(10);
		Assert.Same(f.FadePterdactylMaterial, f.PterdactylRenderer.material);
		// The fade material is still in use 10 frames after Restart and is replaced by the normal
		// material within 15 more.
		Assert.True(Engine.RunUntil(() => f.PterdactylRenderer.material == f.PterdactylMaterial, 15));
	}

	[Fact]
	public void InTheOldSafariTheFlyerSpawnsFromTheRangersSafariPoints()
	{
		// With this flag set, the flyer spawns from the ranger's DinoSafariSpawnTransform list and
		// not from the scene's DinoSpawnTransform.
		PlayerPrefs.SetInt("DinoSafariGame", 1); // saved by the loader
		var s = new HerdScene();
		var xz = new float[260];
		// 130 points along z = 300 with x from 300 to 429, so any point picked leaves z inside the
		// 298 to 302 range.
		for (int i = 0; i < 130; i++) (xz[2 * i], xz[2 * i + 1]) = (300 + i, 300);
		s.Ranger.DinoSafariSpawnTransform = HerdScene.Points(xz);
		s.Main.AnimalsUnlocked[30] = true;
		var f = s.Flyer(30);
		s.Begin();
		Assert.True(f.PterdactylObj.activeSelf);
		Assert.InRange(f.Pterdactyl.position.z, 298, 302);
	}

	[Fact]
	public void PauseFreezesTheFlyerAndItsClips()
	{
		var s = new HerdScene();
		var f = Sky(s);
		Engine.Run(30);
		var flap = f.PterdactylAnimation["PteradactylFlap"];
		// While paused, neither the position nor the time of the Flap clip changes over 10 frames;
		// after UnPause the clip time moves again.
		s.Animals.BroadcastMessage("MakePause", 999);
		var (at, time) = (f.Pterdactyl.position, flap.time);
		Engine.Run(10);
		Assert.Equal(at, f.Pterdactyl.position);
		Assert.Equal(time, flap.time);
		s.Animals.BroadcastMessage("UnPause");
		Engine.Run(10);
		Assert.NotEqual(time, flap.time);
	}
}
