/*
 * Tests a zombie game scene by building a ZombieScene, stepping the engine frame by frame with
 * Frame, Run or RunUntil, and then checking flags on AIZombieController slots and the shared
 * arrays in Chars. Most tests run one frame before calling Make, then place humans, zombies, the
 * ranger or the jeep on the x axis. RunUntil's frame limit is asserted, so each wait fails the
 * test rather than hanging when the expected state never comes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombieTests : HostTest
{
	/// <summary>
	/// Human in slot 0 at x=40 and zombie in slot 1 three units away, so the zombie reaches and
	/// bites him soon after.
	/// </summary>
	static (ZombieScene z, AIZombieController h, AIZombieController zb) BiteScene()
	{
		var z = new ZombieScene(2);
		Engine.Frame();
		return (z, z.Make(0, true, new Vector3(40, 0, 0)), z.Make(1, false, new Vector3(43, 0, 0)));
	}

	[Fact]
	public void BittenHumanRisesAsThatSlotsZombieWhereHeFell()
	{
		var z = new ZombieScene(2);
		Engine.Frame();
		var walker = z.Make(0, false, new Vector3(30, 0, 0)); // the slot's zombie walks on one Play
		// Wait until the walker's zombie is active before calling Make on slot 0 again.
		Assert.True(Engine.RunUntil(() => walker.ZombieObj.activeSelf, 100));
		var h = z.Make(0, true, new Vector3(40, 0, 0)); // and comes up human on the next
		var zb = z.Make(1, false, new Vector3(43, 0, 0));
		Assert.False(h.ZombieObj.activeSelf);
		Assert.True(Engine.RunUntil(() => h.HumanDying, 600));
		// The fall position is kept so the risen zombie can be checked against it exactly.
		var fell = h.HumanTransform.position;
		Assert.True(z.Chars.HumanBitten[0] && !z.Chars.HumanAlive[0]);
		Assert.True(Engine.RunUntil(() => zb.ZombieFeeding, 200));
		Assert.True(Engine.RunUntil(() => h.ZombieAlive, 1000));
		Assert.False(h.HumanAlive || h.HumanObj.activeSelf);
		Assert.True(h.ZombieObj.activeSelf && z.Chars.ZombieAlive[0]);
		Assert.Equal(fell, h.ZombieTransform.position);
		Assert.True(Engine.RunUntil(() => zb.ZombieFeedGetUp, 200));
	}

	[Fact]
	public void GatesOpenNearTheRangerOnePerAreaAndCloseWhenRangerAndJeepLeave()
	{
		var z = new ZombieScene(0);
		var c = z.Chars;
		for (int g = 0; g < 8; g++)
		{
			// Gates 0–6 sit at x=100..700, one per area, and gate 7 sits at x=708 in area 6 with
			// gate 6, so area 6 has two gates.
			c.GatePoTransform[g].position = c.GateClosePoTransform[g].position = new Vector3(g < 7 ? 100 * (g + 1) : 708, 0, 0);
			c.GateOpenDistance[g] = 10;
			c.GateCloseDistance[g] = 15;
			c.GateAreaNo[g] = g < 7 ? g : 6;
			c.GateAnimation[g].AddClip(c.GateNameOpen[g] = "Open", 1);
			c.GateAnimation[g].AddClip(c.GateNameClose[g] = "Close", 1);
		}
		// Puts the ranger and jeep at the given x positions, then runs that many frames.
		void At(float ranger, float jeep, int frames)
		{
			z.Ranger.transform.position = new Vector3(ranger, 0, 0);
			z.Jeep.transform.position = new Vector3(jeep, 0, 0);
			Engine.Run(frames);
		}
		// While InMenu is set, no gate may open even with the ranger beside it.
		z.Parts.InMenu = true;
		At(704, 704, 100);
		Assert.DoesNotContain(true, c.GateOpen);
		z.Parts.InMenu = false;
		At(704, 704, 100);
		// The ranger at 704 is 4 units from both gate 6 and gate 7, inside the open distance of
		// 10, yet only one gate in the area opens.
		Assert.True(c.GateOpen[6] && c.GateAudio[6].isPlaying && c.GateAreaOpen[6]);
		Assert.False(c.GateOpen[7]);
		// Ranger gone but jeep still at 704, so the gate stays open.
		At(-100, 704, 100);
		Assert.True(c.GateOpen[6]);
		At(-100, -100, 100);
		Assert.False(c.GateOpen[6] || c.GateAreaOpen[6]);
		// At 712 the ranger is 4 units from gate 7 but 12 from gate 6, past its open distance, so
		// only gate 7 opens.
		At(712, -100, 100);
		Assert.True(c.GateOpen[7] && !c.GateOpen[6]);
	}

	[Fact]
	public void ZombieReachingTheRangerKillsHimWithHealthMinus101()
	{
		var z = new ZombieScene(1);
		Engine.Frame();
		var zb = z.Make(0, false, new Vector3(5, 0, 0));
		Assert.True(Engine.RunUntil(() => z.Ranger.RangerDead, 400));
		Assert.True(zb.ZombieKillingHuman);
		Assert.Equal(0, z.Main.RangerHealth);
	}

	[Theory]
	[InlineData(false, true, false)]
	[InlineData(false, false, true)]
	[InlineData(true, true, false)]
	[InlineData(true, false, true)]
	public void HeadShotKillsBodyShotKnocksDown(bool zombie, bool head, bool risesAgain)
	{
		var z = new ZombieScene(1);
		Engine.Frame();
		var s = z.Make(0, !zombie, new Vector3(20, 0, 0));
		Engine.Run(120);
		var col = (zombie ? s.ZombieColObj : s.HumanColObj).GetComponent<Collider>();
		z.Gun.RayHitSomething = new RaycastHit { collider = col };
		// Aims at the head, or one unit below it for a body shot.
		var at = (zombie ? s.ZombieHeadTrans : s.HumanHeadTrans).position - (head ? Vector3.zero : Vector3.up);
		z.Animals.BroadcastMessage("OnFire", at);
		Assert.True(zombie ? s.ZombieDying == head && s.ZombieKnockedGround != head : s.HumanKilled == head && s.HumanDying != head);
		// Only the zombie head shot gives an award, 50.
		Assert.Equal(zombie && head ? 50f : 0f, z.Main.AwardTotal);
		Engine.Run(1000);
		// After 1000 frames the slot is a standing zombie again only in the body-shot rows.
		Assert.Equal(risesAgain, s.ZombieAlive && !s.ZombieKnockedGround);
	}

	[Fact]
	public void AtMostFourHumansRideOnTheSeatsAndStepOutAtTheExit()
	{
		var z = new ZombieScene(5);
		Engine.Frame();
		// Five humans near the jeep, one more than there are seats.
		var humans = Enumerable.Range(0, 5).Select(i => z.Make(i, true, new Vector3(i, 0, 4))).ToList();
		Engine.Run(40);
		z.Jeep.JeepEnter = true;
		Engine.Run(20);
		var riders = humans.Where(h => h.HumanEnterJeep).ToList();
		Assert.Equal(4, riders.Count);
		// Seats are JeepPoTrans[1..4]; sorting parents by name must give index order for this
		// comparison to hold.
		Assert.Equal(Enumerable.Range(1, 4).Select(k => z.Ranger.JeepPoTrans[k]), riders.Select(h => h.HumanTransform.parent).OrderBy(t => t.name));
		Assert.All(riders, h => Assert.Equal(h.HumanTransform.parent.position, h.HumanTransform.position));
		z.Jeep.JeepEnter = false;
		z.Jeep.JeepGettingOut = true;
		// One frame after JeepGettingOut is set, every rider is back under HumanParentObj near the
		// exit point.
		Engine.Frame();
		Assert.All(riders, h => Assert.True(!h.HumanEnterJeep && h.HumanTransform.parent == h.HumanParentObj.transform
			&& Vector3.Distance(h.HumanTransform.position, z.Jeep.JeepHumanExitTrans.position) < 0.5f));
		Assert.Equal(0, z.Chars.JeepPassengersNo);
	}

	[Fact]
	public void PauseWhileKneelingToFeedKeepsOnlyTheFeedClipBackwards()
	{
		var (z, h, zb) = BiteScene();
		Assert.True(Engine.RunUntil(() => zb.ZombieFeed, 600));
		var kneel = zb.ZombieAnimation["Zomb_Feed-getup"];
		z.Animals.BroadcastMessage("MakePause", 999);
		float t = kneel.time;
		Engine.Run(30);
		Assert.True(zb.AllPause && zb.ZombieFeed);
		// The kneel clip's time stays frozen for the 30 paused frames.
		Assert.Equal(t, kneel.time);
		z.Animals.BroadcastMessage("UnPause");
		// On UnPause the kneel clip plays backwards at -1.8, and Zomb_Feed must be back at speed 1
		// once feeding.
		Assert.Equal(-1.8f, kneel.speed);
		Assert.True(Engine.RunUntil(() => zb.ZombieFeeding, 100));
		Assert.Equal(1, zb.ZombieAnimation["Zomb_Feed"].speed);
		Engine.Run(10);
		Assert.True(zb.ZombieAnimation.IsPlaying("Zomb_Feed"));
	}
}
