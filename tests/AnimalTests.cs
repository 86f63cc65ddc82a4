/*
 * Drives the one-animal hunt through its states: spawning and fading in, being shot, fleeing or
 * chasing by its flags, biting the ranger, dying to gas, mines and blasts, standing in water and
 * pausing. Most tests build an AnimalScene, often with a callback that sets flags before
 * references are filled. They run frames and check the AI's flags and the counters on the quest,
 * main loop and ranger. Exact frame counts, such as 20 to fade in and 100 to fade out, pin the
 * pacing.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AnimalTests : HostTest
{
	/// <summary>
	/// done is checked before each frame, so this returns 0 if it already holds. The limit is 1000
	/// frames: a condition never met returns 1000 and fails an equality check instead of hanging.
	/// </summary>
	static int FramesUntil(System.Func<bool> done)
	{
		int n = 0;
		while (!done() && n < 1000) { Engine.Frame(); n++; }
		return n;
	}

	[Fact]
	public void AnAnimalSpawnsNearIsShotToDeathFadesOutAndRespawnsFarther()
	{
		// Start is not used here, so the test can see the hidden animal before it fades in.
		var s = new AnimalScene();
		Engine.Frame();
		s.Animals.BroadcastMessage("Restart");
		// The ranger is at the origin, so only the spawns at 50 to 80 fall in this range.
		Assert.InRange(Vector3.Distance(s.Pos, s.Ranger.position), 45, 85);
		Assert.False(s.AI.AnimalObj.activeSelf);
		Assert.Equal(20, FramesUntil(() => s.AI.AnimalFadeDead >= 1));
		Assert.True(s.AI.AnimalObj.activeSelf);
		Assert.Same(s.AI.AnimalMaterial, s.AI.AnimalRenderer.material);

		// A gun shot adds 1 to the count. Two shots make it flee, and the third starts its death.
		s.FireAtAnimal();
		s.FireAtAnimal();
		Assert.Equal(2, s.AI.AnimalHitCount);
		Assert.True(s.AI.AnimalRunAwayRanger);
		Assert.False(s.AI.AnimalDying);
		s.FireAtAnimal();
		Assert.True(s.AI.AnimalDying);
		Assert.Equal(1, s.Human.BoneRewardCount);
		Assert.Equal(s.Pos, s.Human.BoneStartTransform.position);
		Assert.Equal(3, s.Quest.AnimalKilledNo);
		Assert.True(s.Quest.QuestComplete);
		// The award of 40 matches XpAddValue.
		Assert.Equal(40, s.Main.AwardTotal);
		Assert.True(s.AI.AnimalAnimation.IsPlaying("Die"));

		Assert.True(Engine.RunUntil(() => s.AI.AnimalDead, 60)); // clip over: stats, first fade step
		Assert.Equal(1, s.Main.AnimalKills[5]);
		// One step of 0.01 takes alpha from 1 to 0.99. AnimalDead then clears 100 frames later.
		Assert.Equal(0.99f, s.AI.AnimalFadeMaterial.color.a, 4);
		Assert.Equal(100, FramesUntil(() => !s.AI.AnimalDead));
		// It respawns at one of the 165 to 195 points, farther than the first spawn.
		Assert.InRange(Vector3.Distance(s.Pos, s.Ranger.position), 160, 200);
		Engine.Frame();
		Assert.False(s.AI.AnimalObj.activeSelf);
		Assert.Equal(0, s.AI.AnimalHitCount);
	}

	/// <summary>
	/// The ranger at x = -300 is out of view, with the points at -105 to -135 still 165 to 195
	/// away. The body hides on the next frame and stays put through 93 more. On the 94th frame it
	/// moves, unless it is the quest animal with the tracker unlocked; then it stays and the
	/// tracker points straight at it, with a dot of 1 to three places.
	/// </summary>
	[Theory]
	[InlineData(9, true)]
	[InlineData(3, false)] // the quest animal stays for the tracker
	public void OutOfViewItHidesAndStayingTooFarMovesItOutsideTheView(int questNo, bool moves)
	{
		var s = new AnimalScene().Start();
		s.Quest.AnimalQuestNo = questNo;
		s.Main.StarBurstTrackerUnlocked = true;
		s.Ranger.position = new Vector3(-300, 0, 0);
		Engine.Frame();
		Assert.False(s.AI.AnimalObj.activeSelf);
		var at = s.Pos;
		Engine.Run(93);
		Assert.Equal(at, s.Pos);
		Engine.Frame();
		Assert.Equal(moves, at != s.Pos);
		if (moves) Assert.InRange(Vector3.Distance(s.Pos, s.Ranger.position), 160, 200);
		else Assert.Equal(1, Vector3.Dot(s.Main.TrackerTransform.forward, (s.Pos - s.Main.TrackerTransform.position).normalized), 3);
	}

	/// <summary>
	/// The ranger stands 5 away. On foot the animal uses AnimalScaredOfRanger; in the jeep it uses
	/// the jeep flag. With move-only detection a still ranger leaves it idle, and a speed of 2
	/// makes it flee.
	/// </summary>
	[Theory]
	[InlineData(true, false, true, false, 0, "flee")]
	[InlineData(false, true, true, false, 0, "chase")]
	[InlineData(true, false, false, false, 0, "chase")] // in the jeep its jeep flag rules
	[InlineData(false, true, false, false, 0, "flee")]
	[InlineData(true, true, true, true, 0, "idle")] // sees only movement
	[InlineData(true, true, true, true, 2, "flee")]
	public void TheRangerCloseMakesItFleeOrChaseByItsFlags(bool scared, bool scaredInJeep, bool onFoot, bool moveOnly, float rangerSpeed, string then)
	{
		var s = new AnimalScene(a =>
		{
			a.AnimalScaredOfRanger = scared;
			a.AnimalScaredOfRangerJeep = scaredInJeep;
			a.AnimalDetectsMoveOnly = moveOnly;
		}).Start();
		s.Human.RangerOutofJeep = onFoot;
		s.Ranger.GetComponent<CharacterController>().velocity = new Vector3(rangerSpeed, 0, 0);
		s.PutRanger(new Vector3(0, 0, 5));
		Engine.Frame();
		Assert.Equal(then == "flee", s.AI.AnimalRunAwayRanger);
		Assert.Equal(then == "chase", s.AI.AnimalChaseRanger);
		Assert.Equal(then == "idle", s.AI.AnimalIdle);
	}

	[Fact]
	public void AStandingChaserRunsAtTheRangerAndBitesWithinItsChaseTime()
	{
		var s = new AnimalScene(a => a.AnimalScaredOfRanger = false).Start();
		// At 100 away the animal settles to a stop. At 6 it starts chasing, and the bite must land
		// within AnimalChaseTimeMax frames.
		s.PutRanger(new Vector3(0, 0, 100));
		Assert.True(Engine.RunUntil(() => s.AI.AnimalStandIdle && s.AI.AnimalNavMeshAgent.isStopped, 1000));
		s.PutRanger(new Vector3(0, 0, 6));
		Engine.Frame();
		Assert.True(s.AI.AnimalChaseRanger);
		Assert.True(Engine.RunUntil(() => s.Main.RangerHealth < s.Main.RangerHealthMax, s.AI.AnimalChaseTimeMax));
	}

	[Theory]
	[InlineData(40, new[] { 100, 60, 20, 0 })]
	[InlineData(0, new[] { 100 })] // no damage: the catch kills at once
	public void AChaserCatchesTheRangerAndHisHealthDropsUntilHeDies(int damage, int[] healths)
	{
		var s = new AnimalScene(a =>
		{
			a.AnimalScaredOfRanger = false;
			a.AnimalRushAttack = true;
			a.AnimalAttackDamage = damage;
		}).Start();
		s.PutRanger(new Vector3(0, 0, 5));
		// seen keeps the starting health and then each new value once. With 40 damage that gives
		// 100, 60, 20, then 0 where 20 - 40 would be -20.
		var seen = new List<int> { s.Main.RangerHealth };
		Assert.True(Engine.RunUntil(() =>
		{
			if (seen[seen.Count - 1] != s.Main.RangerHealth) seen.Add(s.Main.RangerHealth);
			return s.Human.RangerDead;
		}, 2000));
		Assert.Equal(healths, seen);
	}

	/// <summary>
	/// The data fits death at a count of 3. A gun shot adds 1, so 3 shots; a bow shot adds 0.75, so
	/// 4 shots. A body shot on an animal that can hide adds nothing and sends it into hiding. A
	/// head shot counts even then.
	/// </summary>
	[Theory]
	[InlineData(false, false, "Body", false, 3, 1f)]
	[InlineData(true, false, "Body", false, 4, 0.75f)]
	[InlineData(false, true, "Body", false, 3, 1f)]
	[InlineData(false, false, "Body", true, 0, 0f)] // hides instead
	[InlineData(false, false, "Head", true, 3, 1f)]
	public void EachHitCountsAndAHitThatDoesNotKillMakesItRunHurtOrHide(bool bow, bool canHurt, string part, bool canHide, int shotsToDie, float firstHit)
	{
		var s = new AnimalScene(a => { a.AnimalCanHurt = canHurt; a.AnimalCanHide = canHide; }).Start();
		s.AI.AnimalColObj.tag = part;
		s.FireAtAnimal(bow);
		Assert.Equal(firstHit, s.AI.AnimalHitCount);
		Assert.False(s.AI.AnimalIdle);
		Assert.Equal(canHurt, s.AI.AnimalHurt);
		Assert.Equal(firstHit == 0, s.AI.AnimalIntoHide);
		Assert.Equal(firstHit > 0, s.AI.AnimalRunAwayRanger);
		if (firstHit == 0) return;
		for (int i = 1; i < shotsToDie; i++)
		{
			Assert.False(s.AI.AnimalDying);
			s.FireAtAnimal(bow);
		}
		Assert.True(s.AI.AnimalDying);
	}

	/// <summary>
	/// Walk and run speeds are 0, so the distance stays fixed. The data puts the gas's reach
	/// between 4.9 and 5.1, and the mine's and blast's between 5.9 and 6.1. The message argument 2
	/// is the mine index, matching ProxMineTrans[2]. A mine that kills is switched off on both the
	/// AI and the ranger.
	/// </summary>
	[Theory]
	[InlineData("TurnGasOn", 4.9f, true)]
	[InlineData("TurnGasOn", 5.1f, false)]
	[InlineData("TurnMineOn", 5.9f, true)]
	[InlineData("TurnMineOn", 6.1f, false)]
	[InlineData("Explosion", 5.9f, true)]
	[InlineData("Explosion", 6.1f, false)]
	public void GasMinesAndExplosionsKillWithinTheirReach(string message, float distance, bool dies)
	{
		var s = new AnimalScene(a => a.AnimalWalkSpeed = a.AnimalRunSpeed = 0).Start();
		var at = s.Pos + new Vector3(distance, 0, 0);
		s.Scene.GasCanisterTrans.position = s.Scene.ProxMineTrans[2].position = at;
		s.Human.ProxMineActive[2] = message == "TurnMineOn";
		if (message == "Explosion") s.Animals.BroadcastMessage(message, at);
		else s.Animals.BroadcastMessage(message, 2);
		Engine.Run(41);
		Assert.Equal(dies, s.AI.AnimalDying);
		if (message == "TurnMineOn") Assert.Equal(!dies, s.AI.ProxMineActive[2] && s.Human.ProxMineActive[2]);
	}

	[Fact]
	public void ARaptorsDeathCountsInItsWaveAndMovesTheWave()
	{
		var s = new AnimalScene(a => a.Raptor = true).Start();
		// One raptor death adds one to the wave count and one bone reward, and moves the wave's
		// spawn away from the zero vector.
		s.Animals.BroadcastMessage("Explosion", s.Pos);
		s.Animals.BroadcastMessage("Explosion", s.Pos); // a second blast finds it dying
		Assert.Equal(1, s.Scene.RaptorDeadCount);
		Assert.Equal(1, s.Human.BoneRewardCount);
		Assert.NotEqual(Vector3.zero, s.Scene.RaptorSpawnTransform.position);
	}

	[Fact]
	public void KilledStandingAnAnimalWithARunningDeathPlaysOutItsDieClip()
	{
		// Standing still, the animal plays Die and not RunDie, and it is not dead 10 frames in.
		var s = new AnimalScene(a => { a.AnimalCanRunDie = true; a.AnimalWalkSpeed = a.AnimalRunSpeed = 0; }).Start();
		s.Animals.BroadcastMessage("Explosion", s.Pos);
		Assert.True(s.AI.AnimalAnimation.IsPlaying("Die"));
		Engine.Run(10);
		Assert.False(s.AI.AnimalDead);
		Assert.True(Engine.RunUntil(() => s.AI.AnimalDead, 60));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WaterUnderItSplashesAndACrocSwims(bool croc)
	{
		// The Raycast stub treats the water's collider as a flat plane at y = -1. The splash is
		// expected 0.03 above it, at -0.97, and only a croc swims.
		var s = new AnimalScene(a => a.Sarcosuchus = croc).Start();
		s.Water.SetActive(true);
		Engine.Run(40);
		Assert.True(s.AI.AnimalWaterSplashStanding.activeSelf);
		Assert.Equal(-0.97f, s.AI.AnimalSplashStandTransform.position.y, 3);
		Assert.Equal(croc, s.AI.AnimalSwim && s.AI.AnimalAnimation.IsPlaying("SlowSwim"));
	}

	[Theory]
	[InlineData(20, true)]
	[InlineData(30, false)]
	public void ANearMissStartlesIt(float off, bool startles)
	{
		// The data puts the startle reach between 20 and 30 from the miss point.
		var s = new AnimalScene().Start();
		s.Fire(null, s.Pos + new Vector3(off, 0, 0));
		Assert.Equal(startles, s.AI.AnimalRunAwayRanger);
	}

	[Theory]
	[InlineData(999, true)]
	[InlineData(7, false)] // the killed animal that sent it
	public void MakePauseFreezesAllButTheSenderAndUnPauseResumes(int sender, bool freezes)
	{
		// At 7 away a fearless animal chases, so it moves. A sender of 7 equals AnimalUniqueNo,
		// the animal that was killed, so it keeps moving. Any other sender freezes both movement
		// and locomotion speed until UnPause.
		var s = new AnimalScene(a => a.AnimalScaredOfRanger = false).Start();
		s.PutRanger(new Vector3(0, 0, 7));
		Engine.Frame();
		s.Animals.BroadcastMessage("MakePause", sender);
		var at = s.Pos;
		Engine.Run(10);
		Assert.Equal(freezes, Vector3.Distance(at, s.Pos) < 0.01f);
		Assert.Equal(freezes, s.AI.AnimalAnimation["locomotion"].speed == 0);
		s.Animals.BroadcastMessage("UnPause");
		at = s.Pos;
		Engine.Run(10);
		Assert.True(Vector3.Distance(at, s.Pos) > 0.5f);
	}
}
