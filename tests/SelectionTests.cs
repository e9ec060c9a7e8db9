/*
 * Drives a built selection screen through its public handlers and checks the widgets, the shared
 * Constants and the saved PlayerPrefs that result. Each test builds a fresh SelectionScreen, which
 * resets Constants and, by default, PlayerPrefs, so the tests only stay apart because they run one
 * at a time. Building a second screen with prefs kept stands in for restarting the game, showing
 * what survives through PlayerPrefs alone. Host.Frame and Host.Run advance the fake frame loop, so
 * timed steps such as the carousel snap only complete after them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests
{
	/// <summary>
	/// Reads activeSelf rather than activeInHierarchy, so a widget counts as shown by its own flag
	/// even when a parent is hidden.
	/// </summary>
	static bool On(Component c) { return c.gameObject.activeSelf; }

	[Fact]
	public void TheShopSavesItsTablesAndShowsAndBrowsesTheViewedWeapon()
	{
		SelectionScreen s = new SelectionScreen();
		Assert.Equal("Gun 9", PlayerPrefs.GetString("gunName9"));
		Assert.Equal(1, PlayerPrefs.GetInt("gunStatus0"));
		Assert.Equal(0, PlayerPrefs.GetInt("gunStatus1"));
		Assert.Equal(250f, PlayerPrefs.GetFloat("CurrentBalance"));

		// Category button 0 covers guns 1 to 4, so the view opens on gun 1, whose price in the
		// setup table is 1 × 200.
		s.toggles.ToggleOnSButtonPress(0);
		Host.Frame();
		Assert.Equal("Gun 1", s.shop.weaponName.text);
		Assert.Equal("PRICE : 200 $", s.shop.weaponPrice.text);
		// These are the base costs of the five upgrades (range, damage, clip, zoom, reload). Later
		// tests expect the next cost to be the level plus one times this base.
		Assert.Equal(new[] { "275", "250", "300", "225", "200" }, System.Array.ConvertAll(s.shop.upgradePrice, t => t.text));
		Assert.Equal(new[] { "[+39]", "[+45]", "[+2]", "[+2X]", "[-0.2s]" }, System.Array.ConvertAll(s.shop.upgradeValue, t => t.text));
		Assert.True(On(s.shop.lockImageLayer[1]));
		Assert.False(On(s.shop.lockImageLayer[0]));
		Assert.True(On(s.shop.Buy));
		Assert.False(On(s.shop.Select));

		s.shop.OnNextButtonPressed();
		Assert.Equal("Gun 2", s.shop.weaponName.text);
		s.shop.OnPrevButtonPressed();
		// Next then Prev goes from 1 to 2 and back to 1.
		Assert.Equal(1, Constants.currentWeapon);

		s.toggles.ToggleOnSButtonPress(1);
		Host.Frame();
		// Gun 0 is the only gun unlocked in the setup table, so its price line shows UNLOCKED
		// instead of a price.
		Assert.Equal("UNLOCKED", s.shop.weaponPrice.text);
		Assert.False(On(s.shop.Select));
	}

	[Fact]
	public void ClassTogglesSwitchTheButtonSetsAndTheShopRange()
	{
		SelectionScreen s = new SelectionScreen();
		s.toggles.ToggleOnMButtonPress(2);
		// The nine flags list the S, M and L sets in that order. Pressing M 2 leaves only S0, M1
		// and L2 on, which reads as one button per class showing its other state.
		Assert.Equal(new[] { true, false, false, false, true, false, false, false, true },
			System.Array.ConvertAll(new[] { s.toggles.SButtons[0], s.toggles.SButtons[1], s.toggles.SButtons[2], s.toggles.MButtons[0],
			s.toggles.MButtons[1], s.toggles.MButtons[2], s.toggles.LButtons[0], s.toggles.LButtons[1], s.toggles.LButtons[2] }, b => On(b)));
		// M button 2 covers guns 5 to 9, the same grouping the carousel offsets use in the setup.
		Assert.Equal(new[] { 5, 9 }, new[] { s.shop.startWeapon, s.shop.EndWeapon });
		s.toggles.ToggleOnSButtonPress(0);
		Assert.True(On(s.toggles.LButtons[0]) && On(s.toggles.SButtons[2]) && !On(s.toggles.LButtons[2]));
		Assert.Equal(new[] { 1, 4 }, new[] { s.shop.startWeapon, s.shop.EndWeapon });
		s.toggles.ToggleOnMButtonPress(1);
		Assert.True(On(s.toggles.MButtons[0]) && On(s.toggles.LButtons[1]) && !On(s.toggles.MButtons[1]));
		// M button 1 narrows the range to gun 0 alone.
		Assert.Equal(new[] { 0, 0 }, new[] { s.shop.startWeapon, s.shop.EndWeapon });
	}

	[Fact]
	public void BuyingAGunChargesUnlocksAndKeepsBothAfterARestart()
	{
		SelectionScreen s = new SelectionScreen();
		Constants.currentWeapon = 1;
		s.shop.DisplayCurrentWeapon();
		s.shop.OnBuyButtonPressed();
		Assert.True(s.shop.BuyConfirmationBox2.gameObject.activeSelf);
		Assert.False(s.shop.outOfCashPanel.gameObject.activeSelf);

		// Gun 1 costs 200, so the balance falls from 250 to 50.
		s.shop.confirmGunPurchase();
		Assert.Equal(50, Constants.CurrentBalance);
		Assert.True(s.shop.guns[1].unlocked);
		Assert.Equal("UNLOCKED", s.shop.weaponPrice.text);
		Assert.False(s.shop.BuyConfirmationBox2.gameObject.activeSelf);

		// Passing false keeps PlayerPrefs, so the balance and the unlock must come back from saved
		// values, not from the defaults Restart sets.
		SelectionScreen again = new SelectionScreen(false);
		Assert.Equal(50, Constants.CurrentBalance);
		Assert.True(again.shop.guns[1].unlocked);
		Assert.False(again.shop.guns[2].unlocked);
	}

	[Fact]
	public void AnUpgradeChargesRaisesTheStatSavesItAndShowsTheNextPrice()
	{
		SelectionScreen s = new SelectionScreen();
		s.toggles.ToggleOnSButtonPress(1);
		Constants.CurrentBalance = 1000;
		// Upgrade 1 is damage, at a base cost of 250: 1000 − 250 = 750. Gun 0's damage goes from
		// 60 to 105 (+45). The saved value is the level (1), not the stat, and the next price is 2
		// × 250.
		s.shop.upgrade(1);
		Assert.Equal(750f, Constants.CurrentBalance);
		Assert.Equal(750f, PlayerPrefs.GetFloat("CurrentBalance"));
		Assert.Equal(105f, s.shop.guns[0].damage);
		Assert.Equal(1f, PlayerPrefs.GetFloat("GunDamage0"));
		Assert.Equal("500", s.shop.upgradePrice[1].text);
	}

	[Fact]
	public void ChoosingAnUnlockedWeaponSetsThePlayStatsAndLetsNextLoadTheObjective()
	{
		SelectionScreen s = new SelectionScreen();
		// No weapon has been chosen yet, so Next shows the hint and loads nothing.
		s.manager.NextButton();
		Assert.True(On(s.manager.hint) && !On(s.manager.next));
		Assert.Equal("", Application.loadedLevelName);

		s.manager.weaponSelectionButtonPresed(1);
		Host.Run(0.15f);
		s.carousel.SetCurrentWeapon(1);
		// The carousel points at gun 1, which is still locked, so Select is refused:
		// selectedWeapon stays 0 and the panel stays open.
		s.weaponPanel.Select();
		Assert.Equal(0, Constants.selectedWeapon);
		Assert.True(On(s.weaponPanel));

		s.shop.guns[2].unlocked = true;
		s.weaponPanel.Select();
		Assert.False(On(s.weaponPanel));
		Assert.Equal(2, Constants.selectedWeapon);
		// 110 is gun 0's minimum range and 130 is gun 2's (110 + 10 × 2).
		Assert.Equal(110f, Constants.PrimaryWeaponRange);
		Assert.Equal(130f, Constants.SecondaryWeaponRange);
		Assert.True(On(s.manager.next) && !On(s.manager.hint));
		s.manager.NextButton();
		Assert.Equal("Objective", Application.loadedLevelName);
	}

	[Fact]
	public void ACashPackIsHandedToBillingWhichLeavesTheBalance()
	{
		SelectionScreen s = new SelectionScreen();
		s.shop.ShopMain();
		Assert.True(On(s.shop.shopPanel));
		Assert.Equal(1f, s.manager.profileButton.GetComponent<Animation>()["Button_Profile_End"].speed);
		// Item 7 opens no confirmation box, while item 3 does.
		s.shop.buyItem(7);
		Assert.False(On(s.shop.BuyConfirmationBox));
		s.shop.buyItem(3);
		Assert.True(On(s.shop.BuyConfirmationBox));
		s.shop.buySelectedItem();
		Assert.False(On(s.shop.BuyConfirmationBox));
		// The product id goes to the billing handler, and the balance is left at 250. Any credit
		// would have to come from that handler, not from the shop.
		Assert.Equal("cash_pile3", s.shop.purchaseHandler.GetComponent<PurchaseHandler>().lastProduct);
		Assert.Equal(250f, Constants.CurrentBalance);
		s.shop.buyItem(1);
		s.shop.CancelBuyingSelectedItem();
		Assert.False(On(s.shop.BuyConfirmationBox));

		s.shop.backToWS();
		Assert.False(On(s.shop.shopPanel));
		// The profile button clip is set to play forward (speed 1) when the shop opens and
		// reversed (speed −1) when it closes.
		Assert.Equal(-1f, s.manager.profileButton.GetComponent<Animation>()["Button_Profile_End"].speed);
	}

	[Fact]
	public void TheCarouselSnapsScalesWrapsAndFollowsADrag()
	{
		SelectionScreen s = new SelectionScreen();
		s.manager.weaponSelectionButtonPresed(5);
		// After 0.1 s the category is still 0. The switch only lands by 0.15 s, so the timings in
		// this test matter.
		Host.Run(0.1f);
		Assert.Equal(0, Constants.currentWeaponCategory);
		Host.Run(0.05f);
		// Category 5 shows buttons 5 to 9 and hides the others.
		Assert.True(On(s.carousel.tempBttn[9]) && !On(s.carousel.tempBttn[4]));
		Assert.Equal(5, Constants.currentWeapon);
		Assert.Equal(1f, s.carousel.tempBttn[5].transform.localScale.x, 3);
		// The centred button is at full scale and its neighbour is at 0.75.
		Assert.Equal(0.75f, s.carousel.tempBttn[6].transform.localScale.x, 3);
		Host.Frame();
		// Button 9 sits 4 × 300 = 1200 from the first button in the setup, yet it is expected at
		// −300, before button 5. The carousel places the last button ahead of the first.
		Assert.Equal(-300f, ((RectTransform)s.carousel.tempBttn[9].transform).anchoredPosition.x, 3);

		s.carousel.StartDrag();
		s.carousel.panel.anchoredPosition = new Vector2(-560, 0);
		Host.Frame();
		// While dragging, the panel position is left where the drag put it.
		Assert.Equal(-560f, s.carousel.panel.anchoredPosition.x);
		s.carousel.EndDrag();
		Host.Run(2);
		Assert.Equal(7, Constants.currentWeapon);
		// On release, −560 snaps to the nearest 300 step, −600, two places past gun 5, so the
		// weapon becomes 7.
		Assert.Equal(-600f, s.carousel.panel.anchoredPosition.x, 0);
		Assert.True(s.weaponPanel.rifle.transform.localScale.x > 1.49f);
		Assert.Equal(1f, s.weaponPanel.sniper.transform.localScale.x, 3);
	}

	[Fact]
	public void TheUpgradePanelOpensOnAWeaponAndBackReturnsTheCarouselToIt()
	{
		SelectionScreen s = new SelectionScreen();
		s.manager.weaponSelectionButtonPresed(5);
		Host.Run(0.15f);
		s.carousel.SetCurrentWeapon(2);
		s.weaponPanel.upgradeGun(7);
		Host.Frame();
		Assert.True(On(s.upgradePanel));
		Assert.Equal("Gun 7", s.shop.weaponName2.text);
		Assert.Same(s.shop.WeaponImageSprites[7], s.shop.weaponImage2.sprite);
		Assert.True(On(s.shop.lockImage2));
		// Gun 7 costs 7 × 200 = 1400. Its range bar is 180 / 510, where 180 = 110 + 10 × 7 and 510
		// is the range max.
		Assert.Equal("PRICE : 1400 $", s.shop.weaponPrice2.text);
		Assert.Equal("300", s.shop.upgradePrice2[2].text);
		Assert.Equal(180f / 510f, s.shop.upgradeBarImage2[0].fillAmount, 5);

		// Leaving the upgrade panel puts the carousel back on gun 7, in category 5, as the centred
		// full-scale button.
		s.upgradePanel.back();
		Host.Frame();
		Assert.False(On(s.upgradePanel));
		Assert.Equal(5, Constants.currentWeaponCategory);
		Assert.Equal(7, Constants.currentWeapon);
		Assert.Equal(1f, s.carousel.tempBttn[7].transform.localScale.x, 3);

		s.detail.gameObject.SetActive(true);
		Host.Frame();
		Assert.Same(s.detail.weaponSprites[7], s.detail.currentWeaponImage.sprite);
		s.detail.back();
		Assert.False(On(s.detail));
		// Re-enabling the detail view must pick up the weapon current at that moment, not the one
		// it showed last time.
		Constants.currentWeapon = 8;
		s.detail.gameObject.SetActive(true);
		Host.Frame();
		Assert.Same(s.detail.weaponSprites[8], s.detail.currentWeaponImage.sprite);
	}

	[Fact]
	public void PanelsOpenAndCloseWithTheButtonClipsAndBackLeavesTheScreen()
	{
		SelectionScreen s = new SelectionScreen();
		Animation clip = s.manager.levelSelectionButton.GetComponent<Animation>();
		Assert.True(s.manager.SelectionPanel.activeSelf && !s.manager.profile_Panel.activeSelf && !s.manager.WeaponSelection_Panel.activeSelf);
		Assert.Equal(-1f, clip["Button_levelSelection_End"].speed);
		s.manager.levelSelectionButtonPresed();
		Assert.True(s.manager.levelSelection_Panel.activeSelf && clip.IsPlaying("Button_levelSelection_End"));
		Assert.Equal(1f, clip["Button_levelSelection_End"].speed);
		Assert.False(On(s.manager.Back));

		s.manager.profileButtonPresed();
		Assert.True(s.manager.profile_Panel.activeSelf);
		s.manager.backFromProfileEdit();
		Assert.False(s.manager.profile_Panel.activeSelf);
		Assert.True(On(s.manager.Back) && On(s.manager.Gun_Cat_Buttons[3]));

		s.manager.weaponSelectionButtonPresed(0);
		Host.Frame();
		s.weaponPanel.back();
		Assert.False(s.manager.WeaponSelection_Panel.activeSelf);
		// Leaving weapon selection plays the level-selection clip reversed again.
		Assert.Equal(-1f, clip["Button_levelSelection_End"].speed);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		// loadedLevelName is cleared so the next assertion sees only the load made by
		// backFromSelection.
		Application.loadedLevelName = "";
		s.manager.backFromSelection();
		Assert.Equal("Main_Menu", Application.loadedLevelName);

		// With openLS set, the screen opens on level selection and clears the flag, so the flag
		// acts only once.
		s = new SelectionScreen(true, true);
		Assert.True(s.manager.levelSelection_Panel.activeSelf && !s.manager.SelectionPanel.activeSelf);
		Assert.False(Constants.openLS);
	}

	[Fact]
	public void TheProfileShowsSavedValuesOrWritesDefaultsAndBackSavesEdits()
	{
		SelectionScreen s = new SelectionScreen();
		// With prefs cleared, the profile writes the Restart defaults to PlayerPrefs and shows
		// them with units.
		Assert.Equal("24", PlayerPrefs.GetString("PlayerAge"));
		Assert.Equal("80 KG", s.profile.weight.text);
		s.manager.profileButtonPresed();
		Host.Frame();
		Assert.Equal("170 CM", s.profilePanel.height.text);
		s.profilePanel.setName("Kim");
		s.profilePanel.setAge("31");
		s.profilePanel.setHeightF("182");
		s.profilePanel.setWeight("77");
		Constants.currentBadge = 2;
		Host.Frame();
		// Edits show in the profile view after a frame, before back is pressed.
		Assert.Equal("31 Years", s.profile.age.text);
		s.profilePanel.back();
		Assert.False(s.manager.profile_Panel.activeSelf);

		// Only back saves the edits. The rebuilt screen with kept prefs expects them, and also the
		// badge set before the frame.
		s = new SelectionScreen(false);
		Assert.Equal(new[] { "Kim", "31 Years", "182 CM", "77 KG" }, new[] { s.profile.name.text, s.profile.age.text, s.profile.height.text, s.profile.weight.text });
		Assert.Same(s.profile.badgeSprites[2], s.profile.Badge.sprite);
	}

	[Fact]
	public void TheFiveButtonScreenChecksOneWeaponAndLoadsTheNextScene()
	{
		SelectionScreen.Restart(true);
		Constants.currentWeapon = 4;
		GameObject go = new GameObject("Weapons");
		go.SetActive(false);
		go.AddComponent<AudioSource>();
		// The object is built inactive and then activated, so the script starts with currentWeapon
		// already set to 4.
		WeaponSelectionScript w = Host.Fill(go.AddComponent<WeaponSelectionScript>());
		go.SetActive(true);
		Host.Frame();
		// Check images are indexed by weapon minus one: weapon 4 lights index 3, and
		// ChangeWeapon(1) gives weapon 2.
		Assert.Equal(new[] { false, false, false, true, false }, System.Array.ConvertAll(w.okImage, i => On(i)));
		w.ChangeWeapon(1);
		Assert.Equal(new[] { false, true, false, false, false }, System.Array.ConvertAll(w.okImage, i => On(i)));
		Assert.Equal(2, Constants.currentWeapon);
		w.Select();
		Assert.Equal("Level_Selection", Application.loadedLevelName);
		w.Back();
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		Application.loadedLevelName = "";
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheNextUpgradeOfEachStatCostsItsLevelPlusOneTimesItsBase()
	{
		SelectionScreen s = new SelectionScreen();
		s.toggles.ToggleOnSButtonPress(1);
		Constants.CurrentBalance = 5000;
		for (int i = 0; i < 5; i++) s.shop.upgrade(i);
		Guns g = s.shop.guns[0];
		Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f }, new[] { g.rangeFactor, g.damageFactor, g.clipSizeFactor, g.ZoomFactor, g.reloadTimeFactor });
		// The first round of upgrades costs 275 + 250 + 300 + 225 + 200 = 1250, and 5000 − 1250 =
		// 3750.
		Assert.Equal(3750f, Constants.CurrentBalance);
		Assert.Equal(new[] { "550", "500", "600", "450", "400" }, System.Array.ConvertAll(s.shop.upgradePrice, t => t.text));
		s.shop.upgrade(0);
		Assert.Equal("825", s.shop.upgradePrice[0].text);
		// A second range upgrade costs 2 × 275 = 550, leaving 3200, and the next one is quoted at
		// 3 × 275 = 825.
		Assert.Equal(3200f, Constants.CurrentBalance);
	}

	[Fact]
	public void WithoutEnoughCashBuyingAndUpgradingOpenTheOutOfCashPanelAndChargeNothing()
	{
		SelectionScreen s = new SelectionScreen();
		// Category button 2 views a gun whose price is above the 250 balance.
		s.toggles.ToggleOnSButtonPress(2);
		s.shop.OnBuyButtonPressed();
		Assert.True(On(s.shop.outOfCashPanel) && !On(s.shop.BuyConfirmationBox2));
		s.shop.backToWS();
		Assert.False(On(s.shop.outOfCashPanel));

		s.toggles.ToggleOnSButtonPress(1);
		s.shop.upgrade(0);
		Assert.True(On(s.shop.outOfCashPanel));
		Assert.Equal(250f, Constants.CurrentBalance);
		Assert.Equal(250f, PlayerPrefs.GetFloat("CurrentBalance"));
		// The failed upgrade saves nothing: the range level is still missing from PlayerPrefs, and
		// the stat stays at 110.
		Assert.Equal(0f, PlayerPrefs.GetFloat("GunRange0"));
		Assert.Equal(110f, s.shop.guns[0].range);
	}

	[Fact]
	public void APriceEqualToTheBalanceBuysAndUpgradesDownToZero()
	{
		SelectionScreen s = new SelectionScreen();
		s.toggles.ToggleOnSButtonPress(0);
		Constants.CurrentBalance = 200;
		// A price equal to the balance (200) is allowed, so the comparison includes equality.
		s.shop.OnBuyButtonPressed();
		Assert.True(On(s.shop.BuyConfirmationBox2) && !On(s.shop.outOfCashPanel));
		s.shop.confirmGunPurchase();
		Assert.Equal(0f, Constants.CurrentBalance);
		Constants.CurrentBalance = 275;
		// Gun 1's first range upgrade costs 275, taking the balance from 275 to exactly 0 without
		// opening the out-of-cash panel.
		s.shop.upgrade(0);
		Assert.Equal(0f, Constants.CurrentBalance);
		Assert.Equal(1f, s.shop.guns[1].rangeFactor);
		Assert.False(On(s.shop.outOfCashPanel));
	}

	[Fact]
	public void BarsFillValueOverMaxAndMaxOverValueForZoomAndReload()
	{
		SelectionScreen s = new SelectionScreen();
		s.toggles.ToggleOnSButtonPress(1);
		float[] fills = System.Array.ConvertAll(s.shop.upgradeBarImage, b => b.fillAmount);
		// Range and damage fill as value over max (110/510, 60/510). Zoom fills as max over value
		// (4/24), since its max is smaller than its min.
		float[] expected = { 110f / 510, 60f / 510, 5f / 41, 4f / 24, 0.3f / 2.5f };
		for (int i = 0; i < 5; i++) Assert.Equal(expected[i], fills[i], 5);
	}

	[Fact]
	public void ANewScreenReadsSavedUpgradesAndBalanceAndLocksAStatAtItsMax()
	{
		SelectionScreen s = new SelectionScreen();
		s.toggles.ToggleOnSButtonPress(1);
		Constants.CurrentBalance = 20000;
		for (int i = 0; i < 10; i++) s.shop.upgrade(0);

		s = new SelectionScreen(false);
		// Ten range upgrades cost 275 × (1 + … + 10) = 15125, and 20000 − 15125 = 4875.
		Assert.Equal(4875f, Constants.CurrentBalance);
		// After ten upgrades the range reaches its max of 510.
		Assert.Equal(510f, s.shop.guns[0].range);
		s.toggles.ToggleOnSButtonPress(1);
		Host.Frame();
		Assert.Equal("3025", s.shop.upgradePrice[0].text);
		// The next price, 11 × 275 = 3025, is still shown, but the maxed stat's button is disabled
		// while the others stay usable.
		Assert.False(s.shop.upgradeButtons[0].interactable);
		Assert.True(s.shop.upgradeButtons[1].interactable);
	}

	[Fact]
	public void TheArrowsStopAtTheEndsOfTheRange()
	{
		SelectionScreen s = new SelectionScreen();
		s.toggles.ToggleOnSButtonPress(0);
		// At the start of the 1–4 range, Prev does not move and is hidden.
		s.shop.OnPrevButtonPressed();
		Assert.Equal(1, Constants.currentWeapon);
		Assert.False(On(s.shop.Prev));
		// Five presses from gun 1 stop at gun 4, the end of the range.
		for (int i = 0; i < 5; i++) s.shop.OnNextButtonPressed();
		Assert.Equal(4, Constants.currentWeapon);
		Host.Frame();
		Assert.True(!On(s.shop.Next) && On(s.shop.Prev));
	}

	[Fact]
	public void AnEmptyProfileEntryKeepsTheOldValue()
	{
		SelectionScreen s = new SelectionScreen();
		s.manager.profileButtonPresed();
		s.profilePanel.setName("");
		s.profilePanel.setAge("");
		s.profilePanel.setHeightF("");
		s.profilePanel.setWeight("");
		s.profilePanel.back();
		// Empty entries leave the Restart defaults in PlayerPrefs.
		Assert.Equal(new[] { "AXE", "24", "170", "80" }, new[] { PlayerPrefs.GetString("PlayerName"),
			PlayerPrefs.GetString("PlayerAge"), PlayerPrefs.GetString("PlayerHeight"), PlayerPrefs.GetString("PlayerWeight") });
	}

	[Fact]
	public void AClassToggleViewsTheFirstWeaponOfItsRange()
	{
		SelectionScreen s = new SelectionScreen();
		s.toggles.ToggleOnMButtonPress(2);
		Assert.Equal("Gun 5", s.shop.weaponName.text);
		s.toggles.ToggleOnSButtonPress(0);
		// The S toggle views gun 1, the first of its range, not the gun viewed before.
		Assert.Equal(1, Constants.currentWeapon);
		Assert.Equal("Gun 1", s.shop.weaponName.text);
	}

	[Fact]
	public void OnlyTheSelectedWeaponsBackgroundIsHighlighted()
	{
		SelectionScreen s = new SelectionScreen();
		s.shop.guns[2].unlocked = true;
		Constants.currentWeapon = 2;
		s.shop.OnSelectButtonPressed();
		// The toggle redraws the backgrounds, so only gun 2, the one selected, takes the
		// highlighted sprite.
		s.toggles.ToggleOnSButtonPress(1);
		Assert.Same(s.shop.SelectedBGSprite, s.shop.WeaponBackgrounds[2].sprite);
		Assert.Same(s.shop.BGSprite, s.shop.WeaponBackgrounds[0].sprite);
		Assert.Same(s.shop.BGSprite, s.shop.WeaponBackgrounds[1].sprite);
	}
}
