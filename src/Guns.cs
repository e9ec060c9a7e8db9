/*
 * Holds one gun's stats and keeps its upgrade progress in PlayerPrefs under keys suffixed with
 * gunID. Each stat is derived, not stored: its minimum plus the saved upgrade count in the
 * matching Factor field times one step. A step splits the min-to-max span by the matching
 * Constants.Possible...Upgrades count. loadPrefs reads the name, unlock flag and factors, then
 * recomputes the stats; each Set...UpgradeVal adds one step and saves its factor; SavePrefs, also
 * run from OnDestroy, writes everything back.
 */
using UnityEngine;
using UnityEngine.UI;


public class Guns : MonoBehaviour {

	public int gunID;

	//Basic Details
	public string gunName;
	public bool unlocked;
    public float gunPrice;
    public float range;
	public float rangeMax;
	public float rangeMin;
	public float damage;
	public float damageMax;
	public float damageMin;
	public float clipSize;
	public float clipSizeMax;
	public float clipSizeMin;
	public float Zoom;
	public float ZoomMax;
	public float ZoomMin;
	public float reloadTime;
	public float reloadTimeMax;
	public float reloadTimeMin;


	/// <summary>
	/// These hold upgrade counts, not stat values, and they are what gets saved.
	/// </summary>
	public float rangeFactor;
	public float damageFactor;
	public float clipSizeFactor;
	public float ZoomFactor;
	public float reloadTimeFactor;



	// Use this for initialization
	void Start () {
	
	}

	void OnDestroy(){
		SavePrefs ();
	}


	public void SavePrefs(){
	
		//Basic Values
		PlayerPrefs.SetInt ("gunID"+gunID.ToString(), gunID );
		PlayerPrefs.SetString ("gunName"+gunID.ToString(), gunName );

		if (unlocked) {
			PlayerPrefs.SetInt ("gunStatus" + gunID.ToString (), 1);
		} else {
			PlayerPrefs.SetInt ("gunStatus" + gunID.ToString (), 0);
		}

		PlayerPrefs.SetFloat ("GunRange"+ gunID.ToString (), rangeFactor );

		PlayerPrefs.SetFloat ("GunDamage"+ gunID.ToString (), damageFactor );

		PlayerPrefs.SetFloat ("GunClipSize"+ gunID.ToString (), clipSizeFactor );

		PlayerPrefs.SetFloat ("GunZoom"+ gunID.ToString (), ZoomFactor );

		PlayerPrefs.SetFloat ("GunReloadTime"+ gunID.ToString (), reloadTimeFactor );


	}

	/// <summary>
	/// This is the step per upgrade. Example: damageMin 10, damageMax 50 and four possible upgrades
	/// give a step of 10, so a damageFactor of 2 yields damage 30 in refreshAttributeValues.
	/// </summary>
	public float DamageUpdateValue(){
		return (damageMax - damageMin) / Constants.PossibleDamageUpgrades;

	}
	 
	public float RangeUpdateValue(){
		return (rangeMax - rangeMin) / Constants.PossibleRangeUpgrades;
	}

	public float ClipSizeUpdateValue(){
		return (clipSizeMax - clipSizeMin) / Constants.PossibleClipSizeUpgrades;
	}

	public float ZoomUpdateValue(){
		return (ZoomMax - ZoomMin) / Constants.PossibleZoomUpgrades;
	}

	public float ReloadTimeUpdateValue(){
		return (reloadTimeMax - reloadTimeMin) / Constants.PossibleReloadTimeUpgrades;
	}


	public void loadPrefs(){
		// gunID must already be set, because it selects every key, including the one that reloads
		// gunID itself. With nothing saved, GetInt and GetFloat return 0, so the gun reads as
		// locked with every stat at its minimum.
		gunID = PlayerPrefs.GetInt ("gunID"+ gunID.ToString () );
		gunName = PlayerPrefs.GetString ("gunName"+ gunID.ToString ());
		int gunStatus = PlayerPrefs.GetInt ("gunStatus"+ gunID.ToString ());

		if (gunStatus == 1) {
			unlocked = true;
		} else {
			unlocked = false;
		}
		refreshAttributeValues ();

	}

	public void refreshAttributeValues(){
		rangeFactor = PlayerPrefs.GetFloat ("GunRange" + gunID.ToString ());
		damageFactor = PlayerPrefs.GetFloat ("GunDamage"+ gunID.ToString ());
		clipSizeFactor = PlayerPrefs.GetFloat ("GunClipSize"+ gunID.ToString ());
		ZoomFactor = PlayerPrefs.GetFloat ("GunZoom"+ gunID.ToString ());
		reloadTimeFactor = PlayerPrefs.GetFloat ("GunReloadTime"+ gunID.ToString ());

		range = rangeMin + rangeFactor* RangeUpdateValue();
		damage = damageMin + damageFactor * DamageUpdateValue();
		clipSize = clipSizeMin + clipSizeFactor * ClipSizeUpdateValue();
		Zoom = ZoomMin + ZoomFactor * ZoomUpdateValue();
		reloadTime = reloadTimeMin + reloadTimeFactor * ReloadTimeUpdateValue();
	}



	/// <summary>
	/// The factor is saved at once, so the upgrade persists even if SavePrefs never runs.
	/// </summary>
	public void SetDamageUpgradeVal(){
		damageFactor = damageFactor + 1;
		damage = damageMin + damageFactor * DamageUpdateValue();
		PlayerPrefs.SetFloat ("GunDamage"+ gunID.ToString (), damageFactor );

	}

	public void SetRangeUpgradeVal(){
		rangeFactor = rangeFactor + 1;
		range = rangeMin + rangeFactor* RangeUpdateValue();
		PlayerPrefs.SetFloat ("GunRange" + gunID.ToString (), rangeFactor );

	}

	public void SetClipSizeUpgradeVal(){
		clipSizeFactor = clipSizeFactor + 1;
		clipSize = clipSizeMin + clipSizeFactor * ClipSizeUpdateValue();
		PlayerPrefs.SetFloat ("GunClipSize"+ gunID.ToString (), clipSizeFactor );

	}
	public void SetZoomUpgradeVal(){
		ZoomFactor = ZoomFactor + 1;
		Zoom = ZoomMin + ZoomFactor * ZoomUpdateValue();
		PlayerPrefs.SetFloat ("GunZoom"+ gunID.ToString (), ZoomFactor );

	}

	public void SetReloadUpgradeVal(){
		reloadTimeFactor = reloadTimeFactor + 1;
		reloadTime = reloadTimeMin + reloadTimeFactor * ReloadTimeUpdateValue();
		PlayerPrefs.SetFloat ("GunReloadTime"+ gunID.ToString (), reloadTimeFactor );


	}


	/// <summary>
	/// Sets stat values directly without touching the factors, so the next refreshAttributeValues
	/// or loadPrefs recomputes the stats from the saved factors and replaces these values.
	/// </summary>
	public void setGunValues(int id,string name, bool l, float r, float d, float c, float s, float rt){
		gunID = id;
		gunName = name;
		unlocked = l;
		range = r;
		damage = d;
		clipSize = c;
		Zoom = s;
		reloadTime = rt;
	}


}
