using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The "Weapon_Selection" scene as it would be saved: the canvas root with the shop, the scene
/// manager and a click sound, its panels and widgets under it (the profile views, the weapon detail
/// and the upgrade panel kept hidden), ten guns in the inspector tables.
/// </summary>
public class SelectionScreen
{
	public GameObject root;
	public GunSelectionEconomy shop;
	public SelectionSceneManager manager;
	public ToggleButtons toggles;
	public ScrollRectSnap_CS carousel;
	public ShowWeaponSelectionPanel weaponPanel;
	public WeaponUpgradeManager upgradePanel;
	public showWeaponDetail detail;
	public showUserProfile profile;
	public showUserProfilePanel profilePanel;

	/// <summary>
	/// A fresh start of the game: a new scene, PlayerPrefs read again from their file, the shared
	/// state at its defaults.
	/// </summary>
	public static void Restart(bool clearPrefs)
	{
		Host.Reset();
		if (clearPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
		Constants.CurrentBalance = 250;
		Constants.currentWeapon = 0;
		Constants.selectedWeapon = 0;
		Constants.currentWeaponCategory = 0;
		Constants.openLS = false;
		Constants.userName = "AXE";
		Constants.userAge = "24";
		Constants.userHeight = "170";
		Constants.userWeight = "80";
		Constants.currentBadge = 0;
	}

	/// <summary>
	/// A child object with the component, its references filled, built active or not.
	/// </summary>
	public static T Part<T>(GameObject parent, bool active = true) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(active);
		go.transform.parent = parent.transform;
		return Host.Fill(go.AddComponent<T>());
	}

	public SelectionScreen(bool clearPrefs = true, bool openLS = false)
	{
		Restart(clearPrefs);
		Constants.openLS = openLS;
		root = new GameObject("Canvas");
		root.SetActive(false);
		root.AddComponent<Canvas>();
		root.AddComponent<AudioSource>();
		shop = root.AddComponent<GunSelectionEconomy>();
		manager = root.AddComponent<SelectionSceneManager>();
		for (int i = 0; i < 10; i++)
		{
			shop.gunName[i] = "Gun " + i;
			shop.gunlockedStatus[i] = i == 0;
			shop.gunPrice[i] = i * 200;
			shop.minRange[i] = 110 + 10 * i; shop.maxRange[i] = 510;
			shop.minDamage[i] = 60; shop.maxDamage[i] = 510;
			shop.minClipSize[i] = 5; shop.maxClipSize[i] = 25;
			shop.minZoom[i] = 24; shop.maxZoom[i] = 4;
			shop.minReloadTime[i] = 2.5f; shop.maxReloadTime[i] = 0.5f;
		}
		Host.Fill(shop);
		Host.Fill(manager);
		shop.BuyConfirmationBox2.gameObject.SetActive(false);
		shop.purchaseHandler.AddComponent<PurchaseHandler>();
		profile = Part<showUserProfile>(manager.SelectionPanel);
		profilePanel = Host.Fill(manager.profile_Panel.AddComponent<showUserProfilePanel>());
		foreach (Button b in new[] { manager.levelSelectionButton, manager.profileButton, manager.Gun_Cat_Buttons[0],
			manager.Gun_Cat_Buttons[1], manager.Gun_Cat_Buttons[2], manager.Gun_Cat_Buttons[3] })
		{
			b.gameObject.AddComponent<Animation>();
		}

		GameObject toggleObject = new GameObject("Toggles");
		toggleObject.transform.parent = root.transform;
		toggleObject.AddComponent<AudioSource>();
		toggles = Host.Fill(toggleObject.AddComponent<ToggleButtons>());
		toggles.mainCanvas = root.GetComponent<Canvas>();

		// The carousel: its buttons lie on the content panel, 300 apart from each category's first.
		GameObject panel = manager.WeaponSelection_Panel;
		carousel = Host.Fill(panel.AddComponent<ScrollRectSnap_CS>());
		carousel.scrollPanel.AddComponent<ScrollRect>();
		for (int i = 0; i < 10; i++)
		{
			carousel.tempBttn[i].transform.parent = carousel.panel;
			carousel.tempBttn[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(300 * (i < 1 ? i : i < 5 ? i - 1 : i - 5), 0);
		}
		weaponPanel = Host.Fill(panel.AddComponent<ShowWeaponSelectionPanel>());
		upgradePanel = weaponPanel.upgradePanel.gameObject.AddComponent<WeaponUpgradeManager>();
		upgradePanel.weaponPanel = panel;
		upgradePanel.gameObject.SetActive(false);
		detail = Part<showWeaponDetail>(panel, false);
		root.SetActive(true);
		Host.Frame();
	}
}
