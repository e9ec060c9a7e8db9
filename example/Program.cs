// The example plays Unity's part, and no more: it builds what the "Weapon_Selection" scene, the
// first level ("Scene1") and the reward screen would hold, presses what a player presses and runs
// frames through the engine stand-in. Every figure it prints is computed by the game's own classes.
// Progress is kept in PlayerPrefs.txt in the working directory, so a second run starts from it.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Shared by WeaponSelection and Show, which reads the shop's gun list and labels after each
	/// step.
	/// </summary>
	static GunSelectionEconomy shop;

	static void Main()
	{
		// Clears all objects, time, input and the requested scene, and rereads PlayerPrefs.txt, so
		// the run starts from whatever progress an earlier run saved.
		Host.Reset();
		WeaponSelection();
		if (Application.loadedLevelName == "Objective")
		{
			Level();
			Reward();
		}
	}

	static T Add<T>(GameObject go) where T : Component
	{
		// Fill gives every null public GameObject, Component or asset reference, and every null
		// slot of such an array, a new object named after its field under go, as a saved scene
		// would have wired them.
		return Host.Fill(go.AddComponent<T>());
	}

	static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	static void WeaponSelection()
	{
		Console.WriteLine("== Weapon_Selection");
		GameObject root = new GameObject("Canvas");
		// The canvas stays inactive while its components are added and filled; it is switched on
		// just before the first frame runs their Start methods.
		root.SetActive(false);
		root.AddComponent<Canvas>();
		root.AddComponent<AudioSource>();
		shop = root.AddComponent<GunSelectionEconomy>();
		SelectionSceneManager manager = root.AddComponent<SelectionSceneManager>();

		// The scene's inspector data: a pistol, four sniper rifles and five assault rifles.
		string[] names = { "Pistol", "Scout", "Marksman", "Longshot", "Hunter", "Carbine", "Ranger", "Raider", "Striker", "Warden" };
		float[] prices = { 0, 500, 50, 1500, 2500, 800, 1000, 1800, 2600, 3500 };
		for (int i = 0; i < 10; i++)
		{
			// Indices 1 to 4 are the sniper rifles; the pistol at 0 shares the assault rifles'
			// ranges.
			bool sniper = i >= 1 && i <= 4;
			shop.gunName[i] = names[i];
			shop.gunPrice[i] = prices[i];
			// Only the pistol starts unlocked, so every other gun must be bought.
			shop.gunlockedStatus[i] = i == 0;
			shop.minRange[i] = sniper ? 300 : 110; shop.maxRange[i] = sniper ? 510 : 300;
			shop.minDamage[i] = sniper ? 120 : 40; shop.maxDamage[i] = sniper ? 510 : 200;
			shop.minClipSize[i] = sniper ? 5 : 12; shop.maxClipSize[i] = sniper ? 10 : 41;
			// For zoom and reload the min figure is the larger one, so these two ranges run
			// downward.
			shop.minZoom[i] = sniper ? 24 : 50; shop.maxZoom[i] = sniper ? 4 : 30;
			shop.minReloadTime[i] = 3; shop.maxReloadTime[i] = 1;
		}
		// Fill leaves the string, float and bool arrays set above alone and only creates the
		// missing UI objects.
		Host.Fill(shop);
		Host.Fill(manager);
		foreach (Button b in new[] { manager.levelSelectionButton, manager.profileButton, manager.Gun_Cat_Buttons[0],
			manager.Gun_Cat_Buttons[1], manager.Gun_Cat_Buttons[2], manager.Gun_Cat_Buttons[3] })
		{
			// Fill creates each of these buttons with only its Button component, so an Animation
			// is added to each here.
			b.gameObject.AddComponent<Animation>();
		}

		// The carousel's buttons lie on its content panel, 300 apart from each category's first.
		GameObject panel = manager.WeaponSelection_Panel;
		ScrollRectSnap_CS carousel = Add<ScrollRectSnap_CS>(panel);
		// Fill gives scrollPanel a bare object, so its ScrollRect is added here.
		carousel.scrollPanel.AddComponent<ScrollRect>();
		for (int i = 0; i < 10; i++)
		{
			// Reparented under the content panel so the anchored position below is measured from
			// it.
			carousel.tempBttn[i].transform.parent = carousel.panel;
			// Each button sits at 300 times its place within its category: the pistol at 0,
			// snipers 1 to 4 at 0 to 900, assault rifles 5 to 9 at 0 to 1200; Longshot, index 3,
			// goes to 300 * (3 - 1) = 600.
			carousel.tempBttn[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(300 * (i < 1 ? i : i < 5 ? i - 1 : i - 5), 0);
		}
		ShowWeaponSelectionPanel weaponPanel = Add<ShowWeaponSelectionPanel>(panel);
		weaponPanel.upgradePanel.gameObject.AddComponent<WeaponUpgradeManager>().weaponPanel = panel;
		showUserProfile profile = Add<showUserProfile>(Child("Profile", root, Vector3.zero));

		root.SetActive(true);
		// One frame runs Start and then Update on every component just activated.
		Host.Frame();
		Console.WriteLine("player " + profile.name.text + ", " + profile.age.text + ", " + profile.height.text + ", " + profile.weight.text);
		Console.WriteLine("balance at start " + Constants.CurrentBalance);

		manager.weaponSelectionButtonPresed(1);
		// Run(0.2f) is ceil(0.2 * 60 - 0.0001) = 12 frames and Run(0.5f) below is 30, so the
		// category change and the carousel play out over frames before anything is read.
		Host.Run(0.2f);
		carousel.SetCurrentWeapon(1);
		Host.Run(0.5f);
		Show("second sniper on the carousel");

		// Buys only when the weapon on show is still locked; with progress saved by an earlier run
		// it may already be unlocked, and the purchase steps are skipped.
		if (!shop.guns[Constants.currentWeapon].unlocked)
		{
			shop.OnBuyButtonPressed();
			// The purchase is confirmed only when the buy press opened this confirmation box; the
			// printout then reports whether the out-of-cash panel opened.
			if (shop.BuyConfirmationBox2.gameObject.activeSelf)
			{
				shop.confirmGunPurchase();
			}
			Show(shop.outOfCashPanel.gameObject.activeSelf ? "out of cash" : "bought");
		}

		// Slot 4 is the fifth upgrade, whose price Show prints last and which the message calls
		// reload time.
		shop.upgrade(4);
		Show(shop.outOfCashPanel.gameObject.activeSelf ? "out of cash for the reload upgrade" : "reload time upgraded");
		shop.outOfCashPanel.gameObject.SetActive(false);

		weaponPanel.Select();
		Console.WriteLine("selected weapon " + Constants.selectedWeapon + ": range " + Constants.SecondaryWeaponRange + ", damage "
			+ Constants.SecondaryWeaponDamage + ", reload " + Constants.SecondaryWeaponReloadTime + "; Next shown " + manager.next.gameObject.activeSelf);
		// NextButton's LoadLevel sets loadedLevelName, which Main checks before building the
		// level.
		manager.NextButton();
		Console.WriteLine("scene asked for: " + Application.loadedLevelName);
	}

	static void Show(string step)
	{
		// Reads the gun on show, Constants.currentWeapon, which can differ from the selected
		// weapon.
		Guns gun = shop.guns[Constants.currentWeapon];
		Console.WriteLine("-- " + step);
		Console.WriteLine("   balance " + Constants.CurrentBalance + " | weapon " + Constants.currentWeapon + " " + shop.weaponName.text + " | " + shop.weaponPrice.text);
		Console.WriteLine("   range " + gun.range + ", damage " + gun.damage + ", clip " + gun.clipSize + ", zoom " + gun.Zoom + ", reload " + gun.reloadTime);
		Console.WriteLine("   upgrade prices " + shop.upgradePrice[0].text + " / " + shop.upgradePrice[1].text + " / " + shop.upgradePrice[2].text
			+ " / " + shop.upgradePrice[3].text + " / " + shop.upgradePrice[4].text);
	}

	static void Level()
	{
		Console.WriteLine("== Scene1");
		// Drops the selection scene's objects and rereads PlayerPrefs, as a scene load would;
		// Reset does not touch Constants, so what it holds carries into this scene.
		Host.Reset();
		GameObject level = new GameObject("Level");
		level.SetActive(false);
		Add<showHideMiniMap>(level);
		ShowObjectivePanel briefing = Add<ShowObjectivePanel>(level);
		briefing.Name = "The courier";
		briefing.rank = "Smuggler";
		LevelObjective objective = Add<LevelObjective>(level);
		objective.TotalKills = 1;
		objective.TotalMajorKills = 1;
		objective.TotalTime = 3;
		objective.CashTarget = 1000;
		level.AddComponent<AudioSource>();
		SceneInputManager input = Add<SceneInputManager>(level);
		SelectWeapon weapons = Add<SelectWeapon>(level);
		foreach (GameObject g in weapons.Guns)
		{
			g.AddComponent<WeaponBehavior>();
		}

		GameObject player = Child("Player", level, Vector3.zero);
		player.tag = "Player";
		player.layer = 11;
		player.AddComponent<Collider>();
		FPSPlayer fps = player.AddComponent<FPSPlayer>();
		PlayerHeadShot headShot = Add<PlayerHeadShot>(player);
		// A prefab object never updates itself; Instantiate puts active copies of it into the
		// scene.
		headShot.headShot = Host.Prefab("Bullet");
		headShot.headShot.AddComponent<BulletMovement>();
		headShot.headShotSpwan.localPosition = new Vector3(0, 1.5f, 0.5f);

		GameObject target = Child("Target", level, new Vector3(0, 0, 25));
		NavMeshAgent agent = target.AddComponent<NavMeshAgent>();
		Animation animation = target.AddComponent<Animation>();
		target.AddComponent<AudioSource>();
		target.AddComponent<NPCDamage>();
		// Marked as the main target, so NPCDamage counts its death in both the kill and the main
		// kill figures.
		target.AddComponent<mainTargetIdentifier>();
		mainTargetAI ai = Add<mainTargetAI>(target);
		foreach (AnimationClip clip in new[] { ai.idleAnim, ai.walkAnim, ai.runAnim, ai.fireAnim, ai.deathAnim })
		{
			clip.length = 0.5f;
			animation.AddClip(clip, clip.name);
		}
		ai.player = player;
		ai.playerShootAtPoint = player;
		ai.NPCtarget = Child("Exit", level, new Vector3(20, 0, 40));
		// The target starts 25 units from the player, inside this distance; the exit lies sqrt(20²
		// + 15²) = 25 units from the target.
		ai.playerDetectionDistance = 40;
		ai.fireRate = 1;
		ai.walkSpeed = 1.5f;
		ai.runSpeed = 4;
		ai.idleTime = 2;
		ai.HitDamageToPlayer = 8;
		GameObject head = Child("Head", target, new Vector3(0, 1.7f, 0));
		// The hand-built hit below names this collider, so the shot lands on the target's head
		// object.
		Collider headCollider = head.AddComponent<Collider>();

		level.SetActive(true);
		Host.Frame();
		Console.WriteLine("briefing: " + briefing.targetNameText.text + ", " + briefing.RankText.text + ", " + briefing.KillReward.text);
		WeaponBehavior carried = weapons.Guns[Constants.selectedWeapon].GetComponent<WeaponBehavior>();
		Console.WriteLine("carrying weapon " + Constants.selectedWeapon + ": range " + carried.range + ", damage " + carried.damage
			+ ", clip " + carried.bulletsPerClip + ", zoom " + carried.zoomFOV + ", reload " + carried.reloadTime);

		Watch(3, objective, ai, fps);
		Console.WriteLine("the player opens fire");
		// Firing is signalled by setting Constants.playerFiring directly, with no input.
		Constants.playerFiring = true;
		Watch(4, objective, ai, fps);

		Console.WriteLine("head shot with damage " + carried.damage);
		// Only the collider is set; point and distance stay zero.
		RaycastHit hit = new RaycastHit { collider = headCollider };
		headShot.applyHeadShot(hit, carried.damage, Vector3.forward, player.transform.position, player.transform, true);
		// Up to 30 more seconds, one per Watch, stopping as soon as the level completed screen is
		// active.
		for (int i = 0; i < 30 && !input.LevelCompletedBG.activeSelf; i++)
		{
			Watch(1, objective, ai, fps);
		}
		Console.WriteLine("kills " + Constants.killsInLevl + ", main kills " + Constants.mainKillsInLevl + ", head shots " + Constants.headShots);
		Console.WriteLine("level completed screen shown: " + input.LevelCompletedBG.activeSelf);
	}

	static void Watch(int seconds, LevelObjective objective, mainTargetAI ai, FPSPlayer fps)
	{
		// Each pass runs 60 frames, one second at the default frame length, then prints the timer,
		// the AI state and the player's hit points.
		for (int i = 0; i < seconds; i++)
		{
			Host.Run(1);
			Console.WriteLine("   timer " + objective.timeText.text + " | target state " + ai.state + (ai.isDead ? " (dead)" : "")
				+ " | player hit points " + fps.hitPoints + (Constants.headShotFired ? " | bullet cam" : ""));
		}
	}

	static void Reward()
	{
		Console.WriteLine("== Reward");
		// Clears the level's objects and rereads PlayerPrefs; Constants keeps the level's kill and
		// head shot counts for the reward screen.
		Host.Reset();
		GameObject screen = new GameObject("Reward");
		screen.SetActive(false);
		screen.AddComponent<AudioSource>();
		LevelPrizeCalculation prize = Add<LevelPrizeCalculation>(screen);
		screen.SetActive(true);
		// Seven seconds are 420 frames for the reward screen's Start, Updates, coroutines and
		// delayed calls to run.
		Host.Run(7);
		Console.WriteLine("   kills      " + prize.KillsReward.text);
		Console.WriteLine("   head shots " + prize.headShotReward.text);
		Console.WriteLine("   time left  " + prize.TimeRemaingReward.text);
		Console.WriteLine("   completion " + prize.levelCompletionReward.text);
		Console.WriteLine("   total      " + prize.totalReward.text);
		Console.WriteLine("   balance " + prize.TotalCash.text + ", medals " + prize.totalMedal.text);
	}
}
