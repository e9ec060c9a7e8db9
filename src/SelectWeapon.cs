using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slot 0 is the primary weapon. Slot selectedWeapon receives the secondary stats.
/// </summary>
public class SelectWeapon : MonoBehaviour {
	public GameObject[] Guns = new GameObject[Constants.totalWeapons];

	// Use this for initialization
	void  Start (){

		// Clears ownership for all weapons first, so only slot 0 and the selected slot end up
		// owned. Guns needs at least totalWeapons entries.
		for (int t =0; t<Constants.totalWeapons; t++) {
			Guns[t].GetComponent<WeaponBehavior>().haveWeapon = false;
		}
		Debug.Log (Constants.selectedWeapon.ToString ());
			// If selectedWeapon is 0, the primary block below overwrites these stats, because it
			// runs later.
			Guns[Constants.selectedWeapon].GetComponent<WeaponBehavior>().haveWeapon = true;
		
			//SET DISTANCE A GUN CAN FIRE
			Guns[Constants.selectedWeapon].GetComponent<WeaponBehavior>().range = Constants.SecondaryWeaponRange;

			//SET DAMAGE
			Guns[Constants.selectedWeapon].GetComponent<WeaponBehavior>().damage = Mathf.CeilToInt(Constants.SecondaryWeaponDamage);

			//SET CLIP SIZE
			Guns[Constants.selectedWeapon].GetComponent<WeaponBehavior>().bulletsPerClip = Mathf.CeilToInt(Constants.SecondaryWeaponClipSize);

			//SET THE NUMBER OF BULLETS TO RELOAD - Same as Bullets per clip size for full reload instead of single bullets
			Guns[Constants.selectedWeapon].GetComponent<WeaponBehavior>().bulletsToReload = Mathf.CeilToInt(Constants.SecondaryWeaponClipSize);

			//SET FIELD OF VIEW FOR ZOOM
			Guns[Constants.selectedWeapon].GetComponent<WeaponBehavior>().zoomFOV = Constants.SecondaryWeaponZoom;
			//SET DELAY BETWEEN RELOAD COMMANDS
			Guns[Constants.selectedWeapon].GetComponent<WeaponBehavior>().reloadTime = Constants.SecondaryWeaponReloadTime;


			


										//							@@@@@@@@PRIMARY WEAPON SET START@@@@@@@@@@

			Guns[0].GetComponent<WeaponBehavior>().haveWeapon = true;
			
			//SET DISTANCE A GUN CAN FIRE
			Guns[0].GetComponent<WeaponBehavior>().range = Constants.PrimaryWeaponRange;
			
			//SET DAMAGE
			Guns[0].GetComponent<WeaponBehavior>().damage = Mathf.CeilToInt(Constants.PrimaryWeaponDamage);
			
			//SET CLIP SIZE
			Guns[0].GetComponent<WeaponBehavior>().bulletsPerClip = Mathf.CeilToInt(Constants.PrimaryWeaponClipSize);
			
			//SET THE NUMBER OF BULLETS TO RELOAD - Same as Bullets per clip size for full reload instead of single bullets
			Guns[0].GetComponent<WeaponBehavior>().bulletsToReload = Mathf.CeilToInt(Constants.PrimaryWeaponClipSize);
			
			//SET FIELD OF VIEW FOR ZOOM
			Guns[0].GetComponent<WeaponBehavior>().zoomFOV = Constants.PrimaryWeaponZoom;
			//SET DELAY BETWEEN RELOAD COMMANDS
			Guns[0].GetComponent<WeaponBehavior>().reloadTime = Constants.PrimaryWeaponReloadTime;
		// Only slot 0 gets this reload animation speed.
		Guns[0].GetComponent<WeaponBehavior>().reloadAnimSpeed = 0.9f;
	}
}
