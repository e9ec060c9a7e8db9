/*
 * Runs the weapon list panel. Each frame it eases the pistol, sniper and rifle category buttons
 * toward a scale of 1.5 for the category in Constants.currentWeaponCategory, and toward 1 for the
 * others. Its handlers open the upgrade panel for a chosen gun, confirm a selection through
 * GunSelectionEconomy, or close the panel and hand control back to SelectionSceneManager. The
 * AudioSource and both managers are fetched from the root object of the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowWeaponSelectionPanel : MonoBehaviour {

	public Image upgradePanel;
	public Button pistol;
	public Button sniper;
	public Button rifle;

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{	int type =Constants.currentWeaponCategory;

		// Codes 0, 1 and 5 stand for pistol, sniper and rifle, the codes WeaponUpgradeManager
		// writes; any other value eases all three to 1. Each Lerp closes deltaTime*5 of the
		// remaining gap, so at 60 fps (about 0.083) a button at 1 reaches about 1.04 in the first
		// frame toward 1.5.
		if (type == 0) 
		{
			pistol.GetComponent<RectTransform>().localScale = Vector3.Lerp(pistol.GetComponent<RectTransform>().localScale,new Vector3(1.5f,1.5f,1.5f),Time.deltaTime *5f);
			sniper.GetComponent<RectTransform>().localScale = Vector3.Lerp(sniper.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
			rifle.GetComponent<RectTransform>().localScale = Vector3.Lerp(rifle.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
			
		}
		else if (type == 1) 
		{
			
			pistol.GetComponent<RectTransform>().localScale = Vector3.Lerp(pistol.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
			sniper.GetComponent<RectTransform>().localScale = Vector3.Lerp(sniper.GetComponent<RectTransform>().localScale,new Vector3(1.5f,1.5f,1.5f),Time.deltaTime *5f);
			rifle.GetComponent<RectTransform>().localScale = Vector3.Lerp(rifle.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
		}
		else if (type == 5) 
		{
			pistol.GetComponent<RectTransform>().localScale = Vector3.Lerp(pistol.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
			sniper.GetComponent<RectTransform>().localScale = Vector3.Lerp(sniper.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
			rifle.GetComponent<RectTransform>().localScale = Vector3.Lerp(rifle.GetComponent<RectTransform>().localScale,new Vector3(1.5f,1.5f,1.5f),Time.deltaTime *5f);
			
		}
		else
		{
			pistol.GetComponent<RectTransform>().localScale = Vector3.Lerp(pistol.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
			sniper.GetComponent<RectTransform>().localScale = Vector3.Lerp(sniper.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
			rifle.GetComponent<RectTransform>().localScale = Vector3.Lerp(rifle.GetComponent<RectTransform>().localScale,new Vector3(1f,1f,1f),Time.deltaTime *5f);
		}
	}

	public void upgradeGun(int i){
		transform.root.gameObject.GetComponent<AudioSource>().Play();
		// Stored before SetCurrentWeapon because that refill reads Constants.currentWeapon.
		Constants.currentWeapon =i;
		upgradePanel.gameObject.SetActive(true);
		upgradePanel.GetComponent<WeaponUpgradeManager> ().SetCurrentWeapon();
	}
	
	public void back(){
		transform.root.gameObject.GetComponent<AudioSource>().Play();

		// The lookup is checked so the panel still closes under a root with no
		// SelectionSceneManager.
		if(transform.root.gameObject.GetComponent<SelectionSceneManager>())
		{
		transform.root.gameObject.GetComponent<SelectionSceneManager>().setButtonsActive();
		transform.root.gameObject.GetComponent<SelectionSceneManager>().rewindAllAnims();
		}
		gameObject.SetActive(false);
	}

	public void Select(){
		// Constants.currentWeapon indexes the economy's guns list; for a locked gun Select does
		// nothing and the panel stays open.
		if(transform.root.gameObject.GetComponent<GunSelectionEconomy>().guns[Constants.currentWeapon].unlocked)
		{
			transform.root.gameObject.GetComponent<AudioSource>().Play();
			if(transform.root.gameObject.GetComponent<GunSelectionEconomy>()){
				transform.root.gameObject.GetComponent<GunSelectionEconomy>().OnSelectButtonPressed();
				transform.root.gameObject.GetComponent<SelectionSceneManager>().rewindAllAnims();
			}
			gameObject.SetActive(false);
			
		}
	
	}
}
