/*
 * Closes the upgrade panel back to the weapon list, choosing the category and slot from
 * Constants.currentWeapon; on start it refreshes the display through the root's
 * GunSelectionEconomy.
 */
using UnityEngine;

public class WeaponUpgradeManager : MonoBehaviour {

	public GameObject weaponPanel;
	public void back(){
		int slot =0;
		transform.root.gameObject.GetComponent<AudioSource>().Play();

			gameObject.SetActive(false);
			// Ids map as 0 to pistol with slot 0, 1–4 to sniper (category 1, slot id−1) and 5–9 to
			// rifle (category 5, slot id−5), so id 7 gives slot 2. Other ids leave the category
			// unchanged and pass slot 0.
			if (Constants.currentWeapon == 0) 
			{
			 weaponPanel.GetComponent<ScrollRectSnap_CS> ().showPistol();
				Constants.currentWeaponCategory =0;
			} else if (Constants.currentWeapon >= 1 && Constants.currentWeapon <= 4) {
				Constants.currentWeaponCategory =1;
				slot = Constants.currentWeapon - 1;
				weaponPanel.GetComponent<ScrollRectSnap_CS> ().ShowSniper ();
			}else if (Constants.currentWeapon >= 5 && Constants.currentWeapon <= 9) {
				Constants.currentWeaponCategory =5;
				slot = Constants.currentWeapon - 5;
				weaponPanel.GetComponent<ScrollRectSnap_CS> ().showRifle ();
			}

		weaponPanel.GetComponent<ScrollRectSnap_CS> ().SetCurrentWeapon (slot);
	}
	/// <summary>
	/// Refills the panel's second view for Constants.currentWeapon.
	/// </summary>
	public void SetCurrentWeapon(){
		transform.root.gameObject.GetComponent<GunSelectionEconomy> ().DisplayCurrentWeapon2();
	}
	// Use this for initialization
	void Start () {
		transform.root.gameObject.GetComponent<GunSelectionEconomy> ().DisplayCurrentWeapon2();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
