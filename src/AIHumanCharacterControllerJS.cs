using System;
using UnityEngine;

/// <summary>
/// The ranger. Keeps what the animals ask of him: where he and the jeep are, what his shot hit,
/// which of his mines are live, and his state flags; gives bone rewards and dies.
/// </summary>
[Serializable]
public class AIHumanCharacterControllerJS : MonoBehaviour
{
	public Transform HumanTransform;
	public Transform JeepTransform;
	public Transform[] JeepPoTrans = new Transform[5];
	public GameObject[] JeepPoObj = new GameObject[5];
	public RaycastHit RayHitSomething;
	[Header("Ranger State")]
	public bool RangerReady = true;
	public bool RangerDead;
	public bool RangerCanRun = true;
	public bool RangerInJeep;
	public bool RangerOnlyInJeep;
	public bool RangerOutofJeep = true;
	public Animation HumanAnimation;
	[Header("Rewards")]
	public Transform BoneStartTransform;
	public GameObject BoneRewardObj;
	public int BoneRewardCount;
	[Header("Mines")]
	public bool[] ProxMineActive = new bool[4];
	public GameObject[] ProxMineObj = new GameObject[4];
	[Header("Dino Safari")]
	public Transform[] DinoSafariSpawnTransform;
	[Header("Tutorial")]
	public GameObject TouchScreenArcheryObj;
	public int TutorialArcheryHits;
	public bool Zombie1Dead;
	public bool Zombie2Dead;
	public bool Zombie3Dead;

	/// <summary>
	/// A bone rises where BoneStartTransform was put, the animal's place.
	/// </summary>
	public virtual void BoneReward()
	{
		BoneRewardCount++;
		if (BoneRewardObj != null) Instantiate(BoneRewardObj, BoneStartTransform.position, BoneStartTransform.rotation);
	}

	/// <summary>
	/// The ranger dies, once.
	/// </summary>
	public virtual void OnDie()
	{
		if (RangerDead) return;
		RangerDead = true;
		RangerReady = false;
		RangerCanRun = false;
		if (HumanAnimation != null) HumanAnimation.CrossFade("Die");
	}

	/// <summary>
	/// The mine in slot MineNo has gone off.
	/// </summary>
	public virtual void TurnMineOff(int MineNo)
	{
		ProxMineActive[MineNo] = false;
		if (ProxMineObj[MineNo] != null) ProxMineObj[MineNo].SetActive(false);
	}
}
