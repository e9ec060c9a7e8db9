using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	/// <summary>
	/// Simulates a physics contact by message: the toucher's collider is reused, or added if
	/// missing. OnCollisionEnter gets a Collision built from that collider, while trigger messages
	/// get the bare Collider. The stub's SendMessage logs a receiver's exception instead of
	/// throwing, so a failing handler shows up only through the asserts that follow.
	/// </summary>
	static void Hit(GameObject at, string message, GameObject by)
	{
		Collider c = by.GetComponent<Collider>() ?? by.AddComponent<Collider>();
		at.SendMessage(message, message == "OnCollisionEnter" ? (object)new Collision(c) : c);
	}

	[Fact]
	public void BriefingTimerAndKillsPlusTargetCompleteTheLevel()
	{
		LevelScene s = new LevelScene();
		s.objective.anotherTarget = true;
		s.Play();
		Assert.Equal("Boss", s.briefing.targetNameText.text);
		Assert.Equal("KILL REWARD : 1000 $", s.briefing.KillReward.text);
		Assert.True(s.briefing.objects[4].activeSelf);
		Assert.False(s.briefing.panel.gameObject.activeSelf);
		Assert.Equal("Kills Target : 1", s.objective.killsTarget.text);
		Assert.Equal("2:60", s.objective.timeText.text);
		// TotalTime 3 means 180 s; 2.5 s of play leaves 178, which both the timer text and
		// Constants.remainingTime then show.
		Host.Run(2.5f);
		Assert.Equal("2:58", s.objective.timeText.text);
		Assert.Equal(178, Constants.remainingTime);
		Assert.False(Constants.Paused);

		// With anotherTarget set, killing the main target alone does not end the level; the level
		// completes only once an object tagged target enters the drop zone trigger.
		s.damage.ApplyDamage(100);
		Host.Run(0.1f);
		Assert.False(Constants.GameOver);
		GameObject zone = new GameObject("DropZone");
		zone.AddComponent<TargerTriggerChecker>();
		GameObject cargo = new GameObject("Cargo");
		cargo.tag = "target";
		Hit(zone, "OnTriggerEnter", cargo);
		Host.Run(0.1f);
		Assert.True(Constants.GameOver);
		// After game over the clock stays at 178, and because the level was completed, the fail
		// screen stays hidden.
		Host.Run(3);
		Assert.Equal(178, Constants.remainingTime);
		Assert.False(s.input.LevelFailedBG.activeSelf);
	}

	[Fact]
	public void LevelEndUnlocksTheNextLevelAndAsksForARatingThenPauseAndButtons()
	{
		LevelScene s = new LevelScene();
		// Level 3 is both the current and the highest unlocked level, so completing it unlocks
		// level 4. From level 3 on, a rating prompt also follows.
		Constants.currentLevel = Constants.HighestLevelTobeUnlocked = 3;
		s.Play();
		s.input.SensitivitySlider.value = 0.4f;
		s.input.setSensitivity();
		Assert.Equal(0.4f, Constants.touchSensitivity);
		// Escape pauses on the next frame: the time scale drops to 0, the pause menu shows and the
		// pause interstitial is logged as the first ad.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(Constants.Paused);
		Assert.Equal(0, Time.timeScale);
		Assert.True(s.input.PauseMenu.activeSelf);
		Assert.Equal(MoPubAds._interstitialOnPause, MoPubAds.shown[0]);
		s.input.Resume();
		Assert.False(Constants.Paused || s.input.PauseMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);

		s.damage.ApplyDamage(100);
		Host.Run(0.1f);
		Assert.Equal(4, Constants.HighestLevelTobeUnlocked);
		Assert.Equal(4, PlayerPrefs.GetInt("MaxLevel"));
		// The completion screen appears within 1 s and hides the FPS controls. Within 3 s more,
		// exactly one gameplay-end ad is logged and the rating panel shows with time stopped.
		Host.Run(1);
		Assert.True(s.input.LevelCompletedBG.activeSelf);
		Assert.False(s.input.FPSControls.activeSelf);
		Host.Run(3);
		Assert.Equal(1, LevelScene.EndAds());
		Assert.True(s.input.LetUSKnowBG.activeSelf);
		Assert.Equal(0, Time.timeScale);
		s.input.RemindMeLater();
		Assert.False(s.input.LetUSKnowBG.activeSelf || Constants.ratedUS);
		Assert.Equal(1, Time.timeScale);
		// Once the rating panel is dismissed, Escape followed by 5 s of play neither pauses the
		// game nor logs a second end ad.
		Host.PressKey(KeyCode.Escape);
		Host.Run(5);
		Assert.False(Constants.Paused || s.input.LetUSKnowBG.activeSelf);
		Assert.Equal(1, LevelScene.EndAds());

		s.input.NoThanks();
		Assert.True(Constants.ratedUS);
		Constants.ratedUS = false;
		s.input.RateUS();
		Assert.True(Constants.ratedUS);
		Assert.Equal(1, PlayerPrefs.GetInt("RatedUs"));
		Assert.NotNull(Application.lastOpenedURL);
		// Next raises currentLevel to 4 and loads the weapon selection scene. Restart then loads
		// Scene4, named after the new current level, and sets the time scale back to 1 after Pause
		// had stopped it.
		s.input.Next();
		Assert.Equal(4, Constants.currentLevel);
		Assert.Equal("Weapon_Selection", Application.loadedLevelName);
		s.input.Pause();
		s.input.Restart();
		Assert.Equal("Scene4", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		s.input.MainMenu();
		Assert.Equal("Weapon_Selection", Application.loadedLevelName);
	}

	[Fact]
	public void RewardScreenAddsTheRewardsSavesMedalsAndRaisesTheBadge()
	{
		LevelScene s = new LevelScene().Play();
		PlayerPrefs.SetInt("Medals", 9);
		// Rewards traced: 1 kill × 125 and 1 head shot × 30, plus 180 remaining seconds × 5 = 900
		// and 75 for completion, make 1130. Added to the starting 250 this gives 1380, which is
		// also saved. Medals go from 9 to 12, so this level earned three.
		s.damage.ApplyDamage(200, Vector3.zero, Vector3.zero, null, true);
		Host.Run(1.5f);
		Assert.Equal(250 + 125 + 30 + 180 * 5 + 75, Constants.CurrentBalance);
		Assert.Equal(1380, PlayerPrefs.GetFloat("CurrentBalance"));
		Assert.Equal(12, PlayerPrefs.GetInt("Medals"));
		Assert.False(s.prize.MedalObjects[0].activeSelf);
		// Over the following 8 s the reward screen fills in its texts; medal object 2 shows, the
		// fourth stays hidden, and PlayerBadge is raised to 1.
		Host.Run(8);
		Assert.Equal("1 X 125 \t=\t 125", s.prize.KillsReward.text);
		Assert.Equal("1 X 30 \t=\t 30", s.prize.headShotReward.text);
		Assert.Equal("180 X 5 \t=\t 900", s.prize.TimeRemaingReward.text);
		Assert.Equal("75", s.prize.levelCompletionReward.text);
		Assert.Equal("1130", s.prize.totalReward.text);
		Assert.Equal("1380", s.prize.TotalCash.text);
		Assert.Equal("12", s.prize.totalMedal.text);
		Assert.True(s.prize.MedalObjects[2].activeSelf);
		Assert.False(s.prize.MedalObjects[3].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerBadge"));
	}

	[Fact]
	public void ThePrimaryAndTheChosenWeaponAreCarriedWithTheirStats()
	{
		LevelScene s = new LevelScene();
		// Expected stats are rounded up: damage 40.2 becomes 41, 90.5 becomes 91, and clip size
		// 7.3 becomes 8 for both bulletsPerClip and bulletsToReload. Range, zoom and reload time
		// pass through unchanged.
		Constants.selectedWeapon = 3;
		Constants.PrimaryWeaponRange = 100; Constants.PrimaryWeaponDamage = 40.2f; Constants.PrimaryWeaponClipSize = 5;
		Constants.PrimaryWeaponZoom = 20; Constants.PrimaryWeaponReloadTime = 2;
		Constants.SecondaryWeaponRange = 300; Constants.SecondaryWeaponDamage = 90.5f; Constants.SecondaryWeaponClipSize = 7.3f;
		Constants.SecondaryWeaponZoom = 10; Constants.SecondaryWeaponReloadTime = 1.5f;
		// Gun 5 is marked owned before Play, yet only the primary slot 0 and the selected gun 3
		// end up owned.
		s.weapons.Guns[5].GetComponent<WeaponBehavior>().haveWeapon = true;
		s.Play();
		WeaponBehavior p = s.weapons.Guns[0].GetComponent<WeaponBehavior>();
		WeaponBehavior w = s.weapons.Guns[3].GetComponent<WeaponBehavior>();
		Assert.True(p.haveWeapon && w.haveWeapon);
		Assert.False(s.weapons.Guns[5].GetComponent<WeaponBehavior>().haveWeapon);
		Assert.Equal(new float[] { 100, 41, 5, 5, 20, 2 }, new[] { p.range, p.damage, p.bulletsPerClip, p.bulletsToReload, p.zoomFOV, p.reloadTime });
		Assert.Equal(new float[] { 300, 91, 8, 8, 10, 1.5f }, new[] { w.range, w.damage, w.bulletsPerClip, w.bulletsToReload, w.zoomFOV, w.reloadTime });
	}

	[Fact]
	public void TheMainTargetIdlesWalksRunsFiresAndStops()
	{
		LevelScene s = new LevelScene();
		s.objective.TotalKills = 5;
		s.Play();
		// With idleTime 1 the target stays idle at the origin for the first half second. After 1 s
		// more it walks toward the NPCTarget at z 30 at walkSpeed 2.
		Host.Run(0.5f);
		Assert.True(s.anim.IsPlaying("idleAnim"));
		Assert.Equal(Vector3.zero, s.target.transform.position);
		Host.Run(1);
		Assert.True(s.anim.IsPlaying("walkAnim"));
		Assert.Equal(2, s.agent.speed);
		Assert.True(s.target.transform.position.z > 0.5f);

		// In survival mode, player fire makes the target run at runSpeed 5. Leaving survival mode
		// with the player inside the 50-unit detection distance stops the target, and it fires at
		// the player for 10 per hit.
		s.ai.servivalMode = true;
		Constants.playerFiring = true;
		Host.Run(0.1f);
		Assert.True(s.anim.IsPlaying("runAnim"));
		Assert.Equal(5, s.agent.speed);
		s.ai.servivalMode = false;
		Host.Run(0.5f);
		Assert.True(s.agent.isStopped);
		Assert.Equal(90, s.fps.hitPoints);
		// The second 10-point hit has not landed 1.4 s after the first was seen, but has 0.3 s
		// later, which fits fireRate 2.
		Host.Run(1.4f);
		Assert.Equal(90, s.fps.hitPoints);
		Host.Run(0.3f);
		Assert.Equal(80, s.fps.hitPoints);

		// At x -300 the player is beyond the 50-unit detection distance, so the target moves
		// again; a head shot in flight halts it for that frame.
		s.player.transform.position = V(-300, 1, 10);
		Host.Run(0.5f);
		Vector3 at = s.target.transform.position;
		Host.Frame();
		Assert.NotEqual(at, s.target.transform.position);
		Constants.headShotFired = true;
		Host.Frame();
		Assert.True(s.agent.isStopped);
		Constants.headShotFired = false;
		Host.Frame();
		// While paused, the AI leaves the agent moving even with the player back in range; once
		// unpaused, it stops to fire within 0.1 s.
		Constants.Paused = true;
		s.player.transform.position = V(-15, 1, 10);
		Host.Run(0.5f);
		Assert.False(s.agent.isStopped);
		Constants.Paused = false;
		Host.Run(0.1f);
		Assert.True(s.agent.isStopped);

		Constants.playerFiring = false;
		// A trigger from an object tagged NPCTarget1 changes the target's goal to the player, whom
		// it then walks toward.
		GameObject gate = new GameObject("Gate");
		gate.tag = "NPCTarget1";
		Hit(s.target, "OnTriggerEnter", gate);
		Assert.Same(s.player, s.ai.NPCtarget);
		Host.Run(0.2f);
		Assert.Equal(s.player.transform.position, s.agent.destination);
		Assert.False(s.agent.isStopped);
		// A car body hitting at speed 20 kills the target. The dead target then stays where it is,
		// yet its reaching the NPCTarget trigger still fails the level on the next frame.
		s.car.GetComponent<Rigidbody>().velocity = V(20, 0, 0);
		Hit(s.target, "OnCollisionEnter", s.carBody);
		Assert.True(s.ai.isDead);
		Host.Frame();
		at = s.target.transform.position;
		Host.Run(1);
		Assert.True(s.agent.isStopped);
		Assert.Equal(at, s.target.transform.position);
		Hit(s.target, "OnTriggerEnter", s.npcTarget);
		Host.Frame();
		Assert.True(s.input.LevelFailedBG.activeSelf);
	}

	[Fact]
	public void EnoughDamageKillsOnceAndAKilledFriendlyFailsTheLevel()
	{
		LevelScene s = new LevelScene();
		s.objective.TotalKills = 5;
		s.Play();
		// The ragdoll bones start kinematic. 60 damage leaves the target alive; a second 60 kills
		// it, killing the guard script on the same object too, counting one kill and one main
		// kill, and freeing the bones.
		Rigidbody bone = s.head.GetComponent<Rigidbody>();
		Assert.True(bone.isKinematic);
		s.damage.ApplyDamage(60);
		Assert.False(s.ai.isDead);
		s.damage.ApplyDamage(60);
		Assert.True(s.ai.isDead && s.guard.isDead);
		Assert.False(bone.isKinematic);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { Constants.killsInLevl, Constants.mainKillsInLevl, Constants.headShots });

		// A friendly is built outside the scene, with a limb parented under it, and one frame
		// passes before it is damaged. The damage frees the limb, and the level fails between 1.9
		// and 2.1 s later.
		GameObject friend = new GameObject("Friend");
		friend.AddComponent<Animation>();
		friend.AddComponent<AudioSource>();
		friend.AddComponent<RagDollKinematics>();
		FriendlyDamage f = Host.Fill(friend.AddComponent<FriendlyDamage>());
		Rigidbody limb = new GameObject("Limb").AddComponent<Rigidbody>();
		limb.transform.parent = friend.transform;
		Host.Frame();
		f.ApplyDamage();
		Assert.False(limb.isKinematic);
		Host.Run(1.9f);
		Assert.False(s.input.LevelFailedBG.activeSelf);
		Host.Run(0.2f);
		Assert.True(s.input.LevelFailedBG.activeSelf);
	}

	[Fact]
	public void InCarModeTheGuardFiresAtTheCarUntilTheLevelFails()
	{
		LevelScene s = new LevelScene();
		// A 30° yaw gives the shooting point forward.x = sin 30° = 0.5, so the later check for a
		// value above 0.4 shows whether this rotation survived start-up.
		s.guard.shootingPoint.transform.rotation = Quaternion.Euler(0, 30, 0);
		s.Play();
		// The guard's first OnEnable, before its Start, keeps the shooting point's scene rotation.
		Assert.True(s.guard.shootingPoint.transform.forward.x > 0.4f);
		// In car mode the guard takes over from the main AI and shoots at the car. One 60-point
		// hit leaves the car at 40 and the next drops it below 1, which fails the level, while the
		// player's own 100 stays untouched.
		s.guard.HitDamageToPlayer = 60;
		Constants.vehicleinFront = 0;
		s.vehicleSwitch.EnterVehicle();
		Host.Frame();
		Assert.True(s.guard.enabled);
		Assert.False(s.ai.enabled);
		Host.Run(1.5f);
		Assert.Equal(40, s.carHealth.hitPoints);
		Assert.Equal(40, s.carHealth.healthSlider.value);
		Assert.False(s.input.LevelFailedBG.activeSelf);
		Host.Run(2);
		Assert.True(s.input.LevelFailedBG.activeSelf);
		Assert.Equal(100, s.fps.hitPoints);
	}

	[Fact]
	public void EnteringACarCarriesHitPointsAndLeavingPutsThePlayerWhereItStopped()
	{
		LevelScene s = new LevelScene().Play();
		// The enter button appears on the first frame after a vehicle is reported in front
		// (vehicleinFront 0).
		Button enter = s.vehicleSwitch.EnterVehicleMode;
		Assert.False(enter.gameObject.activeSelf);
		Constants.vehicleinFront = 0;
		Host.Frame();
		Assert.True(enter.gameObject.activeSelf);
		// Entering the car carries the player's 70 hit points over to it, hides the player under a
		// child of the car and points the minimap at the car.
		s.fps.hitPoints = 70;
		s.vehicleSwitch.EnterVehicle();
		Assert.Equal(0, s.vm.drivableVehicle);
		Assert.Equal(70, s.carHealth.hitPoints);
		Assert.True(Constants.CarMode && s.vehicleSwitch.VehicleControls.activeSelf);
		Assert.False(s.player.activeInHierarchy || enter.gameObject.activeSelf);
		Assert.Same(s.car.transform, s.player.transform.parent.parent);
		Assert.Same(s.car, s.map.GetComponent<bl_MiniMap>().m_Target);

		// The player keeps its local pose under the car. It entered 25 units to the car's -x side
		// with the car at (10, 0, 10), so with the car moved to (15, 0, 10) it leaves at (-10, 1,
		// 10). On leaving it takes back the car's 40 hit points.
		s.car.transform.position = V(15, 0, 10);
		s.carHealth.hitPoints = 40;
		s.vehicleSwitch.EnterFPS();
		Assert.Equal(V(-10, 1, 10), s.player.transform.position);
		Assert.True(s.player.activeInHierarchy);
		Assert.Equal(40, s.fps.hitPoints);
		Assert.Equal(-1, s.vm.drivableVehicle);
		Assert.False(Constants.CarMode);
		Assert.Same(s.player.transform, s.map.GetComponent<bl_MMCompass>().Target);
	}

	[Fact]
	public void HeadShotBulletKillsWithBloodAndBadgeThenInputAndTimeComeBack()
	{
		LevelScene s = new LevelScene();
		s.objective.TotalKills = 5;
		s.Play();
		// The ray hit is built with only a collider, the head's, so the call takes the head-shot
		// path without any physics cast.
		RaycastHit hit = new RaycastHit { collider = s.head.GetComponent<Collider>() };
		s.headShot.applyHeadShot(hit, 200, Vector3.zero, Vector3.zero, s.player.transform, true);
		// The input canvas hides at once and the minimap on the next frame. 3 s later the target
		// is dead, blood has spawned, the badge is shown and time is slowed to 0.15.
		Assert.False(s.headShot.inputCanvas.gameObject.activeSelf);
		Host.Frame();
		Assert.False(s.map.activeSelf);
		Host.Run(3);
		Assert.True(s.damage.isDead);
		Assert.Equal(1, Constants.headShots);
		Assert.NotNull(GameObject.Find("Blood(Clone)"));
		Assert.True(s.headShot.headShotBadge.gameObject.activeSelf);
		Assert.Equal(0.15f, Time.timeScale);
		Host.Run(1);
		Assert.Equal(0.15f, Time.timeScale);
		// The 3 s wait is scaled: about 20 real seconds at 0.15.
		Host.Run(17);
		Assert.False(s.headShot.inputCanvas.gameObject.activeSelf);
		// Input returns between 21 and 23 s after the shot. At that point the badge is hidden, the
		// flag is cleared, the bullet is gone, time is back at 1 and the minimap is shown.
		Host.Run(2);
		Assert.True(s.headShot.inputCanvas.gameObject.activeSelf);
		Assert.False(s.headShot.headShotBadge.gameObject.activeSelf || Constants.headShotFired);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(s.map.activeSelf);

		// A second bullet also waits a quarter second before it flies.
		s.headShot.applyHeadShot(hit, 200, Vector3.zero, Vector3.zero, s.player.transform, true);
		Host.Run(0.2f);
		Assert.Equal(s.headShot.headShotSpwan.position, GameObject.Find("Bullet(Clone)").transform.position);

		// A standalone badge hides itself again within 2.1 s of ShowBadge.
		ShowHeadShotBadge badge = Host.Fill(new GameObject("Badge").AddComponent<ShowHeadShotBadge>());
		Host.Frame();
		badge.ShowBadge();
		Assert.True(badge.headShot.gameObject.activeSelf);
		Host.Run(2.1f);
		Assert.False(badge.headShot.gameObject.activeSelf);
	}

	[Fact]
	public void AVehicleReachingItsTargetFailsTheLevelOnce()
	{
		LevelScene s = new LevelScene().Play();
		// The truck drives toward a gate at z -7 and is past z -4 after 1.5 s. Within 3 s more its
		// arrival fails the level with a single end ad.
		Transform truck = Truck().transform;
		Host.Run(1.5f);
		Assert.True(truck.position.z < -4);
		Assert.False(s.input.LevelFailedBG.activeSelf);
		Host.Run(3);
		Assert.True(s.input.LevelFailedBG.activeSelf);
		Assert.Equal(1, LevelScene.EndAds());

		s = new LevelScene().Play();
		// The second scene checks the other route: a trigger from the NPCTarget fails the level on
		// the next frame.
		Hit(Truck().gameObject, "OnTriggerEnter", s.npcTarget);
		Host.Frame();
		Assert.True(s.input.LevelFailedBG.activeSelf);
	}

	static VehicleMovementScript Truck()
	{
		GameObject truck = new GameObject("Truck");
		truck.AddComponent<NavMeshAgent>();
		VehicleMovementScript v = truck.AddComponent<VehicleMovementScript>();
		v.target = new GameObject("Gate");
		v.target.transform.position = V(0, 0, -7);
		return v;
	}

	[Fact]
	public void ATouchDragTurnsTheViewAndZoomShowsTheScope()
	{
		LevelScene s = new LevelScene().Play();
		// With touchSensitivity 0.7, a 30-pixel drag at x 1000 turns the yaw by 30 × 0.7 = 21°.
		// While not zoomed, the gun model stays shown and the scope hidden.
		Touch drag = new Touch { position = new Vector2(1000, 300), deltaPosition = new Vector2(30, 0), phase = TouchPhase.Moved };
		Host.SetTouches(drag);
		Host.Frame();
		Host.SetTouches();
		Host.Run(2);
		Assert.Equal(21, s.look.transform.eulerAngles.y, 2);
		Assert.True(s.scope.SniperGunModel.activeSelf);
		Assert.False(s.scope.SniperScope.gameObject.activeSelf);

		// Zoomed, the same 30 pixels add only 7°, a third as much, giving 28. A 1000-pixel
		// vertical drag ends at pitch 300, that is -60°, far less than the drag would turn if
		// unbounded.
		Constants.zoomed = true;
		Host.SetTouches(drag);
		Host.Frame();
		drag.deltaPosition = new Vector2(0, 1000);
		Host.SetTouches(drag);
		Host.Frame();
		Host.SetTouches();
		Host.Run(2);
		Assert.Equal(28, s.look.transform.eulerAngles.y, 2);
		Assert.Equal(300, s.look.transform.eulerAngles.x, 2);
		Assert.False(s.scope.SniperGunModel.activeSelf);
		Assert.True(s.scope.SniperScope.gameObject.activeSelf);
		// resetZoomFlag brings the gun model back on the next frame.
		s.look.resetZoomFlag();
		Host.Frame();
		Assert.True(s.scope.SniperGunModel.activeSelf);

		// The same drag at x 100 instead of 1000 leaves the yaw at 28.
		drag.position = new Vector2(100, 300);
		drag.deltaPosition = new Vector2(30, 0);
		Host.SetTouches(drag);
		Host.Run(1);
		Assert.Equal(28, s.look.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void MusicAndMinimapFollowPauseAndLevelEnd()
	{
		LevelScene s = new LevelScene().Play();
		// Three sound objects each get their controller. Pause stops all three and hides the
		// minimap. Resume restarts the music and the loop but leaves the ambience off. The level
		// end stops all three again.
		AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
		music.gameObject.AddComponent<GPAudioController>();
		AudioSource loop = new GameObject("Loop").AddComponent<AudioSource>();
		loop.gameObject.AddComponent<stopGPSound>();
		AudioSource ambience = new GameObject("Ambience").AddComponent<AudioSource>();
		ambience.gameObject.AddComponent<turnSoundOnOff>();
		music.Play();
		ambience.Play();
		Host.Frame();
		Assert.True(music.isPlaying && loop.isPlaying && ambience.isPlaying && s.map.activeSelf);
		s.input.Pause();
		Host.Frame();
		Assert.False(music.isPlaying || loop.isPlaying || ambience.isPlaying || s.map.activeSelf);
		s.input.Resume();
		Host.Frame();
		Assert.True(music.isPlaying && loop.isPlaying && s.map.activeSelf);
		Assert.False(ambience.isPlaying);

		ambience.Play();
		s.damage.ApplyDamage(100);
		Host.Run(0.1f);
		Assert.False(music.isPlaying || loop.isPlaying || ambience.isPlaying || s.map.activeSelf);
	}

	[Fact]
	public void FadeTireAndSideCamera()
	{
		// Builds no level; only Host.Reset runs before the flash, tire and intro objects are
		// created.
		Host.Reset();
		GameObject flash = new GameObject("Flash");
		Image image = flash.AddComponent<Image>();
		flash.AddComponent<FadeImage>();
		Transform tire = new GameObject("Tire").AddComponent<rotateVehicleTire>().transform;
		movementAnimationController intro = Host.Fill(new GameObject("Intro").AddComponent<movementAnimationController>());
		intro.sideCam.gameObject.SetActive(false);
		// rotateCount is private, so it is read through reflection. It is 0 at about 1.45 s in,
		// positive by 1.65 s and 60 by 2.65 s.
		FieldInfo count = typeof(movementAnimationController).GetField("rotateCount", BindingFlags.NonPublic | BindingFlags.Instance);
		// Three sixtieths of a second turn the tire 15° and switch the side camera on. The flash
		// image is at half alpha by 0.45 s and hidden by 1.45 s.
		Host.Run(3 / 60f);
		Assert.Equal(15, tire.eulerAngles.x, 2);
		Assert.True(intro.sideCam.gameObject.activeSelf);
		Host.Run(0.4f);
		Assert.Equal(0.5f, image.color.a, 3);
		Host.Run(1);
		Assert.False(flash.activeSelf);
		Assert.Equal(0, (int)count.GetValue(intro));
		Host.Run(0.2f);
		Assert.True((int)count.GetValue(intro) > 0);
		Host.Run(1);
		Assert.Equal(60, (int)count.GetValue(intro));
	}

	[Fact]
	public void Objectives_EachKindNeedsAllItsGoalsAndRunningOutOfTimeFails()
	{
		LevelScene s = new LevelScene();
		// With majorTargetOnly, 5 ordinary kills do not end the level; the main target's death
		// does.
		s.objective.majorTargetOnly = true;
		s.Play();
		Constants.killsInLevl = 5;
		Host.Run(0.1f);
		Assert.False(Constants.GameOver);
		s.damage.ApplyDamage(100);
		Host.Run(0.1f);
		Assert.True(Constants.GameOver);

		s = new LevelScene();
		// With TotalKills 2 the main kill alone is not enough; a second kill completes the level
		// and ticks the kills toggle.
		s.objective.TotalKills = 2;
		s.Play();
		s.damage.ApplyDamage(100);
		Host.Run(0.1f);
		Assert.False(Constants.GameOver);
		Constants.killsInLevl++;
		Host.Run(0.1f);
		Assert.True(Constants.GameOver && s.objective.killsToggle.isOn);

		s = new LevelScene();
		// With anotherTarget and 2 objects to destroy, destroying both still waits for a kill
		// before the level ends.
		s.objective.anotherTarget = true;
		s.objective.objectToDestroy = 2;
		s.Play();
		Constants.objectsDestroyed = 2;
		Host.Run(0.1f);
		Assert.False(Constants.GameOver);
		Constants.killsInLevl = 1;
		Host.Run(0.1f);
		Assert.True(Constants.GameOver);

		s = new LevelScene();
		// TotalTime 1 gives 60 s; the fail screen is not up after 61 s but is by 62.5 s.
		s.objective.TotalTime = 1;
		s.Play();
		Host.Run(61);
		Assert.False(s.input.LevelFailedBG.activeSelf);
		Host.Run(1.5f);
		Assert.True(s.input.LevelFailedBG.activeSelf);
	}

	[Fact]
	public void Unlock_OnlyFromTheHighestUnlockedLevelAndNotPast10()
	{
		// Completing level 2 while 3 is the highest unlocks nothing and saves no MaxLevel.
		// Completing 9 unlocks 10. Completing 10 keeps the highest at 10, saves it and marks all
		// levels completed.
		LevelScene s = new LevelScene().Play();
		Constants.currentLevel = 2;
		Constants.HighestLevelTobeUnlocked = 3;
		s.input.levelCompleted();
		Assert.Equal(3, Constants.HighestLevelTobeUnlocked);
		Assert.False(PlayerPrefs.HasKey("MaxLevel"));
		Constants.currentLevel = Constants.HighestLevelTobeUnlocked = 9;
		s.input.levelCompleted();
		Assert.Equal(10, Constants.HighestLevelTobeUnlocked);
		Constants.currentLevel = 10;
		s.input.levelCompleted();
		Assert.Equal(10, PlayerPrefs.GetInt("MaxLevel"));
		Assert.True(Constants.AlllevelsCompleted);
	}

	[Fact]
	public void Rating_NotAskedBeforeLevel3()
	{
		// Before level 3, neither a fail nor a completion asks for a rating or stops time; at
		// level 3, a fail asks within 1.1 s.
		LevelScene s = new LevelScene().Play();
		Constants.currentLevel = 2;
		s.input.levelFailed();
		s.input.levelCompleted();
		Host.Run(5);
		Assert.False(s.input.LetUSKnowBG.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Constants.currentLevel = 3;
		s.input.levelFailed();
		Host.Run(1.1f);
		Assert.True(s.input.LetUSKnowBG.activeSelf);
	}

	[Fact]
	public void Reward_ThreeMedalsFromExactlyTheCashTarget()
	{
		// Without a head shot the level's reward is 125 + 900 + 75 = 1100, so a cash target of
		// 1100 earns three medals and 1101 earns only two.
		foreach (int target in new[] { 1100, 1101 })
		{
			LevelScene s = new LevelScene();
			s.objective.CashTarget = target;
			s.Play();
			s.damage.ApplyDamage(100);
			Host.Run(1.5f);
			Assert.Equal(target == 1100 ? 3 : 2, PlayerPrefs.GetInt("Medals"));
		}
	}

	[Fact]
	public void Kill_CountedOnceHoweverMuchDamageFollows()
	{
		LevelScene s = new LevelScene();
		s.objective.TotalKills = 5;
		s.Play();
		// After the first kill, further damage, car damage and a car hit add no kill, main kill or
		// head shot.
		s.damage.ApplyDamage(50);
		s.damage.ApplyDamage(50);
		Assert.True(s.ai.isDead);
		s.damage.ApplyDamage(500, Vector3.zero, Vector3.zero, null, true);
		s.damage.ApplyDamageByCar(500);
		s.car.GetComponent<Rigidbody>().velocity = V(20, 0, 0);
		Hit(s.target, "OnCollisionEnter", s.carBody);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { Constants.killsInLevl, Constants.mainKillsInLevl, Constants.headShots });
	}

	[Fact]
	public void NoNPCtarget_TheTargetAndTheGuardIdleInsteadOfRunningOrWalking()
	{
		LevelScene s = new LevelScene();
		// With no NPCtarget, fire in survival mode leaves the AI idle (state 0) instead of
		// running. Out of survival mode and in range it reaches state 3, and out of range it idles
		// again. The guard behaves the same way toward the car.
		s.ai.NPCtarget = s.guard.NPCtarget = null;
		s.ai.servivalMode = s.guard.servivalMode = true;
		s.Play();
		Constants.playerFiring = true;
		Host.Run(0.1f);
		Assert.Equal(0, s.ai.state);
		s.ai.servivalMode = false;
		Host.Run(0.1f);
		Assert.Equal(3, s.ai.state);
		s.player.transform.position = V(-300, 1, 10);
		Host.Run(0.1f);
		Assert.Equal(0, s.ai.state);

		Constants.vehicleinFront = 0;
		s.vehicleSwitch.EnterVehicle();
		Host.Run(0.1f);
		Assert.Equal(0, s.guard.state);
		Host.Run(1);
		Assert.Equal(3, s.guard.state);
		s.car.transform.position = V(200, 0, 10);
		Host.Run(0.1f);
		Assert.Equal(0, s.guard.state);
	}

	[Fact]
	public void Car_AtASpeedOf5DoesNotKill()
	{
		LevelScene s = new LevelScene().Play();
		// Speed (3, 0, 4) has a magnitude of exactly 5 and does not kill; (3, 0, 4.01) is just
		// over 5 and does, so the threshold is strictly above 5.
		s.car.GetComponent<Rigidbody>().velocity = V(3, 0, 4);
		Hit(s.target, "OnCollisionEnter", s.carBody);
		Assert.False(s.damage.isDead);
		s.car.GetComponent<Rigidbody>().velocity = V(3, 0, 4.01f);
		Hit(s.target, "OnCollisionEnter", s.carBody);
		Assert.True(s.damage.isDead);
	}

	[Fact]
	public void Shots_HurtOnlyThePlayerOnLayer11AndTheCarOnLayer29()
	{
		LevelScene s = new LevelScene();
		// With both layers set to 0 the AIs still reach state 3, but neither the player nor the
		// car loses hit points.
		s.player.layer = s.carBody.layer = 0;
		s.Play();
		Constants.playerFiring = true;
		Host.Run(1.5f);
		Assert.Equal(3, s.ai.state);
		Assert.Equal(100, s.fps.hitPoints);
		Constants.vehicleinFront = 0;
		s.vehicleSwitch.EnterVehicle();
		Host.Run(1.5f);
		Assert.Equal(3, s.guard.state);
		Assert.Equal(100, s.carHealth.hitPoints);
	}

	[Fact]
	public void CarHealth_FailsTheLevelOnceBelow1()
	{
		LevelScene s = new LevelScene().Play();
		// 99 damage leaves 1 hit point, which does not fail; 0.5 more leaves 0.5, below 1, which
		// does. The further 10 adds no second end ad.
		s.carHealth.applyDamage(99);
		Host.Frame();
		Assert.Equal(0, LevelScene.EndAds());
		s.carHealth.applyDamage(0.5f);
		Host.Frame();
		s.carHealth.applyDamage(10);
		Host.Run(1);
		Assert.True(s.input.LevelFailedBG.activeSelf);
		Assert.Equal(1, LevelScene.EndAds());
	}
}
