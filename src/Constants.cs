using UnityEngine;


/// <summary>
/// Shared game state kept in static fields, so values outlive scene loads and carry into the next
/// level unless reset.
/// </summary>
public class Constants : MonoBehaviour {

	//all common values and variables are here

	//player info
	public static string userName = "AXE";
	/// <summary>
	/// Age, height and weight are kept as text, not numbers.
	/// </summary>
	public static string userAge = "24";
	public static string userHeight = "170";
	public static string userWeight = "80";

	//Player's Cash in Hand
	public static float CurrentBalance = 250.0f;

	//Reward of Killing a Main Target
	public static int targetDeathReward = 1000;

	//Reward for Every Normal Kill
	public static int deathReward = 125;

	//Reward for Head shots
	public static int headShotReward = 30;

	//Remaining Time Reward 
	public static int timeReward = 5;

	//Level Completion Reward
	public static int levelCompletionReward = 75;

	//Possible Upgrades
	public static float PossibleDamageUpgrades = 10.0f;
	public static float PossibleRangeUpgrades = 10.0f;
	public static float PossibleClipSizeUpgrades = 10.0f;
	public static float PossibleZoomUpgrades = 10.0f;
	public static float PossibleReloadTimeUpgrades = 10.0f;

	public static bool openLS;
	public static int currentBadge = 0;
	public static float remainingTime = 0;
	public static int medals = 0;
	public static float cashTarget;
	public static bool activateMiniMap = false;
	/// <summary>
	/// CarHealth refreshes its health slider only while this is true.
	/// </summary>
	public static bool CarMode = false;

	//int weapons
	public static int totalWeapons = 10;

	public static float PrimaryWeaponRange = 0f;
	public static float PrimaryWeaponDamage = 0f;
	public static float PrimaryWeaponClipSize = 0f;
	public static float PrimaryWeaponZoom = 0f;
	public static float PrimaryWeaponReloadTime = 0f;
	
	
	// secondary weapon
	public static float SecondaryWeaponRange = 0f;
	public static float SecondaryWeaponDamage = 0f;
	public static float SecondaryWeaponClipSize = 0f;
	public static float SecondaryWeaponZoom = 0f;
	public static float SecondaryWeaponReloadTime = 0f;

	//int the player spawn position it could be the gate in theme park or the heli in combat area
	public static Vector3 PlayerSpawnPosition = new Vector3();
	
	//the idex of the vehicle that is derectly in front of the player (car or heli), and reset to -1 if there is no vehicle in front of the player
	public static int vehicleinFront = -1;
	
	//is it a head shot (used when the target is shot in his head, so the last 450 damage could be applied without destroying the object)
	public static bool headShotFired = false;
	
	//for the Stats Screen
	public static int killsInLevl;
	public static int mainKillsInLevl;
	public static int KillsTarget; 
	public static int MainKillsTarget; 
	public static int headShots;
	
	public static float MaxLevelTime;
	
	
	public static bool headShotAnimPlaying = false;
	public static bool ratedUS = false;
	
	public static float touchSensitivity = 0.7f;
	public static bool showEffect = true;
	
	/// <summary>
	/// ChangeSniperScope reads this every frame to swap the gun model for the scope image.
	/// </summary>
	public static bool zoomed = false;
	
	public static bool playerFiring = false;
	public static bool NPCFiring = false;
	
	
	//objects crashed
	public static int objectsDestroyed = 0;
	
	//info of all guns are here
	public static int currentWeapon; //current weapon (primary or secondary)
	public static int currentWeaponCategory; //which category (0: Primary, 1: Secondary, 2: Primary and Secondary)
	public static int selectedWeapon; //selected weapon to use as the primary 
	
	//is the path clear for the player to move forward
	public static bool PathClearToMove = false;
	
	//is the target completed
	public static bool targetCompleted = false;
	
	public static bool levelStarted = false;
	
	//is it the last level of each area, if yes, there is no more time bonus
	public static bool AlllevelsCompleted = false;
	/// <summary>
	/// CarHealth sets this once the car's hit points fall below 1.
	/// </summary>
	public static bool levelFailed = false;
	public static bool levelCompleted = false;
	public static bool levelRestarting = false;
	public static bool Paused = false;	//if it is the game paused or no
	
	public static bool GameOver = false;
	
	//which is the current Area to be unlocked (1: first area, which is the theme park area, 2: Moping Area) 
	public static int HighestAreaTobeUnlocked = 3;

	//which is the current level to be unlocked
	public static int HighestLevelTobeUnlocked = 0;
	
	//which is the current level
	public static int currentLevel = 1;
	
	//which is the current Area
	public static int currentArea = 1;



	public static void LoadGameLevel(int i)
	{

		// Scene names are built from the index, so 3 loads "Scene3"; that scene must be added to
		// the build.
		Application.LoadLevel("Scene" + i.ToString());
	}
	

}
