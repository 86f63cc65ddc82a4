/*
 * Opens and closes a set of gates based on how near the ranger and the jeep are, checking one gate
 * every fifth frame. Awake takes the ranger, jeep and jeep position references from the human AI
 * held by the scene's game control object. Update then visits gates 0 to 7 in turn while no menu
 * is shown. A gate opens when the ranger comes within its open distance, and closes once both the
 * ranger and the jeep are past its close distance from a separate close point. Gates mapped to the
 * same area share one GateAreaOpen flag, so while one of them is open the others stay shut.
 */
using System;using Boo.Lang;using UnityEngine;using System.Collections;[Serializable]
public class SceneCharacters : MonoBehaviour
{
public int SpawnMin = 0;
public int SpawnMax = 0;
public int HumanAliveNo = 0;
public bool[] HumanAlive = new bool[23];
public Transform[] HumansAliveTransform = new Transform[23];
public bool[] HumanBitten = new bool[23];
public int ZombieAliveNo = 0;
public bool[] ZombieAlive = new bool[23];
public Transform[] ZombieAliveTransform = new Transform[23];
public int[] ZombiePersueNo = new int[23];
public bool[] ZombieGrabbing = new bool[23];
public bool[] ZombieGrounded = new bool[23];
public float HumanInAreaDistanceMin = 0;
public float HumanInAreaDistanceMax = 0;
public float HumanWalkSpeed = 0;
public float HumanRunSpeed = 0;
public float ZombieInAreaDistanceMin = 0;
public float ZombieInAreaDistanceMax = 0;
public float ZombieWalkSpeed = 0;
public float ZombieRunSpeed = 0;
public float ZombieXpAddValue = 0;
public int ZombieAttackDamage = 0;
public float RangerFollowDistanceMin = 0;
public float RangerFollowDistanceMax = 0;
public int JeepPassengersNo = 0;
public Transform[] JeepPoTrans = new Transform[5];
public GameObject[] JeepPoObj = new GameObject[5];
public Transform JeepTransform = null;
public float JeepDistance = 0;
public float RangerDistance = 0;
public Transform RangerTransform = null;
public Transform[] GatePoTransform = new Transform[10];
public Transform[] GateClosePoTransform = new Transform[10];
public float[] GateOpenDistance = new float[10];
public float[] GateCloseDistance = new float[10];
public bool[] GateOpen = new bool[10];
public bool[] GateAreaOpen = new bool[10];
public int[] GateAreaNo = new int[10];
public AudioSource[] GateAudio = new AudioSource[10];
public Animation[] GateAnimation = new Animation[10];
public string[] GateNameOpen = new string[10];
public string[] GateNameClose = new string[10];
public int GateCount = 0;
public int GateNo = 0;
private int iLoop = 0;
public GameObject GameObj;
public AudioClip OpenSound;
public AudioClip CloseSound;
public AIHumanCharacterControllerJS OurHumanAI = null;
public GameControlScripts OurGameControl = null;
public virtual void Awake()
{
OurGameControl = ((GameControlScripts)(GameObject.FindWithTag("AreaParts").GetComponent(typeof(GameControlScripts))));
OurHumanAI = OurGameControl.OurHumanAI;
RangerTransform = OurHumanAI.HumanTransform;
JeepTransform = OurHumanAI.JeepTransform;
iLoop = 0;
// Copies five entries, so the human AI's jeep arrays must hold at least five.
while(iLoop < 5)
{
JeepPoTrans[iLoop] = OurHumanAI.JeepPoTrans[iLoop];
JeepPoObj[iLoop] = OurHumanAI.JeepPoObj[iLoop];
iLoop++;
}
}
public virtual void Start()
{
}
public virtual void Update()
{
if(OurGameControl.InMenu)
{
return;
}
var gateClosed = false;
GateCount++;
// GateCount runs 1 to 5 before resetting. GateNo is advanced before use, so the gates are checked
// in the order 1 to 7, then 0.
if(GateCount > 4)
{
GateCount = 0;
GateNo++;
if(GateNo >= 8)
{
GateNo = 0;
}
// A gate whose clip is still playing is skipped until a later pass, so its clip is not restarted
// partway through.
if(GateAnimation[GateNo].isPlaying == false)
{
RangerDistance = Vector3.Distance(GatePoTransform[GateNo].position,RangerTransform.position);
if(RangerDistance >= GateOpenDistance[GateNo])
{
if(GateOpen[GateNo] == true)
{
RangerDistance = Vector3.Distance(GateClosePoTransform[GateNo].position,RangerTransform.position);
JeepDistance = Vector3.Distance(GateClosePoTransform[GateNo].position,JeepTransform.position);
// The gate stays open while either the ranger or the jeep is within the close distance.
if(RangerDistance > GateCloseDistance[GateNo])
{
if(JeepDistance > GateCloseDistance[GateNo])
{
GateAnimation[GateNo].Play(GateNameClose[GateNo]);
GateOpen[GateNo] = false;
GateAreaOpen[GateAreaNo[GateNo]] = false;
gateClosed = true;
GateAudio[GateNo].Play();
}
}
}
}
else
{
if(GateOpen[GateNo] == false)
{
// Blocks opening while another gate in the same area is open.
if(GateAreaOpen[GateAreaNo[GateNo]] == false)
{
// gateClosed is set only in the close branch, so it is always false when this test runs.
if(gateClosed == false)
{
GateAnimation[GateNo].Play(GateNameOpen[GateNo]);
GateOpen[GateNo] = true;
GateAreaOpen[GateAreaNo[GateNo]] = true;
GateAudio[GateNo].Play();
}
}
}
}
}
}
}
public virtual void Main()
{
}
}
