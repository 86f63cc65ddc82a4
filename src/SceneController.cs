using System;
using UnityEngine;

/// <summary>
/// The hunt's scene: spawn points with the index ranges each kind of animal uses, the animals'
/// parent, the gas canister and mines, and the raptor packs. Raptors come in waves: the first death
/// of a wave moves the wave's spawn point, and the wave's dead count starts over once the whole pack
/// has died.
/// </summary>
[Serializable]
public class SceneController : MonoBehaviour
{
	[Header("Spawns")]
	public Transform[] HumanSpawnTransform;
	public int HumanSpawnMax;
	public int SafariSpawnMin;
	public int SafariSpawnMax;
	public int DinoSpawnMin;
	public int DinoSpawnMax;
	public int IceAgeSpawnMin;
	public int IceAgeSpawnMax;
	public int CrocSpawnMin;
	public int CrocSpawnMax;
	public Transform[] DinoSpawnTransform;
	public int DinoLocalSpawnMax;
	public Transform[] CanyonSpawnTransform;
	public int CanyonSpawnMax;
	public Transform[] CanyonSvannahTransform;
	public int CanyonSvannahMax;
	public Transform[] ZombieSafariSpawnTransform;
	public int ZombieSafariSpawnMin;
	public int ZombieSafariSpawnMax;
	[Header("Raptor Packs")]
	public Transform RaptorSpawnTransform;
	public Transform VelociraptorSpawnTransform;
	public int RaptorPackSize = 3;
	public int VelociraptorPackSize = 3;
	public int RaptorDeadCount;
	public int VelociraptorDeadCount;
	[Header("Scene")]
	public GameObject AnimalsObj;
	public Transform RangerTransform;
	public Transform GasCanisterTrans;
	public Transform[] ProxMineTrans = new Transform[4];
	public bool ShadowsOn;
	public bool HighestVersion;
	public bool MobileVersion;
	public bool GamePaused;

	/// <summary>
	/// A new raptor wave starts at another dinosaur spawn point.
	/// </summary>
	public virtual void NewSpawn()
	{
		RaptorSpawnTransform.position = HumanSpawnTransform[UnityEngine.Random.Range(DinoSpawnMin, DinoSpawnMax)].position;
	}

	public virtual void NewVelociraptorSpawn()
	{
		VelociraptorSpawnTransform.position = HumanSpawnTransform[UnityEngine.Random.Range(DinoSpawnMin, DinoSpawnMax)].position;
	}

	public virtual void RaptorDie()
	{
		RaptorDeadCount++;
		if (RaptorDeadCount >= RaptorPackSize) RaptorDeadCount = 0;
	}

	public virtual void VelociraptorDie()
	{
		VelociraptorDeadCount++;
		if (VelociraptorDeadCount >= VelociraptorPackSize) VelociraptorDeadCount = 0;
	}
}
