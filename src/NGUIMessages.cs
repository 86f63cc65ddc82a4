/*
 * Runs the pause map. Opening it pauses the game, hides the play HUD and plays a scroll animation.
 * Update watches that animation, fades the map in and places markers, then keeps the markers
 * tracking the world while the map stays open. Each marker takes the x and z of its live object
 * and a fixed height of its own. PauseClicked starts opening and PauseResumeClicked (also reached
 * from QuestClicked) starts closing; the MapScrollOpening, MapScrollClosing and MapIsShowing flags
 * carry the state between those calls and Update. Closing broadcasts unpause to the animals and
 * rebuilds the HUD from the current jeep, bike, horse and weapon state, while Restart puts every
 * map part back to hidden.
 */
using UnityEngine;

[System.Serializable]
public class NGUIMessages : MonoBehaviour {

/// <summary>
/// Only cleared in Restart; pausing and resuming read and write the GamePaused flags of the
/// SceneController and ShooterGameCamera instead.
/// </summary>
public bool GamePaused = false;
/// <summary>
/// Copied from the SceneController in Restart; when true, Update skips the Escape, M and Space
/// keyboard shortcuts.
/// </summary>
public bool MobileVersion = false;

// Tweeners
[Header("Tweeners")]
public UITweener MapTweenAlpha;
public UITweener MapQuestScrollAlpha;
public UITweener MapOptionsScrollAlpha;
public UITweener MapHomeAlpha;
public UITweener MapCompassAlpha;
public UITweener MapQuestWordAlpha;
public UITweener MapOptionsWordAlpha;

// Map Scroll
[Header("Map Scroll")]
public GameObject MapObj;
public GameObject MapQuestObj;
public GameObject MapScrollObj;
public Animation MapScrollAnimation;
/// <summary>
/// True from the moment the opening animation passes 40% until the closing animation ends; it
/// guards the one-time fade-in and gates the per-frame marker refresh and the Space key.
/// </summary>
public bool MapIsShowing=false;
/// <summary>
/// Opening and closing never run together: PauseClicked refuses while either is set, and
/// PauseResumeClicked clears opening as it sets closing.
/// </summary>
public bool MapScrollOpening=false;
public bool MapScrollClosing=false;

public GameObject MapAllObjects;
public GameObject HomeButtonObj;
public GameObject TutorialSkipButtonObj;
public GameObject MapCamera;
/// <summary>
/// These three flags decide which vehicle markers show when the map opens outside the tutorial;
/// MapBikeOn also drives the skidoo marker in the Ice Age game.
/// </summary>
public bool MapHorseOn=false;
public bool MapBikeOn=false;
public bool MapJeepOn=false;
public GameObject MapHorseObj;
public GameObject MapBikeObj;
public GameObject MapJeepObj;
public GameObject MapSkidooObj;

// Map Actual Links
[Header("Map Actual Links")]
public Transform MapAssassinTransform;
/// <summary>
/// The transforms in this and the next four groups are the live world objects the map follows;
/// animal ones left unset are looked up by child name under their area's root in
/// MapUpdatePositions.
/// </summary>
public Transform MapRangerTransform;
public Transform MapJeepTransform;
public Transform MapBikeTransform;
public Transform MapHorseTransform;
public Transform MapSkidooTransform;

// Safari
[Header("Safari")]
public Transform MapElephantTransform;
public Transform MapGiraffeTransform;
public Transform MapReedBuckTransform;
public Transform MapWildeBeastTransform;
public Transform MapZebraTransform;
public Transform MapRhinoTransform;
public Transform MapLionTransform;
public Transform MapLionessTransform;
public Transform MapLemurTransform;
public Transform MapOstrichTransform;
public Transform MapWarthogTransform;
public Transform MapBuffaloTransform;

// Ice Age
[Header("Ice Age")]
public Transform MapBearTransform;
public Transform MapWolfTransform;
public Transform MapMammothTransform;
public Transform MapMegalocerosTransform;
public Transform MapSabertoothTransform;
public Transform MapWoolyRhinoTransform;
public Transform MapDoedicurusTransform;
public Transform MapDiatrymaTransform;

// Map Dinosaur
[Header("Map Dinosaur")]
public Transform MapDilophosaurusTransform;
public Transform MapTRexTransform;
public Transform MapTriceratopsTransform;
public Transform MapParasaurolohusTransform;
public Transform MapEuoplocephalusTransform;
public Transform MapSpinosaurusTransform;
public Transform MapDimetrodonTransform;

// Map Trophy
[Header("Map Trophy")]
public Transform MapBadgerTransform;
public Transform MapBisonTransform;
public Transform MapFoxTransform;
public Transform MapMallardTransform;
public Transform MapMooseTransform;
public Transform MapSquirrelTransform;
public Transform MapStagTransform;
public Transform MapWildBoarTransform;

// Map Placements
[Header("Map Placements")]
public Transform MapGCAssassinTransform;
/// <summary>
/// The MapGC transforms in this and the following groups are the markers on the map, each taking
/// the x and z of the matching live object.
/// </summary>
public Transform MapGCRangerTransform;
public Transform MapGCJeepTransform;
public Transform MapGCBikeTransform;
public Transform MapGCHorseTransform;
public Transform MapGCSkidooTransform;
public GameObject MapGCAssassinObj;
public GameObject MapGCRangerObj;

// Map Safari
[Header("Map Safari")]
public Transform MapGCElephantTransform;
public Transform MapGCGiraffeTransform;
public Transform MapGCReedBuckTransform;
public Transform MapGCWildeBeastTransform;
public Transform MapGCZebraTransform;
public Transform MapGCRhinoTransform;
public Transform MapGCLionTransform;
public Transform MapGCLionessTransform;
public Transform MapGCLemurTransform;
public Transform MapGCOstrichTransform;
public Transform MapGCWarthogTransform;
public Transform MapGCBuffaloTransform;

// Map Ice Age
[Header("Map Ice Age")]
public Transform MapGCBearTransform;
public Transform MapGCWolfTransform;
public Transform MapGCMammothTransform;
public Transform MapGCMegalocerosTransform;
public Transform MapGCSabertoothTransform;
public Transform MapGCWoolyRhinoTransform;
public Transform MapGCDoedicurusTransform;
public Transform MapGCDiatrymaTransform;

// Map Dinosaur
[Header("Map Dinosaur")]
public Transform MapGCDilophosaurusTransform;
public Transform MapGCTRexTransform;
public Transform MapGCTriceratopsTransform;
public Transform MapGCParasaurolohusTransform;
public Transform MapGCEuoplocephalusTransform;
public Transform MapGCSpinosaurusTransform;
public Transform MapGCDimetrodonTransform;

// Map Trophy
[Header("Map Trophy")]
public Transform MapGCBadgerTransform;
public Transform MapGCBisonTransform;
public Transform MapGCFoxTransform;
public Transform MapGCMallardTransform;
public Transform MapGCMooseTransform;
public Transform MapGCSquirrelTransform;
public Transform MapGCStagTransform;
public Transform MapGCWildBoarTransform;
/// <summary>
/// Marker objects indexed by the quest's animal number; the hide loops start at index 1, and only
/// the current quest animal's entry is shown when the map opens outside the tutorial.
/// </summary>
public GameObject[] MapGCObj = new GameObject[30];

// Globals
[Header("Globals")]
public int MapUpdateCount=0;
/// <summary>
/// Loop counter shared by the marker-hiding loops in several methods.
/// </summary>
private int iLoop;

public bool GyroOn = false;

/// <summary>
/// Set in PauseClicked to record whether the aim target was visible before the map hid it.
/// </summary>
public bool WasGunAimTargetOn = false;

public Camera GameCamera;
/// <summary>
/// Field of view saved on pause, just before it is forced to 60; restored on close only when the
/// jeep rifle is picked.
/// </summary>
public float GameCameraOldView;

// GUI
[Header("GUI")]
public GameObject TutorialSliderGUIObj;
public GameObject WeaponsGUIObj;

public GameObject GunFireObj;
public GameObject GunAimTarget;
public GameObject JoyLeftObj;
public GameObject JoyRightObj;
public GameObject PauseButtonObj;
public GameObject RiffleAllObj;
public GameObject ScopeHDObj;
public GameObject SliderZoomObj;
public GameObject JeepZoom;
public GameObject JeepZoomOut;
public GameObject WalkButtonBike;
public GameObject WalkButtonJeep;
public GameObject WalkButtonHorse;
public GameObject DriverSteerGUIObj;
public GameObject BrakeGoGUIObj;

// Area's
[Header("Area's")]
public GameObject GameSafariObj;
public GameObject GameIceAgeObj;
public GameObject GameDinoObj;
public GameObject GameTrophyObj;

// Animals
[Header("Animals Parent")]
public GameObject AnimalsObj;

// Sounds
[Header("Sounds")]
public AudioSource ButtonSound;
public AudioSource ScrollSound;

// Outside Scripts
[Header("Outside Scripts")]
public MainLoop OurMainLoop;
public GameObject OurMenuScriptObj;
public UIJoystick OurUIJoystick;
public UIJoystick OurUIRightJoystick;
public CarMain OurJeep;
public BikeMain OurBike;
public AHorseCharacterController OurHorse;
public Quest OurQuest;
public SceneController OurSceneController;
public ShooterGameCamera OurShooterGameCamera;
public AIHumanCharacterControllerJS OurAIHumanCharController;
public WeaponStateController OurWeaponStateController;

/// <summary>
/// Finds the menu loop object by tag; PauseClicked and PauseResumeClicked send it the ad show and
/// hide messages.
/// </summary>
public virtual void  Start (){	OurMenuScriptObj = GameObject.FindWithTag("MenuMainLoop");}

/// <summary>
/// Works as a three-way state machine: while opening it waits on the scroll animation, while
/// closing it waits for the close animation to end and then restores play, and otherwise it
/// refreshes markers and reads the keyboard.
/// </summary>
public virtual void  Update (){

if(MapScrollOpening){	
// Fade-ins start partway through the open animation, at normalized time 0.4, rather than after it;
// the MapIsShowing check makes them reset and start once per opening instead of every frame.
if(MapScrollAnimation["ScrollQuestOpen"].normalizedTime > 0.4f){
if(MapIsShowing == false){
MapIsShowing = true;
MapObj.SetActive(true);
MapTweenAlpha.ResetToBeginning();
MapTweenAlpha.enabled = true;
MapQuestScrollAlpha.ResetToBeginning();
MapQuestScrollAlpha.enabled = true;
MapOptionsScrollAlpha.ResetToBeginning();
MapOptionsScrollAlpha.enabled = true;
MapHomeAlpha.ResetToBeginning();
MapHomeAlpha.enabled = true;
MapCompassAlpha.ResetToBeginning();
MapCompassAlpha.enabled = true;	
HomeButtonObj.SetActive(true);
// In the tutorial the quest panel stays hidden and its word fade is not started.
if(OurMainLoop.Tutorial){
MapQuestObj.SetActive(false);
}else{
	MapQuestObj.SetActive(true);
	MapQuestWordAlpha.ResetToBeginning();
	MapQuestWordAlpha.enabled = true;	
}
MapOptionsWordAlpha.ResetToBeginning();
MapOptionsWordAlpha.enabled = true;
}
}
// Markers are placed only once the open animation has stopped, so they appear after the scroll is
// fully unrolled.
if(!MapScrollAnimation.IsPlaying("ScrollQuestOpen")){
MapScrollOpening = false;

MapAllObjects.SetActive(true);

// MapUpdatePositions counts each pass and works on every 30th, setting the count back to 0. Setting
// 30 here makes the first refresh happen now.
MapUpdateCount=30;
MapUpdatePositions();

// Only one player figure marker is shown, picked by the Assassin game flag.
if(OurMainLoop.AssassinGame){
MapGCAssassinObj.SetActive(true);
MapGCRangerObj.SetActive(false);
}else{
MapGCAssassinObj.SetActive(false);
MapGCRangerObj.SetActive(true);
}
// Player and vehicle markers get fixed heights of 15, 14, 13, 12 and 11, all above the 1 to 9 used
// for animal markers; for example, a jeep at (200, 3, 50) puts its marker at (200, 13, 50).
MapGCAssassinTransform.position = MapAssassinTransform.position;

MapGCAssassinTransform.position = new Vector3(MapGCAssassinTransform.position.x,15,MapGCAssassinTransform.position.z);
MapGCRangerTransform.position = MapRangerTransform.position;

MapGCRangerTransform.position = new Vector3(MapGCRangerTransform.position.x,14,MapGCRangerTransform.position.z);
MapGCJeepTransform.position = MapJeepTransform.position;
MapGCJeepTransform.position = new Vector3(MapGCJeepTransform.position.x,13,MapGCJeepTransform.position.z);
// The skidoo and bike share height 12 and the MapBikeOn flag; the Ice Age game moves the skidoo
// marker instead of the bike's.
if(OurMainLoop.IceAgeGame){
MapGCSkidooTransform.position = MapSkidooTransform.position;
MapGCSkidooTransform.position = new Vector3(MapGCSkidooTransform.position.x,12,MapGCSkidooTransform.position.z);
}else{
MapGCBikeTransform.position = MapBikeTransform.position;
MapGCBikeTransform.position = new Vector3(MapGCBikeTransform.position.x,12,MapGCBikeTransform.position.z);
}
MapGCHorseTransform.position = MapHorseTransform.position;
MapGCHorseTransform.position = new Vector3(MapGCHorseTransform.position.x,11,MapGCHorseTransform.position.z);

// Every quest marker is hidden first, so that at most the current quest animal's marker is shown
// afterwards.
for(iLoop = 1;iLoop < 36;iLoop++){
	if(MapGCObj[iLoop] != null){
		MapGCObj[iLoop].SetActive(false);		
	}
}

// The tutorial hides the quest marker and all vehicle markers; otherwise each vehicle marker
// follows its On flag.
if(OurMainLoop.Tutorial){
if(MapGCObj[OurQuest.AnimalQuestNo] != null){
	MapGCObj[OurQuest.AnimalQuestNo].SetActive(false);
}
MapHorseObj.SetActive(false);
MapBikeObj.SetActive(false);
MapJeepObj.SetActive(false);
MapSkidooObj.SetActive(false);
}else{
if(MapGCObj[OurQuest.AnimalQuestNo] != null){
	MapGCObj[OurQuest.AnimalQuestNo].SetActive(true);
}	
if(MapHorseOn){
	MapHorseObj.SetActive(true);
}else{
	MapHorseObj.SetActive(false);
}
if(MapJeepOn){
	MapJeepObj.SetActive(true);
}else{
	MapJeepObj.SetActive(false);
}
// In the Ice Age game MapBikeOn controls the skidoo marker and the bike marker is hidden; in other
// games it is the reverse.
if(OurMainLoop.IceAgeGame){
if(MapBikeOn){
	MapSkidooObj.SetActive(true);
}else{
	MapSkidooObj.SetActive(false);
}
	MapBikeObj.SetActive(false);
}else{
if(MapBikeOn){
	MapBikeObj.SetActive(true);
}else{
	MapBikeObj.SetActive(false);
}
	MapSkidooObj.SetActive(false);
}

}
}
}else if(MapScrollClosing){
// Play resumes only after the close animation, started by PauseResumeClicked, has finished.
if(!MapScrollAnimation.IsPlaying("ScrollQuestClose")){	
MapScrollClosing = false;
MapIsShowing = false;
// Counterpart of the MakePause broadcast in PauseClicked; DontRequireReceiver lets children
// without an UnPause handler be passed over without error.
AnimalsObj.BroadcastMessage("UnPause",SendMessageOptions.DontRequireReceiver);
MapScrollObj.SetActive( false);
// The HUD is rebuilt from current state rather than from what was hidden: the aim target follows
// the weapon controller, then is hidden again when driving the jeep without the rifle.
TutorialSliderGUIObj.SetActive(true);
MapTweenAlpha.ResetToBeginning();
MapTweenAlpha.enabled = true;
OurSceneController.GamePaused = false;
if(OurWeaponStateController.gunOn){
	GunAimTarget.SetActive(true);
}else{
	GunAimTarget.SetActive(false);
}
if(OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle){
	GunAimTarget.SetActive(false);
}
JoyLeftObj.SetActive(true);
// The right joystick and weapons panel return only when on foot, meaning not driving the jeep, not
// on its rifle, and not riding the bike or horse; the joystick also stays off when gyro aiming is
// on.
if(!OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle && !OurBike.BikeRide && !OurHorse.HorseRide){
	if(! OurMainLoop.GyroOn){
		JoyRightObj.SetActive(true);	
	}	
	WeaponsGUIObj.SetActive(true);	
}
// On the jeep rifle, the scope, zoom slider and zoom-out controls return, along with the brake
// control when DriverSteer is set, and the field of view saved in PauseClicked is put back.
if(OurJeep.JeepPickRiffle){
	GunAimTarget.SetActive(true);
	ScopeHDObj.SetActive(true);
	RiffleAllObj.SetActive(true);
	SliderZoomObj.SetActive(true);	
	JeepZoomOut.SetActive(true);
	if(OurJeep.DriverSteer){
		BrakeGoGUIObj.SetActive(true);	
	}
	GameCamera.fieldOfView = GameCameraOldView;	
}
if(OurJeep.CanJeepDrive){
	WalkButtonJeep.SetActive(true);	
	JeepZoom.SetActive(true);
	// The driver steering control is shown only in the Dino Safari and Safari 4x4 games.
	if(OurMainLoop.DinoSafariGame || OurMainLoop.Safari4x4Game){
		DriverSteerGUIObj.SetActive(true);
	}
}
if(OurBike.BikeRide){
	WalkButtonBike.SetActive(true);
}
if(OurHorse.HorseRide){
	WalkButtonHorse.SetActive(true);
}
PauseButtonObj.SetActive(true);
// Joysticks are re-centred only if the steps above turned them back on.
if(JoyLeftObj.activeSelf){
	OurUIJoystick.ResetPoJoystick();
}
if(JoyRightObj.activeSelf){
	OurUIRightJoystick.ResetPoJoystick();
}
OurShooterGameCamera.GamePaused = false;
}
}else{
// When neither animation runs, the markers keep tracking while the map is open; MapUpdatePositions
// itself does real work only on every 30th call.
if(MapIsShowing){MapUpdatePositions();}
// Desktop keys: Escape or M open the map when it is closed, and Space closes it when open; no keys
// are read while an animation is running.
if(!MobileVersion){	
	if(!MapIsShowing){
		if(Input.GetKeyDown("escape")){
			PauseClicked();	
		}
		if(Input.GetKeyDown("m")){
			PauseClicked();	
		}	
	}else{
		if(Input.GetKeyDown("space")){
			PauseResumeClicked();	
		}	
	}
}	
}}	
	
/// <summary>
/// Refreshes map markers on every 30th call: MapUpdateCount is pre-incremented and reset once it
/// passes 29, so starting from 0 the 30th call does the work, and starting from 30 the next call
/// does. Each area follows the same lazy steps: a pass with no area root only finds the root by
/// tag, a pass with a missing animal Transform only finds it by child name, and only later passes
/// move the marker, so a newly loaded area needs up to three refreshes before its markers move.
/// </summary>
public virtual void  MapUpdatePositions (){
if(++MapUpdateCount > 29){
MapUpdateCount = 0;
// The Assassin game enables the Safari, Ice Age and Dino branches below together.
if(OurMainLoop.Safari4x4Game || OurMainLoop.Safari2Game || OurMainLoop.AssassinGame || OurMainLoop.ZombieSafariGame){
if(GameSafariObj == null){
GameSafariObj = GameObject.FindWithTag("SafariAnimals");		
}else{

// Each animal copies its x and z to its marker with a fixed height between 1 and 9; a Find that
// fails leaves the field null, and the lookup is tried again on the next refresh.
if(MapElephantTransform != null){
MapGCElephantTransform.position = MapElephantTransform.position;		
MapGCElephantTransform.position = new Vector3(MapGCElephantTransform.position.x,4,MapGCElephantTransform.position.z);
}else{
MapElephantTransform = GameSafariObj.transform.Find("Elephant");	
}
	
if(MapGiraffeTransform != null){
MapGCGiraffeTransform.position = MapGiraffeTransform.position;		
MapGCGiraffeTransform.position = new Vector3(MapGCGiraffeTransform.position.x,5,MapGCGiraffeTransform.position.z);
}else{
MapGiraffeTransform = GameSafariObj.transform.Find("Giraffe");	
}
	
if(MapReedBuckTransform != null){
MapGCReedBuckTransform.position = MapReedBuckTransform.position;		
MapGCReedBuckTransform.position = new Vector3(MapGCReedBuckTransform.position.x,1,MapGCReedBuckTransform.position.z);
}else{
MapReedBuckTransform = GameSafariObj.transform.Find("Reedbuck");	
}
	
if(MapWildeBeastTransform != null){
MapGCWildeBeastTransform.position = MapWildeBeastTransform.position;		
MapGCWildeBeastTransform.position = new Vector3(MapGCWildeBeastTransform.position.x,2,MapGCWildeBeastTransform.position.z);
}else{
MapWildeBeastTransform = GameSafariObj.transform.Find("Wildebeast");	
}
	
if(MapZebraTransform != null){
	
MapGCZebraTransform.position = MapZebraTransform.position;		
MapGCZebraTransform.position = new Vector3(MapGCZebraTransform.position.x,3,MapGCZebraTransform.position.z);
}else{
MapZebraTransform = GameSafariObj.transform.Find("Zebra");	
}
	
if(MapRhinoTransform != null){
	
MapGCRhinoTransform.position = MapRhinoTransform.position;		
MapGCRhinoTransform.position = new Vector3(MapGCRhinoTransform.position.x,6,MapGCRhinoTransform.position.z);
}else{
MapRhinoTransform = GameSafariObj.transform.Find("Rhino");	
}
	
if(MapLionTransform != null){
MapGCLionTransform.position = MapLionTransform.position;		
MapGCLionTransform.position = new Vector3(MapGCLionTransform.position.x,7,MapGCLionTransform.position.z);
}else{
MapLionTransform = GameSafariObj.transform.Find("Lion");	
}
	
if(MapLionessTransform != null){
	
MapGCLionessTransform.position = MapLionessTransform.position;		
MapGCLionessTransform.position = new Vector3(MapGCLionessTransform.position.x,8,MapGCLionessTransform.position.z);
}else{
MapLionessTransform = GameSafariObj.transform.Find("Lioness");	
}
	
if(MapLemurTransform != null){
MapGCLemurTransform.position = MapLemurTransform.position;		
MapGCLemurTransform.position = new Vector3(MapGCLemurTransform.position.x,7,MapGCLemurTransform.position.z);
}else{
MapLemurTransform = GameSafariObj.transform.Find("Lemur");	
}
	
if(MapOstrichTransform != null){
MapGCOstrichTransform.position = MapOstrichTransform.position;		
MapGCOstrichTransform.position = new Vector3(MapGCOstrichTransform.position.x,6,MapGCOstrichTransform.position.z);
}else{
MapOstrichTransform = GameSafariObj.transform.Find("Ostrich");	
}
	
if(MapWarthogTransform != null){
	
MapGCWarthogTransform.position = MapWarthogTransform.position;		
MapGCWarthogTransform.position = new Vector3(MapGCWarthogTransform.position.x,5,MapGCWarthogTransform.position.z);
}else{
MapWarthogTransform = GameSafariObj.transform.Find("Warthog");	
}
	
if(MapBuffaloTransform != null){
	
MapGCBuffaloTransform.position = MapBuffaloTransform.position;		
MapGCBuffaloTransform.position = new Vector3(MapGCBuffaloTransform.position.x,4,MapGCBuffaloTransform.position.z);
}else{
MapBuffaloTransform = GameSafariObj.transform.Find("Buffalo");	
}

}}	
	
if(OurMainLoop.IceAgeGame || OurMainLoop.AssassinGame || OurMainLoop.ZombieIceAgeGame){
if(GameIceAgeObj == null){
GameIceAgeObj = GameObject.FindWithTag("IceAgeAnimals");		
}else{
if(MapBearTransform != null){
MapGCBearTransform.position = MapBearTransform.position;		
MapGCBearTransform.position = new Vector3(MapGCBearTransform.position.x,5,MapGCBearTransform.position.z);
}else{
MapBearTransform = GameIceAgeObj.transform.Find("Bear");	
}
	
if(MapWolfTransform != null){
MapGCWolfTransform.position = MapWolfTransform.position;		
MapGCWolfTransform.position = new Vector3(MapGCWolfTransform.position.x,4,MapGCWolfTransform.position.z);
}else{
MapWolfTransform = GameIceAgeObj.transform.Find("Wolf");	
}
	
if(MapMammothTransform != null){
MapGCMammothTransform.position = MapMammothTransform.position;		
MapGCMammothTransform.position = new Vector3(MapGCMammothTransform.position.x,2,MapGCMammothTransform.position.z);
}else{
MapMammothTransform = GameIceAgeObj.transform.Find("Mammoth");	
}
	
if(MapMegalocerosTransform != null){
MapGCMegalocerosTransform.position = MapMegalocerosTransform.position;		
MapGCMegalocerosTransform.position = new Vector3(MapGCMegalocerosTransform.position.x,1,MapGCMegalocerosTransform.position.z);
}else{
MapMegalocerosTransform = GameIceAgeObj.transform.Find("Megaloceros");	
}
	
if(MapSabertoothTransform != null){
MapGCSabertoothTransform.position = MapSabertoothTransform.position;		
MapGCSabertoothTransform.position = new Vector3(MapGCSabertoothTransform.position.x,6,MapGCSabertoothTransform.position.z);
}else{
MapSabertoothTransform = GameIceAgeObj.transform.Find("Sabertooth");	
}
	
if(MapWoolyRhinoTransform != null){
MapGCWoolyRhinoTransform.position = MapWoolyRhinoTransform.position;		
MapGCWoolyRhinoTransform.position = new Vector3(MapGCWoolyRhinoTransform.position.x,3,MapGCWoolyRhinoTransform.position.z);
}else{
MapWoolyRhinoTransform = GameIceAgeObj.transform.Find("WoolyRhino");	
}
	
if(MapDoedicurusTransform != null){
MapGCDoedicurusTransform.position = MapDoedicurusTransform.position;		
MapGCDoedicurusTransform.position = new Vector3(MapGCDoedicurusTransform.position.x,7,MapGCDoedicurusTransform.position.z);
}else{
MapDoedicurusTransform = GameIceAgeObj.transform.Find("Doedicurus");	
}
	
if(MapDiatrymaTransform != null){
	
MapGCDiatrymaTransform.position = MapDiatrymaTransform.position;		
MapGCDiatrymaTransform.position = new Vector3(MapGCDiatrymaTransform.position.x,8,MapGCDiatrymaTransform.position.z);
}else{
MapDiatrymaTransform = GameIceAgeObj.transform.Find("Diatryma");	
}
}}	
	
	
if(OurMainLoop.DinoSafariGame || OurMainLoop.AssassinGame || OurMainLoop.Dino2Game || OurMainLoop.ZombieDinoGame){
if(GameDinoObj == null){
GameDinoObj = GameObject.FindWithTag("DinoAnimals");		
}else{
if(MapDilophosaurusTransform != null){
MapGCDilophosaurusTransform.position = MapDilophosaurusTransform.position;		
MapGCDilophosaurusTransform.position = new Vector3(MapGCDilophosaurusTransform.position.x,4,MapGCDilophosaurusTransform.position.z);
}else{
MapDilophosaurusTransform = GameDinoObj.transform.Find("Dilophosaurus");	
}
	
if(MapTRexTransform != null){
MapGCTRexTransform.position = MapTRexTransform.position;		
MapGCTRexTransform.position = new Vector3(MapGCTRexTransform.position.x,5,MapGCTRexTransform.position.z);
}else{
MapTRexTransform = GameDinoObj.transform.Find("TRex");	
}
	
if(MapTriceratopsTransform != null){
MapGCTriceratopsTransform.position = MapTriceratopsTransform.position;		
MapGCTriceratopsTransform.position = new Vector3(MapGCTriceratopsTransform.position.x,2,MapGCTriceratopsTransform.position.z);
}else{
MapTriceratopsTransform = GameDinoObj.transform.Find("Triceratops");	
}
	
if(MapParasaurolohusTransform != null){
MapGCParasaurolohusTransform.position = MapParasaurolohusTransform.position;		
MapGCParasaurolohusTransform.position = new Vector3(MapGCParasaurolohusTransform.position.x,1,MapGCParasaurolohusTransform.position.z);
}else{
MapParasaurolohusTransform = GameDinoObj.transform.Find("Parasaurolophus");	
}
	
if(MapEuoplocephalusTransform != null){
MapGCEuoplocephalusTransform.position = MapEuoplocephalusTransform.position;		
MapGCEuoplocephalusTransform.position = new Vector3(MapGCEuoplocephalusTransform.position.x,3,MapGCEuoplocephalusTransform.position.z);
}else{
MapEuoplocephalusTransform = GameDinoObj.transform.Find("Euoplocephalus");	
}
	
if(MapSpinosaurusTransform != null){
MapGCSpinosaurusTransform.position = MapSpinosaurusTransform.position;		
MapGCSpinosaurusTransform.position = new Vector3(MapGCSpinosaurusTransform.position.x,6,MapGCSpinosaurusTransform.position.z);
}else{
MapSpinosaurusTransform = GameDinoObj.transform.Find("Spinosaurus");	
}
	
if(MapDimetrodonTransform != null){
	
MapGCDimetrodonTransform.position = MapDimetrodonTransform.position;		
MapGCDimetrodonTransform.position = new Vector3(MapGCDimetrodonTransform.position.x,7,MapGCDimetrodonTransform.position.z);
}else{
MapDimetrodonTransform = GameDinoObj.transform.Find("Dimetrodon");	
}
}}
	
// The trophy branch reuses the Ice Age Bear and Wolf fields and markers, looking them up under the
// trophy root as "Bear 0" and "Wolf 0".
if(OurMainLoop.TrophyHuntGame || OurMainLoop.ZombieTrophyGame){
if(GameTrophyObj == null){
GameTrophyObj = GameObject.FindWithTag("TrophyAnimals");		
}else{
if(MapBearTransform != null){
MapGCBearTransform.position = MapBearTransform.position;		
MapGCBearTransform.position = new Vector3(MapGCBearTransform.position.x,5,MapGCBearTransform.position.z);
}else{
MapBearTransform = GameTrophyObj.transform.Find("Bear 0");	
}
	
if(MapWolfTransform != null){
MapGCWolfTransform.position = MapWolfTransform.position;		
MapGCWolfTransform.position = new Vector3(MapGCWolfTransform.position.x,4,MapGCWolfTransform.position.z);
}else{
MapWolfTransform = GameTrophyObj.transform.Find("Wolf 0");	
}

if(MapBadgerTransform != null){
MapGCBadgerTransform.position = MapBadgerTransform.position;		
MapGCBadgerTransform.position = new Vector3(MapGCBadgerTransform.position.x,3,MapGCBadgerTransform.position.z);
}else{
MapBadgerTransform = GameTrophyObj.transform.Find("Badger");	
}

if(MapBisonTransform != null){
	
MapGCBisonTransform.position = MapBisonTransform.position;		
MapGCBisonTransform.position = new Vector3(MapGCBisonTransform.position.x,8,MapGCBisonTransform.position.z);
}else{
MapBisonTransform = GameTrophyObj.transform.Find("Bison");	
}
	
if(MapFoxTransform != null){
MapGCFoxTransform.position = MapFoxTransform.position;		
MapGCFoxTransform.position = new Vector3(MapGCFoxTransform.position.x,9,MapGCFoxTransform.position.z);
}else{
MapFoxTransform = GameTrophyObj.transform.Find("Fox");	
}
	
if(MapMallardTransform != null){
MapGCMallardTransform.position = MapMallardTransform.position;		
MapGCMallardTransform.position = new Vector3(MapGCMallardTransform.position.x,2,MapGCMallardTransform.position.z);
}else{
MapMallardTransform = GameTrophyObj.transform.Find("Mallard 0");	
}
	
if(MapMooseTransform != null){
MapGCMooseTransform.position = MapMooseTransform.position;		
MapGCMooseTransform.position = new Vector3(MapGCMooseTransform.position.x,1,MapGCMooseTransform.position.z);
}else{
MapMooseTransform = GameTrophyObj.transform.Find("Moose");	
}
	
if(MapSquirrelTransform != null){
MapGCSquirrelTransform.position = MapSquirrelTransform.position;		
MapGCSquirrelTransform.position = new Vector3(MapGCSquirrelTransform.position.x,3,MapGCSquirrelTransform.position.z);
}else{
MapSquirrelTransform = GameTrophyObj.transform.Find("Squirrel");	
}
	
if(MapStagTransform != null){
MapGCStagTransform.position = MapStagTransform.position;		
MapGCStagTransform.position = new Vector3(MapGCStagTransform.position.x,6,MapGCStagTransform.position.z);
}else{
MapStagTransform = GameTrophyObj.transform.Find("Stag");	
}
	
if(MapWildBoarTransform != null){
	
MapGCWildBoarTransform.position = MapWildBoarTransform.position;		
MapGCWildBoarTransform.position = new Vector3(MapGCWildBoarTransform.position.x,7,MapGCWildBoarTransform.position.z);
}else{
MapWildBoarTransform = GameTrophyObj.transform.Find("WildBoar 0");
}
}}

}
}
	
/// <summary>
/// Opens the quest panel unless it is already showing, then starts closing the map.
/// </summary>
public virtual void  QuestClicked (){	
	if(!OurQuest.AnimalQuestShowing){
	OurQuest.QuestOpen();	
	}
	PauseResumeClicked();
}

/// <summary>
/// Starts opening the map, but returns at once if the scene is already paused, the ranger is dead
/// or a scroll animation is running. It pauses the scene and camera, pauses the animals, hides the
/// play HUD and starts the open animation, leaving the rest to Update.
/// </summary>
public virtual void  PauseClicked (){	
if(OurSceneController.GamePaused){return;}
if(OurAIHumanCharController.RangerDead){return;}
if(MapScrollOpening || MapScrollClosing){return;}
TutorialSliderGUIObj.SetActive(false);	
WeaponsGUIObj.SetActive(false);	
// Desktop builds show the cursor; other builds reset the left joystick instead.
if(OurMainLoop.PCVersion || OurMainLoop.MacVersion){Screen.showCursor = true;}else{
OurUIJoystick.ResetJoystick();	
}
ButtonSound.Play();
// Saves the current view before forcing 60; Update restores it on close only for the jeep rifle.
GameCameraOldView = GameCamera.fieldOfView;
GameCamera.fieldOfView = 60;
// If the quest panel is open, its opening flag is cleared.
if(OurQuest.QuestObj.activeSelf){
OurQuest.QuestOpening = false;		
}
MapScrollOpening = true;
// Sends MakePause with 999 to every object under the animals parent; children without the method
// are passed over.
AnimalsObj.BroadcastMessage("MakePause",999,SendMessageOptions.DontRequireReceiver);
MapScrollObj.SetActive(true);
MapScrollAnimation.Play("ScrollQuestOpen");
OurSceneController.GamePaused = true;
OurShooterGameCamera.GamePaused = true;
if(GunAimTarget.activeSelf){
WasGunAimTargetOn = true;
}else{
WasGunAimTargetOn = false;
}
WalkButtonBike.SetActive(false);
WalkButtonJeep.SetActive(false);
WalkButtonHorse.SetActive(false);
OurJeep.PauseBrakeStop();
JeepZoom.SetActive(false);
JeepZoomOut.SetActive(false);
GunAimTarget.SetActive(false);
JoyLeftObj.SetActive(false);
JoyRightObj.SetActive(false);	
PauseButtonObj.SetActive(false);
ScopeHDObj.SetActive(false);
RiffleAllObj.SetActive(false);
SliderZoomObj.SetActive(false);

// Bottom ads are requested only on Android free builds where ads have not been removed.
if(OurMainLoop.AndroidVersion && !OurMainLoop.AdRemove && OurMainLoop.FreeVersion){
OurMenuScriptObj.SendMessage("ShowAdsBottom", SendMessageOptions.DontRequireReceiver);
}
}

/// <summary>
/// Starts closing: hides the map, the quest markers and the vehicle markers, cross-fades to the
/// close animation and plays the scroll sound; Update finishes the resume when that animation ends.
/// </summary>
public virtual void  PauseResumeClicked (){
MapScrollClosing = true;
MapScrollOpening = false;
MapObj.SetActive(false);
// The tutorial skip button is hidden only outside the tutorial.
if(!OurMainLoop.Tutorial){
TutorialSkipButtonObj.SetActive(false);	
}
MapAllObjects.SetActive(false);
for(iLoop = 1;iLoop < 36;iLoop++){
	if(MapGCObj[iLoop] != null){
		MapGCObj[iLoop].SetActive(false);		
	}
}
MapHorseObj.SetActive(false);
MapBikeObj.SetActive(false);
MapJeepObj.SetActive(false);
MapSkidooObj.SetActive(false);
MapScrollAnimation.CrossFade("ScrollQuestClose");
// Ads are hidden on every Android free build, whether or not ads were removed.
if(OurMainLoop.AndroidVersion && OurMainLoop.FreeVersion){
OurMenuScriptObj.SendMessage("HideAds", SendMessageOptions.DontRequireReceiver);}
if(OurMainLoop.PCVersion || OurMainLoop.MacVersion){
Screen.showCursor = false;}
ScrollSound.Play();
}

/// <summary>
/// Resets the map to closed and hidden: copies the mobile flag, hides every marker and the scroll,
/// and clears all three map state flags so that Update falls through to its idle branch.
/// </summary>
public virtual void  Restart (){

MobileVersion = OurSceneController.MobileVersion;

GamePaused = false;

for(iLoop = 1;iLoop < 36;iLoop++){
	if(MapGCObj[iLoop] != null){
		MapGCObj[iLoop].SetActive(false);		
	}
}	
MapHorseObj.SetActive(false);
MapBikeObj.SetActive(false);
MapJeepObj.SetActive(false);
MapSkidooObj.SetActive(false);

MapScrollObj.SetActive(false);
MapObj.SetActive(false);
MapScrollOpening = false;
MapScrollClosing = false;
MapIsShowing = false;

}

public virtual void Main() {}
}
