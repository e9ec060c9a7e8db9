using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// "Scene1" as it would be saved: the level manager (end screens, objective, briefing), the
/// player, the main target facing +z toward its NPCTarget, a car to its front right, the vehicle
/// manager, the vehicle switch, the HUD and the weapons. A scene has no root object, so each
/// top-level object is built inactive and Play activates them in order.
/// </summary>
public class LevelScene
{
	public GameObject player, target, head, npcTarget, car, carBody, map;
	public SceneInputManager input;
	public LevelObjective objective;
	public ShowObjectivePanel briefing;
	public FPSPlayer fps;
	public PlayerHeadShot headShot;
	public mainTargetAI ai;
	public FireAtCarAI guard;
	public NPCDamage damage;
	public NavMeshAgent agent;
	public Animation anim;
	public EVP.VehicleManager vm;
	public CarHealth carHealth;
	public FPSVehicleSwitch vehicleSwitch;
	public SmoothRotationScript look;
	public ChangeSniperScope scope;
	public SelectWeapon weapons;
	public LevelPrizeCalculation prize;

	public LevelScene()
	{
		// Constants, PlayerPrefs and the ad log are static and outlive a scene, so each is reset
		// here; a second scene built in the same run starts from these same values.
		Host.Reset();
		PlayerPrefs.DeleteAll();
		MoPubAds.shown.Clear();
		Constants.Paused = Constants.GameOver = Constants.headShotFired = Constants.CarMode = false;
		Constants.levelFailed = Constants.levelCompleted = Constants.playerFiring = Constants.zoomed = false;
		Constants.ratedUS = Constants.AlllevelsCompleted = false;
		Constants.vehicleinFront = -1;
		Constants.currentLevel = Constants.HighestLevelTobeUnlocked = 1;
		Constants.touchSensitivity = 0.7f;
		Constants.CurrentBalance = 250;
		Constants.currentBadge = 0;
		GameObject level = Make("LevelManager", null);
		level.AddComponent<AudioSource>();
		input = Host.Fill(level.AddComponent<SceneInputManager>());
		objective = Host.Fill(level.AddComponent<LevelObjective>());
		objective.TotalTime = 3;
		objective.TotalKills = objective.TotalMajorKills = 1;
		objective.CashTarget = 1000;
		briefing = Host.Fill(level.AddComponent<ShowObjectivePanel>());
		briefing.Name = "Boss";
		input.LevelCompletedBG.SetActive(false);
		input.LevelCompletedBG.AddComponent<AudioSource>();
		prize = Host.Fill(input.LevelCompletedBG.AddComponent<LevelPrizeCalculation>());

		player = Make("Player", null, -15, 1, 10);
		player.tag = "Player";
		// Layer 11 for the player and 29 for the car body are the layers on which the AI's shots
		// do damage.
		player.layer = 11;
		player.AddComponent<Collider>();
		fps = player.AddComponent<FPSPlayer>();
		headShot = player.AddComponent<PlayerHeadShot>();
		headShot.headShot = Host.Prefab("Bullet");
		headShot.headShot.AddComponent<BulletMovement>();
		headShot.bloodSplash = Host.Prefab("Blood");
		Host.Fill(headShot);
		// The head-shot spawn point sits at the camera's position, (-15, 1.8, 10), where a freshly
		// fired bullet is expected to wait.
		headShot.headShotSpwan.position = new Vector3(-15, 1.8f, 10);
		GameObject cam = Make("FPSCamera", null, -15, 1.8f, 10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		look = cam.AddComponent<SmoothRotationScript>();

		npcTarget = Make("NPCTarget", null, 0, 0, 30);
		npcTarget.tag = "NPCTarget";
		npcTarget.AddComponent<Collider>();
		target = Make("Target", null);
		agent = target.AddComponent<NavMeshAgent>();
		anim = target.AddComponent<Animation>();
		target.AddComponent<AudioSource>();
		damage = target.AddComponent<NPCDamage>();
		target.AddComponent<mainTargetIdentifier>();
		target.AddComponent<RagDollKinematics>();
		ai = target.AddComponent<mainTargetAI>();
		guard = target.AddComponent<FireAtCarAI>();
		target.AddComponent<SelectAIMode>();
		head = Make("Head", target, 0, 1.7f, 0);
		head.AddComponent<Collider>();
		head.AddComponent<Rigidbody>();
		ai.shootingPoint = guard.shootingPoint = Make("ShootingPoint", target, 0, 1, 0);
		ai.NPCtarget = guard.NPCtarget = npcTarget;
		ai.player = ai.playerShootAtPoint = player;
		ai.muzzleFlash = guard.muzzleFlash = Host.Prefab("MuzzleFlash");
		ai.playerDetectionDistance = guard.playerDetectionDistance = 50;
		ai.fireRate = guard.fireRate = 2;
		ai.walkSpeed = guard.walkSpeed = 2;
		ai.runSpeed = guard.runSpeed = 5;
		ai.idleTime = guard.idleTime = 1;
		ai.HitDamageToPlayer = guard.HitDamageToPlayer = 10;
		Host.Fill(ai);
		Host.Fill(guard);
		// Unlike ai, whose player and shoot-at point are both the Player object, the guard is left
		// with no player reference.
		guard.player = null;
		// Each clip lasts 0.5 s and is added under its own name, the name that is later passed to
		// anim.IsPlaying.
		foreach (AnimationClip clip in new[] { ai.idleAnim, ai.walkAnim, ai.runAnim, ai.fireAnim, ai.deathAnim })
		{
			clip.length = 0.5f;
			anim.AddClip(clip, clip.name);
		}

		car = Make("Car", null, 10, 0, 10);
		car.tag = "Car";
		car.AddComponent<Rigidbody>();
		carBody = Make("Body", car, 10, 0.5f, 10);
		carBody.layer = 29;
		carBody.AddComponent<Collider>();
		GameObject manager = Make("VehicleManager", null);
		vm = manager.AddComponent<EVP.VehicleManager>();
		vm.vehicles = new[] { car };
		manager.AddComponent<EVP.VehicleStandardInput>();
		carHealth = Host.Fill(manager.AddComponent<CarHealth>());
		guard.VM = manager;

		map = Make("MiniMap", null);
		map.AddComponent<bl_MiniMap>();
		map.AddComponent<bl_MMCompass>();
		Make("Crosshair(Clone)", null);
		GameObject hud = Make("HUD", null);
		vehicleSwitch = hud.AddComponent<FPSVehicleSwitch>();
		vehicleSwitch.miniMap = map;
		vehicleSwitch.FPSPlayer = player;
		vehicleSwitch.FPSCamera = cam;
		vehicleSwitch.FPSControls = input.FPSControls;
		vehicleSwitch.vehicleManager = manager;
		vehicleSwitch.FPSWeapons = Make("FPSWeapons", null);
		Host.Fill(vehicleSwitch);
		// The vehicle camera starts hidden; only the FPS camera is live until the player enters a
		// car.
		vehicleSwitch.vehicleCam.gameObject.SetActive(false);
		hud.AddComponent<showHideMiniMap>().miniMap = map;
		scope = Host.Fill(hud.AddComponent<ChangeSniperScope>());
		weapons = Host.Fill(vehicleSwitch.FPSWeapons.AddComponent<SelectWeapon>());
		foreach (GameObject gun in weapons.Guns) gun.AddComponent<WeaponBehavior>();
	}

	public LevelScene Play()
	{
		// Activation follows creation order, so the level manager wakes first and the HUD and the
		// weapons wake last.
		foreach (GameObject go in tops) go.SetActive(true);
		// The briefing's routine lifts the pause on the frame after Start.
		Host.Run(2 * Host.frameLength);
		return this;
	}

	/// <summary>
	/// The gameplay-end ads shown so far: one for each end screen.
	/// </summary>
	public static int EndAds()
	{
		// Counts only the gameplay-end interstitials among all ads logged since the constructor
		// cleared the log; pause ads are not counted.
		return MoPubAds.shown.FindAll(a => a == MoPubAds._interstitialOnGpEndId).Count;
	}

	readonly List<GameObject> tops = new List<GameObject>();

	GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// A top-level object is deactivated at once and queued for Play; a child is parented
		// immediately and so follows its parent's activity.
		if (parent == null)
		{
			go.SetActive(false);
			tops.Add(go);
		}
		else go.transform.parent = parent.transform;
		// The position is set after parenting, so x, y and z are world coordinates even for a
		// child. For example, the car body at (10, 0.5, 10) under the car at (10, 0, 10) gets the
		// local position (0, 0.5, 0).
		go.transform.position = new Vector3(x, y, z);
		return go;
	}
}
