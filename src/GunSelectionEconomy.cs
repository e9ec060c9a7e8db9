/*
 * Runs a weapon selection and shop screen. It keeps one Guns object per weapon and lets the player
 * step through them, buy locked guns and stat upgrades with the in-game balance, pick a secondary
 * weapon and start cash pack purchases. Start builds the Guns from the inspector arrays, then
 * either stores them as defaults on the first run or loads the saved state, and then loads or
 * seeds the balance in PlayerPrefs. Navigation, buying and upgrading all act on
 * Constants.currentWeapon and redraw through DisplayCurrentWeapon. That redraw also computes the
 * prices upgrade() later charges. Update reapplies balance text, button visibility and max-stat
 * locks every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunSelectionEconomy : MonoBehaviour
{
	/// <summary>
	/// Holds the pending cash pack chosen by buyItem. buySelectedItem reads only itemName from this
	/// set, and an id outside 1 to 4 leaves the previous choice in place.
	/// </summary>
	int itemNo;
	string itemName;
	float itemPrice;
	float itemReturnValue;
	public Image outOfCashPanel;
	public Image shopPanel;
	public Image BuyConfirmationBox;
	public Image BuyConfirmationBox2;
	/// <summary>
	/// Must carry a PurchaseHandler component, which buySelectedItem looks up on each purchase.
	/// </summary>
	public GameObject purchaseHandler;
	
	[Space(10)]
	public Button Select;
	public Button Buy;
	public Button Next;
	public Button Prev;
	
	[Space(10)]
	public Image[] WeaponBackgrounds;
	public Sprite lockBGSprite;
	public Sprite BGSprite;
	public Sprite SelectedBGSprite;

	/// <summary>
	/// startWeapon and EndWeapon are the inclusive bounds for Next/Prev navigation over
	/// Constants.currentWeapon. Update hides Next at EndWeapon and Prev at startWeapon.
	/// </summary>
	[HideInInspector]
	public int startWeapon;
	[HideInInspector]
	public int EndWeapon;

	[Space(10)]
	public Image weaponImage;
	public Image[] lockImageLayer;
	public Image weaponImage2;
	public Image lockImage2;
	
	[Space(10)]
	public Text currentBalance;
	public Text currentBalance2;
	public Text weaponPrice;
	public Text weaponName;
	public Text weaponPrice2;
	public Text weaponName2;
	/// <summary>
	/// One Guns object per weapon id. Start replaces every entry with a new Guns before SetGuns
	/// fills it, so the array must hold totalWeapons entries.
	/// </summary>
	public Guns[] guns = new Guns[Constants.totalWeapons];
	
	[Space(10)]
	public Button[] upgradeButtons = new Button[5];
	
	[Space(10)]
	public string[] gunName = new string[Constants.totalWeapons];
	public bool[] gunlockedStatus =  new bool[Constants.totalWeapons];
	public float[] gunPrice = new float[Constants.totalWeapons];
	
	[Space(10)]
	public float[] minDamage = new float[Constants.totalWeapons];
	public float[] maxDamage = new float[Constants.totalWeapons];
	
	[Space(10)]
	public float[] minRange = new float[Constants.totalWeapons];
	public float[] maxRange = new float[Constants.totalWeapons];
	
	[Space(10)]
	public float[] minClipSize = new float[Constants.totalWeapons];
	public float[] maxClipSize = new float[Constants.totalWeapons];
	
	[Space(10)]
	public float[] minZoom = new float[Constants.totalWeapons];
	public float[] maxZoom = new float[Constants.totalWeapons];
	
	[Space(10)]
	public float[] minReloadTime = new float[Constants.totalWeapons];
	public float[] maxReloadTime = new float[Constants.totalWeapons];
	
	[Space(10)]
	public Sprite[] WeaponImageSprites = new Sprite[Constants.totalWeapons];
	
	[Space(10)]
	public Text[] upgradeValue = new Text[5];
	public Text[] upgradePrice = new Text[5];
	public Image[] upgradeBarImage = new Image[5];
	
	[Space(10)]
	public Text[] upgradePrice2 = new Text[5];
	public Image[] upgradeBarImage2 = new Image[5];
	
	/// <summary>
	/// Filled by DisplayCurrentWeapon or DisplayCurrentWeapon2 for the weapon being shown, in
	/// upgradeButtons index order. upgrade() charges these values without recomputing them.
	/// </summary>
	private float[] WeaponUpgradePrice = new float[5];
	
	/// <summary>
	/// Fill is the stat's share of a fixed display maximum, so a range of 255 against 510 gives
	/// 0.5.
	/// </summary>
	void setUpgradeBarValue(Image bar, float value, float max)
	{
		bar.fillAmount = value/max;
	}
	
	/// <summary>
	/// Used for stats where lower is better. The expression reduces to max divided by value, so the
	/// bar fills as the stat drops toward max. A reload time of 0.6 with max 0.3 gives 1 - (0.3 /
	/// 0.6) = 0.5, and 0.3 gives a full bar.
	/// </summary>
	void setNegativeUpgradeBarValue(Image bar, float value, float max)
	{
		bar.fillAmount = 1 - ((value - max) / value);
	}
	
	/// <summary>
	/// Copies the inspector arrays into each Guns by index. The fields are set before the save or
	/// load, so a first-run save stores the inspector values, while otherwise loadPrefs runs after
	/// them. refreshAttributeValues is called last in both cases, and each guns entry must already
	/// exist.
	/// </summary>
	void SetGuns(bool firstTime)
	{
		for (int i = 0; i < Constants.totalWeapons; i++) 
		{
			guns[i].gunID = i;
			guns[i].gunName = gunName[i];
			guns[i].unlocked = gunlockedStatus[i];
			
			guns[i].gunPrice = gunPrice[i];
			
			guns[i].damageMax = maxDamage[i];
			guns[i].damageMin = minDamage[i];
			
			guns[i].rangeMax= maxRange[i];
			guns[i].rangeMin = minRange[i];
			
			guns[i].clipSizeMax = maxClipSize[i];
			guns[i].clipSizeMin = minClipSize[i];
			
			guns[i].ZoomMax = maxZoom[i];
			guns[i].ZoomMin = minZoom[i];
			
			guns[i].reloadTimeMax = maxReloadTime[i];
			guns[i].reloadTimeMin = minReloadTime[i];
			
			if (firstTime)
			{
				guns[i].SavePrefs();
			}
			else
			{
				guns[i].loadPrefs();
			}

			guns[i].refreshAttributeValues();
		}
	}
	
	
	/// <summary>
	/// The order matters here. The guns are created before SetGuns touches them, and the
	/// oneTimeOnly key is written only after the first-run save, so later launches take the load
	/// path.
	/// </summary>
	void Start () 
	{
		BuyConfirmationBox.gameObject.SetActive(false);
		outOfCashPanel.gameObject.SetActive(false);
		shopPanel.gameObject.SetActive(false);
		Constants.currentWeapon = 0;
		
		for (int i = 0; i < Constants.totalWeapons; i++) 
		{
			guns[i] = new Guns();
		}
		
		if (!PlayerPrefs.HasKey("oneTimeOnly"))
		{
			SetGuns(true);
			PlayerPrefs.SetInt("oneTimeOnly", 1);
		}
		else
		{
			SetGuns(false);
		}
		
		lockImage2.gameObject.SetActive(false);
		
		SetBGSprites();
		
		// Loads a saved balance. When none is saved, the current static value is written as the
		// starting balance.
		if (PlayerPrefs.HasKey("CurrentBalance"))
		{
			Constants.CurrentBalance = PlayerPrefs.GetFloat("CurrentBalance");
		}
		else
		{
			PlayerPrefs.SetFloat("CurrentBalance", Constants.CurrentBalance);
		}

		SetBGSprites();
	}

	/// <summary>
	/// Shows the lock overlay on locked guns and hides it on unlocked ones. A locked gun always
	/// gets the plain background, even if it matches selectedWeapon.
	/// </summary>
	public void SetBGSprites()
	{
		// Runs over every weapon, so lockImageLayer and WeaponBackgrounds need at least
		// totalWeapons slots.
		for (int i = 0; i < Constants.totalWeapons; i++)
		{
			if(guns[i].unlocked)
			{
				lockImageLayer[i].gameObject.SetActive(false);

				// The selected highlight goes on the carried secondary's background. Weapon 0 never
				// gets it.
				if(i == Constants.selectedWeapon && Constants.selectedWeapon != 0)
				{
					WeaponBackgrounds[i].sprite = SelectedBGSprite;
				}
				else
				{
					WeaponBackgrounds[i].sprite = BGSprite;
				}
			}
			else
			{
				lockImageLayer[i].gameObject.SetActive(true);
				WeaponBackgrounds[i].sprite = BGSprite;
			}
		}
	}
	
	/// <summary>
	/// Second view of the current weapon, used with the weaponName2 and weaponImage2 set of
	/// widgets. It shows the price in weaponPrice2 and the bars in upgradeBarImage2.
	/// </summary>
	public void DisplayCurrentWeapon2()
	{
		// Writes currentBalance, not currentBalance2, though Update sets both labels every frame.
		currentBalance.text = Constants.CurrentBalance.ToString(); 
		weaponName2.text = guns[Constants.currentWeapon].gunName.ToString(); 
		weaponImage2.sprite = WeaponImageSprites[Constants.currentWeapon];

		
		// Each price grows linearly with the stat's factor, so a rangeFactor of 2 gives (2 + 1) *
		// 275 = 825. These values overwrite the prices upgrade() will charge.
		WeaponUpgradePrice[0] = (guns[Constants.currentWeapon].rangeFactor + 1) * 275 ;
		WeaponUpgradePrice[1] = (guns[Constants.currentWeapon].damageFactor + 1) * 250 ;
		WeaponUpgradePrice[2] = (guns[Constants.currentWeapon].clipSizeFactor + 1) * 300 ;
		WeaponUpgradePrice[3] = (guns[Constants.currentWeapon].ZoomFactor + 1) * 225 ;
		WeaponUpgradePrice[4] = (guns[Constants.currentWeapon].reloadTimeFactor + 1) * 200 ;
		
		upgradePrice2[0].text = WeaponUpgradePrice[0].ToString();
		upgradePrice2[1].text = WeaponUpgradePrice[1].ToString();
		upgradePrice2[2].text = WeaponUpgradePrice[2].ToString();
		upgradePrice2[3].text = WeaponUpgradePrice[3].ToString();
		upgradePrice2[4].text = WeaponUpgradePrice[4].ToString();
		
		
		// upgradeValue is shared with DisplayCurrentWeapon, so this view also overwrites those
		// increment labels.
		upgradeValue[0].text = "[+" + Mathf.Ceil(guns[Constants.currentWeapon].RangeUpdateValue()) + "]";
		upgradeValue[1].text = "[+" + Mathf.Ceil(guns[Constants.currentWeapon].DamageUpdateValue()) + "]";
		upgradeValue[2].text = "[+" + Mathf.Ceil(guns[Constants.currentWeapon].ClipSizeUpdateValue()) + "]";
		// The zoom step is floored and negated for display, so -2.3 floors to -3 and shows as
		// [+3X].
		upgradeValue[3].text = "[+" + Mathf.Floor(guns[Constants.currentWeapon].ZoomUpdateValue())*-1 + "X]";
		upgradeValue[4].text = "[" + guns[Constants.currentWeapon].ReloadTimeUpdateValue() + "s]";
		
		
		// Fixed display maxima are 510 for range and damage and 41 for clip size.
		setUpgradeBarValue(upgradeBarImage2[0], guns[Constants.currentWeapon].range, 510);
		setUpgradeBarValue(upgradeBarImage2[1], guns[Constants.currentWeapon].damage, 510);
		setUpgradeBarValue(upgradeBarImage2[2], guns[Constants.currentWeapon].clipSize, 41);
		
		// Zoom and reload time use the inverted bar, with 4 and 0.3 as the values that fill it
		// completely.
		setNegativeUpgradeBarValue(upgradeBarImage2[3], guns[Constants.currentWeapon].Zoom, 4);
		setNegativeUpgradeBarValue(upgradeBarImage2[4], guns[Constants.currentWeapon].reloadTime, 0.3f);
		
		
		// Unlocked guns offer Select. Locked guns show the price, Buy and the lock image, and have
		// every upgrade button disabled.
		if (guns[Constants.currentWeapon].unlocked)
		{
			weaponPrice2.text = "UNLOCKED";
			Buy.gameObject.SetActive(false);
			Select.gameObject.SetActive(true);
			lockImage2.gameObject.SetActive(false);

			for(int i = 0; i < 5; i++)
			{
				upgradeButtons[i].interactable = true;
			}
		}
		else
		{
			for(int i = 0; i < 5; i++)
			{
				upgradeButtons[i].interactable = false;
			}
			
			lockImage2.gameObject.SetActive(true);

			weaponPrice2.text = "PRICE : " + guns[Constants.currentWeapon].gunPrice.ToString() + " $";
			Select.gameObject.SetActive(false);
			Buy.gameObject.SetActive(true);

		}
		
		// Runs after the enable loop, so a stat already at its maximum stays locked even on an
		// unlocked gun.
		if (guns[Constants.currentWeapon].range == maxRange[Constants.currentWeapon])   { upgradeButtons[0].interactable = false; }
		if (guns[Constants.currentWeapon].damage == maxDamage[Constants.currentWeapon])  { upgradeButtons[1].interactable = false; }
		if (guns[Constants.currentWeapon].clipSize == maxClipSize[Constants.currentWeapon]) { upgradeButtons[2].interactable = false; }
		if (guns[Constants.currentWeapon].Zoom == maxZoom[Constants.currentWeapon])    { upgradeButtons[3].interactable = false; }
		if (guns[Constants.currentWeapon].reloadTime == maxReloadTime[Constants.currentWeapon])  { upgradeButtons[4].interactable = false; }
		
		// Select stays hidden for weapon 0, whose stats OnSelectButtonPressed always copies as the
		// primary.
		if (Constants.currentWeapon == 0)
		{
			Select.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same layout as DisplayCurrentWeapon2 but for the first set of widgets. It also refreshes
	/// every background through SetBGSprites and leaves lockImage2 alone. It is the redraw step
	/// after navigation, gun purchase and upgrades.
	/// </summary>
	public void DisplayCurrentWeapon()
	{
		currentBalance.text = Constants.CurrentBalance.ToString(); 
		weaponName.text = guns[Constants.currentWeapon].gunName.ToString(); 
		weaponImage.sprite = WeaponImageSprites[Constants.currentWeapon];
		
		
		
		// Recomputed on every redraw, so after an upgrade the prices follow whatever factors the
		// Guns now holds.
		WeaponUpgradePrice[0] = (guns[Constants.currentWeapon].rangeFactor + 1) * 275 ;
		WeaponUpgradePrice[1] = (guns[Constants.currentWeapon].damageFactor + 1) * 250 ;
		WeaponUpgradePrice[2] = (guns[Constants.currentWeapon].clipSizeFactor + 1) * 300 ;
		WeaponUpgradePrice[3] = (guns[Constants.currentWeapon].ZoomFactor + 1) * 225 ;
		WeaponUpgradePrice[4] = (guns[Constants.currentWeapon].reloadTimeFactor + 1) * 200 ;
		
		upgradePrice[0].text = WeaponUpgradePrice[0].ToString();
		upgradePrice[1].text = WeaponUpgradePrice[1].ToString();
		upgradePrice[2].text = WeaponUpgradePrice[2].ToString();
		upgradePrice[3].text = WeaponUpgradePrice[3].ToString();
		upgradePrice[4].text = WeaponUpgradePrice[4].ToString();
		
		
		upgradeValue[0].text = "[+" + Mathf.Ceil(guns[Constants.currentWeapon].RangeUpdateValue()) + "]";
		upgradeValue[1].text = "[+" + Mathf.Ceil(guns[Constants.currentWeapon].DamageUpdateValue()) + "]";
		upgradeValue[2].text = "[+" + Mathf.Ceil(guns[Constants.currentWeapon].ClipSizeUpdateValue()) + "]";
		upgradeValue[3].text = "[+" + Mathf.Floor(guns[Constants.currentWeapon].ZoomUpdateValue())*-1 + "X]";
		upgradeValue[4].text = "[" + guns[Constants.currentWeapon].ReloadTimeUpdateValue() + "s]";
		
		
		setUpgradeBarValue(upgradeBarImage[0], guns[Constants.currentWeapon].range, 510);
		setUpgradeBarValue(upgradeBarImage[1], guns[Constants.currentWeapon].damage, 510);
		setUpgradeBarValue(upgradeBarImage[2], guns[Constants.currentWeapon].clipSize, 41);
		
		setNegativeUpgradeBarValue(upgradeBarImage[3], guns[Constants.currentWeapon].Zoom, 4);
		setNegativeUpgradeBarValue(upgradeBarImage[4], guns[Constants.currentWeapon].reloadTime, 0.3f);
		
		
		if (guns[Constants.currentWeapon].unlocked)
		{
			weaponPrice.text = "UNLOCKED";
			Buy.gameObject.SetActive(false);
			Select.gameObject.SetActive(true);
			SetBGSprites();

			for(int i = 0; i < 5; i++)
			{
				upgradeButtons[i].interactable = true;
			}
		}
		else
		{
			for(int i = 0; i < 5; i++)
			{
				upgradeButtons[i].interactable = false;
			}
			SetBGSprites();
			weaponPrice.text = "PRICE : " + guns[Constants.currentWeapon].gunPrice.ToString() + " $";
			Select.gameObject.SetActive(false);
			Buy.gameObject.SetActive(true);
			
		}
		
		if (guns[Constants.currentWeapon].range == maxRange[Constants.currentWeapon])   { upgradeButtons[0].interactable = false; }
		if (guns[Constants.currentWeapon].damage == maxDamage[Constants.currentWeapon])  { upgradeButtons[1].interactable = false; }
		if (guns[Constants.currentWeapon].clipSize == maxClipSize[Constants.currentWeapon]) { upgradeButtons[2].interactable = false; }
		if (guns[Constants.currentWeapon].Zoom == maxZoom[Constants.currentWeapon])    { upgradeButtons[3].interactable = false; }
		if (guns[Constants.currentWeapon].reloadTime == maxReloadTime[Constants.currentWeapon])  { upgradeButtons[4].interactable = false; }
		
		if (Constants.currentWeapon == 0)
		{
			Select.gameObject.SetActive(false);
		}
	}
	
	public void setButtonsActive()
	{
		Next.gameObject.SetActive(true);
		Prev.gameObject.SetActive(true);
	}
	
	public void setButtonsDeActive()
	{
		Next.gameObject.SetActive(false);
		Prev.gameObject.SetActive(false);
	}
	
	public void OnBackButtonPressed()
	{
		GetComponent<AudioSource>().Play();
		Application.LoadLevel("Main_Menu");
	}
	/// <summary>
	/// Maps a shop id to a cash pack and opens the confirmation box. Ids other than 1 to 4 only
	/// play the sound and keep the previous item fields.
	/// </summary>
	public void buyItem(int id)
	{
		GetComponent<AudioSource>().Play();

		switch(id)
		{
		case 1: 
			itemNo = id;
			itemName = "cash_pile1";  // 1
			itemPrice = 0.99f;
			itemReturnValue = 5000;
			BuyConfirmationBox.gameObject.SetActive(true);
			break;
		case 2: 
			itemNo = id;
			itemName = "cash_pile2";  // 2
			itemPrice = 1.50f;
			itemReturnValue = 10000;
			BuyConfirmationBox.gameObject.SetActive(true);
			break;
		case 3: 
			itemNo = id;
			itemName = "cash_pile3";  // 3
			itemPrice = 1.99f;
			itemReturnValue = 25000;
			BuyConfirmationBox.gameObject.SetActive(true);
			break;
		case 4: 
			itemNo = id;
			itemName = "cash_pile4";  // 4
			itemPrice = 2.99f;
			itemReturnValue = 50000;	
			BuyConfirmationBox.gameObject.SetActive(true);
			break;
		default: break;
		}
	}
	
	/// <summary>
	/// Closes the confirmation box and passes the last chosen itemName to the PurchaseHandler on
	/// purchaseHandler.
	/// </summary>
	public void buySelectedItem()
	{
		GetComponent<AudioSource>().Play();
		BuyConfirmationBox.gameObject.SetActive(false);
		purchaseHandler.GetComponent<PurchaseHandler>().Purchase(itemName);
	}
	
	public void CancelBuyingSelectedItem()
	{
		GetComponent<AudioSource>().Play();
		BuyConfirmationBox.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Stores the shown weapon as selectedWeapon and copies stats into Constants. Primary values
	/// always come from guns[0], with clip size rounded up, and secondary values come from the
	/// selected gun. Backgrounds are not redrawn here, so the selected highlight moves on the next
	/// SetBGSprites call.
	/// </summary>
	public void OnSelectButtonPressed()
	{
		GetComponent<AudioSource>().Play();
		Constants.selectedWeapon = Constants.currentWeapon;
		Constants.PrimaryWeaponRange = guns[0].range;
		Constants.PrimaryWeaponDamage = guns[0].damage;
		Constants.PrimaryWeaponClipSize = Mathf.Ceil(guns[0].clipSize);
		Constants.PrimaryWeaponZoom = guns[0].Zoom;
		Constants.PrimaryWeaponReloadTime = guns[0].reloadTime;
		
		Constants.SecondaryWeaponRange = guns[Constants.selectedWeapon].range;
		Constants.SecondaryWeaponDamage = guns[Constants.selectedWeapon].damage;
		Constants.SecondaryWeaponClipSize = guns[Constants.selectedWeapon].clipSize;
		Constants.SecondaryWeaponZoom = guns[Constants.selectedWeapon].Zoom;
		Constants.SecondaryWeaponReloadTime = guns[Constants.selectedWeapon].reloadTime;
	}
	
	/// <summary>
	/// Completes a purchase after OnBuyButtonPressed has opened BuyConfirmationBox2, and that
	/// opening is the only balance check. The gun and the balance are saved before the redraw,
	/// which also refreshes the backgrounds.
	/// </summary>
	public void confirmGunPurchase()
	{
		GetComponent<AudioSource>().Play();
		Constants.CurrentBalance -= guns[Constants.currentWeapon].gunPrice;
		guns[Constants.currentWeapon].unlocked = true;
		guns[Constants.currentWeapon].SavePrefs();
		PlayerPrefs.SetFloat("CurrentBalance", Constants.CurrentBalance);
		DisplayCurrentWeapon();
		BuyConfirmationBox2.gameObject.SetActive(false);
	}
	
	public void cancelGunPurchase()
	{
		GetComponent<AudioSource>().Play();
		BuyConfirmationBox2.gameObject.SetActive(false);
	}
	
	public void OnBuyButtonPressed()
	{
		GetComponent<AudioSource>().Play();
		// A price equal to the balance passes, which leaves a balance of 0 after
		// confirmGunPurchase.
		if(guns[Constants.currentWeapon].gunPrice <= Constants.CurrentBalance)
		{
			BuyConfirmationBox2.gameObject.SetActive(true);
		}
		else 
		{
			outOfCashPanel.gameObject.SetActive(true);
		}
	}
	
	public void OnNextButtonPressed()
	{
		GetComponent<AudioSource>().Play();
		// Stops at EndWeapon. From EndWeapon - 1 it steps onto EndWeapon, and the next press only
		// hides Next. Showing Prev undoes a hide left from reaching startWeapon.
		if(Constants.currentWeapon < EndWeapon)
		{
			Constants.currentWeapon += 1;
			
			DisplayCurrentWeapon();
			
			Prev.gameObject.SetActive(true);
		}
		else
		{
			Next.gameObject.SetActive(false);
		}
	}
	
	public void OnPrevButtonPressed()
	{
		GetComponent<AudioSource>().Play();
		// Mirrors Next with startWeapon as the lower bound. Showing Next undoes a hide left from
		// reaching EndWeapon.
		if(Constants.currentWeapon > startWeapon)
		{
			Constants.currentWeapon -= 1;
			DisplayCurrentWeapon();
			Next.gameObject.SetActive(true);
		}
		else
		{
			Prev.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// i follows the upgradeButtons order, and the charge is the WeaponUpgradePrice entry from the
	/// last display call, so prices must be shown before buying. On success the stat is raised, the
	/// gun is saved and the screen is redrawn, which recomputes the prices. On a short balance the
	/// out-of-cash panel opens instead.
	/// </summary>
	public void upgrade(int i)
	{
		GetComponent<AudioSource>().Play();
		if(i == 0)
		{
			if(WeaponUpgradePrice[i] <= Constants.CurrentBalance)
			{
				Constants.CurrentBalance -= WeaponUpgradePrice[i];
				guns[Constants.currentWeapon].SetRangeUpgradeVal();
				guns[Constants.currentWeapon].SavePrefs();
				DisplayCurrentWeapon();
			}
			else 
			{
				outOfCashPanel.gameObject.SetActive(true);
			}
		}
		else if(i == 1)
		{
			if(WeaponUpgradePrice[i] <= Constants.CurrentBalance)
			{
				Constants.CurrentBalance -= WeaponUpgradePrice[i];
				guns[Constants.currentWeapon].SetDamageUpgradeVal();
				guns[Constants.currentWeapon].SavePrefs();
				DisplayCurrentWeapon();
			}
			else 
			{
				outOfCashPanel.gameObject.SetActive(true);
			}
		}
		else if(i == 2)
		{
			if(WeaponUpgradePrice[i] <= Constants.CurrentBalance)
			{
				Constants.CurrentBalance -= WeaponUpgradePrice[i];
				guns[Constants.currentWeapon].SetClipSizeUpgradeVal();
				guns[Constants.currentWeapon].SavePrefs();
				DisplayCurrentWeapon();
			}
			else 
			{
				outOfCashPanel.gameObject.SetActive(true);
			}
		}
		else if(i == 3)
		{
			if(WeaponUpgradePrice[i] <= Constants.CurrentBalance)
			{
				Constants.CurrentBalance -= WeaponUpgradePrice[i];
				guns[Constants.currentWeapon].SetZoomUpgradeVal();
				guns[Constants.currentWeapon].SavePrefs();
				DisplayCurrentWeapon();
			}
			else 
			{
				outOfCashPanel.gameObject.SetActive(true);
			}
		}
		else if(i == 4)
		{
			if(WeaponUpgradePrice[i] <= Constants.CurrentBalance)
			{
				Constants.CurrentBalance -= WeaponUpgradePrice[i];
				guns[Constants.currentWeapon].SetReloadUpgradeVal();
				guns[Constants.currentWeapon].SavePrefs();
				DisplayCurrentWeapon();
			}
			else 
			{
				outOfCashPanel.gameObject.SetActive(true);
			}
		}
		// Written on every call whichever branch ran, including an i outside 0 to 4 that changes
		// nothing.
		PlayerPrefs.SetFloat("CurrentBalance", Constants.CurrentBalance); 
	}
	public void Shop()
	{
		GetComponent<AudioSource>().Play();
		shopPanel.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Like Shop, but it also starts the SelectionSceneManager animations. backToWS rewinds them
	/// when the weapon selection panel is not active.
	/// </summary>
	public void ShopMain()
	{
		GetComponent<AudioSource>().Play();
		GetComponent<SelectionSceneManager>().playAllAnims();
		shopPanel.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Both branches play the sound and close the out-of-cash and shop panels. The animations are
	/// rewound only when WeaponSelection_Panel is inactive.
	/// </summary>
	public void backToWS()
	{
		if(this.GetComponent<SelectionSceneManager>().WeaponSelection_Panel.activeSelf)
		{
			GetComponent<AudioSource>().Play();
			outOfCashPanel.gameObject.SetActive(false);
			shopPanel.gameObject.SetActive(false);
		}
		else
		{		
			GetComponent<AudioSource>().Play();
			outOfCashPanel.gameObject.SetActive(false);
			shopPanel.gameObject.SetActive(false);
			GetComponent<SelectionSceneManager>().rewindAllAnims();
		} 
	}
	
	/// <summary>
	/// Reasserts per-frame UI state: both balance labels, Select visibility, the navigation buttons
	/// and the max-stat upgrade locks. It can only disable upgrade buttons, and re-enabling is left
	/// to the display methods.
	/// </summary>
	void Update () 
	{
		currentBalance.text = Constants.CurrentBalance.ToString();
		currentBalance2.text = Constants.CurrentBalance.ToString();
		
		if (Constants.currentWeapon == 0)
		{
			Select.gameObject.SetActive(false);
		}
		else
		{
			Select.gameObject.SetActive(guns[Constants.currentWeapon].unlocked);
		}
		
		// At EndWeapon only Next is hidden, at startWeapon only Prev is hidden, and anywhere
		// between them both are shown.
		if(Constants.currentWeapon == EndWeapon)
		{
			Next.gameObject.SetActive(false);
		}
		else if(Constants.currentWeapon == startWeapon)
		{
			Prev.gameObject.SetActive(false);
		}
		else
		{
			setButtonsActive();
		}
		
		if (guns[Constants.currentWeapon].range == maxRange[Constants.currentWeapon])   { upgradeButtons[0].interactable = false; }
		if (guns[Constants.currentWeapon].damage == maxDamage[Constants.currentWeapon])  { upgradeButtons[1].interactable = false; }
		if (guns[Constants.currentWeapon].clipSize == maxClipSize[Constants.currentWeapon]) { upgradeButtons[2].interactable = false; }
		if (guns[Constants.currentWeapon].Zoom == maxZoom[Constants.currentWeapon])    { upgradeButtons[3].interactable = false; }
		if (guns[Constants.currentWeapon].reloadTime == maxReloadTime[Constants.currentWeapon])  { upgradeButtons[4].interactable = false; }
		
		// Escape loads Main_Menu directly, without the click sound that OnBackButtonPressed plays.
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{	
			Application.LoadLevel("Main_Menu");
		}
	}
}
