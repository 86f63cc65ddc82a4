/*
 * Gathers waypoint groups into one static list during Awake, then spawns gulls at one of six spawn
 * points each time the five-second timer fills while BirdOnScene is below MaxBird. waypointList is
 * static, so every Core instance shares it and it keeps its entries across scene loads. This class
 * reads BirdOnScene but never changes it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Core : MonoBehaviour
{
	public GameObject[] waypointGroup;	public UnityScript.Lang.Array waypoints;
	[NonSerialized]
	public static UnityScript.Lang.Array waypointList = new UnityScript.Lang.Array();
	[NonSerialized]
	public static int BirdOnScene;
	public Transform Spawn1;
	public Transform Spawn2;
	public Transform Spawn3;
	public Transform Spawn4;
	public Transform Spawn5;
	public Transform Spawn6;
	public float TimeSpawn;
	public GameObject Gull;
	public int MaxBird;
	[NonSerialized]
	public static float heat;	public Core() { MaxBird = 4; }

	public virtual void Awake()
	{
		this.GetWaypoints();
	}
	public virtual void GetWaypoints()
	{
		int i = 0;
		for (; i < waypointGroup.Length; i++)
		{
			Component[] children = waypointGroup[i].GetComponentsInChildren( typeof(Transform) );
			// A new array for each group, so each group becomes its own entry in waypointList.
			waypoints = new UnityScript.Lang.Array();
			foreach ( Component child in children )
			{
				Transform waypoint = (Transform) child;
				// GetComponentsInChildren also returns the group's own transform, and skipping it
				// leaves only the waypoints beneath it.
				if ( !(waypoint == waypointGroup[i].transform) )
				{
					// Writing at index length appends, which grows the array by one.
					waypoints[waypoints.length] = waypoint;
				}
			}
			waypointList.Add( waypoints );
		}
	}
	public virtual void LateUpdate()
	{
		if ( heat > 0 )
		{
			// The value can end slightly below zero: 0.01 minus a 0.016 frame gives -0.006.
			heat -= Time.deltaTime;
		}
		if ( BirdOnScene < MaxBird )
		{
			// The timer only runs while below the cap, so it can't build up while the scene is
			// full.
			TimeSpawn += Time.deltaTime;
		}
		if ( BirdOnScene < MaxBird && TimeSpawn >= 5 )
		{
			// The int overload of Random.Range excludes its maximum, so this yields 1 to 6.
			float pickSpawn = Mathf.Round( UnityEngine.Random.Range(1, 7) );
			if ( pickSpawn == 1.0F )
			{
				Instantiate( Gull, Spawn1.transform.position, Quaternion.identity );
			}
			if ( pickSpawn == 2.0F )
			{
				Instantiate( Gull, Spawn2.transform.position, Quaternion.identity );
			}
			if ( pickSpawn == 3.0F )
			{
				Instantiate( Gull, Spawn3.transform.position, Quaternion.identity );
			}
			if ( pickSpawn == 4.0F )
			{
				Instantiate( Gull, Spawn4.transform.position, Quaternion.identity );
			}
			if ( pickSpawn == 5.0F )
			{
				Instantiate( Gull, Spawn5.transform.position, Quaternion.identity );
			}
			if ( pickSpawn == 6.0F )
			{
				Instantiate( Gull, Spawn6.transform.position, Quaternion.identity );
			}
			// Reset after each spawn, so at most one gull appears every five seconds.
			TimeSpawn = 0;
		}
	}
	public virtual void Main()
	{
	}
}
