/*
 * Picks a weapon class on the selection screen and shows which class is chosen. Three sets of
 * three buttons are kept so that one button of each set is visible. Each press hides all nine,
 * shows one pattern for the choice, and tells the GunSelectionEconomy on mainCanvas which range of
 * weapons to page through.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleButtons : MonoBehaviour {

	public Canvas mainCanvas;
	public Button[] SButtons = new Button[3];
	public Button[] MButtons = new Button[3];
	public Button[] LButtons = new Button[3];

	void Start () {

		for(int i=0 ; i<3 ; i++){
		
			SButtons[i].gameObject.SetActive(false);
			MButtons[i].gameObject.SetActive(false);
			LButtons[i].gameObject.SetActive(false);
		
		}

		// This shows the same pattern as choice 1 but does not call setWeaponClass, so the
		// economy's weapon range keeps whatever value it already has.
		SButtons [2].gameObject.SetActive (true);
		MButtons [0].gameObject.SetActive (true);
		LButtons [1].gameObject.SetActive (true);
	}


	/// <summary>
	/// Class 1 limits the range to weapon 0, class 0 to weapons 1 through 4, and class 2 to 5
	/// through 9. Each sets Constants.currentWeapon to the first weapon of its range before
	/// redisplaying; any other value changes nothing.
	/// </summary>
	private void setWeaponClass(int WClass){
		if (WClass == 1) {
			
			mainCanvas.GetComponent<GunSelectionEconomy> ().startWeapon = 0;
			mainCanvas.GetComponent<GunSelectionEconomy> ().EndWeapon = 0;
			Constants.currentWeapon = 0;
			mainCanvas.GetComponent<GunSelectionEconomy> ().DisplayCurrentWeapon ();
		} else if(WClass == 0) {
			mainCanvas.GetComponent<GunSelectionEconomy> ().setButtonsActive ();

			mainCanvas.GetComponent<GunSelectionEconomy> ().startWeapon = 1;
			mainCanvas.GetComponent<GunSelectionEconomy> ().EndWeapon = 4;
			Constants.currentWeapon = 1;
			mainCanvas.GetComponent<GunSelectionEconomy> ().DisplayCurrentWeapon ();
		}else if(WClass==2){
			mainCanvas.GetComponent<GunSelectionEconomy> ().setButtonsActive ();
			mainCanvas.GetComponent<GunSelectionEconomy> ().startWeapon = 5;
			mainCanvas.GetComponent<GunSelectionEconomy> ().EndWeapon = 9;
			Constants.currentWeapon = 5;
			mainCanvas.GetComponent<GunSelectionEconomy> ().DisplayCurrentWeapon ();
		}

	}

	public void ToggleOnSButtonPress(int v){

		GetComponent<AudioSource> ().Play ();
		for(int i=0 ; i<3 ; i++){

			SButtons[i].gameObject.SetActive(false);
			MButtons[i].gameObject.SetActive(false);
			LButtons[i].gameObject.SetActive(false);

		}

		if(v==0){

			SButtons [2].gameObject.SetActive (true);
			MButtons [1].gameObject.SetActive (true);
			LButtons [0].gameObject.SetActive (true);
			setWeaponClass (0);
		}else if(v==1){
			SButtons [2].gameObject.SetActive (true);
			MButtons [0].gameObject.SetActive (true);
			LButtons [1].gameObject.SetActive (true);
			setWeaponClass (1);
		}else{
			// Any v other than 0 or 1 selects class 2.
			SButtons [0].gameObject.SetActive (true);
			MButtons [1].gameObject.SetActive (true);
			LButtons [2].gameObject.SetActive (true);
			setWeaponClass (2);
		}

	}

	/// <summary>
	/// Does exactly what ToggleOnSButtonPress does for the same v.
	/// </summary>
	public void ToggleOnMButtonPress(int v){

		GetComponent<AudioSource> ().Play ();
		for(int i=0 ; i<3 ; i++){

			SButtons[i].gameObject.SetActive(false);
			MButtons[i].gameObject.SetActive(false);
			LButtons[i].gameObject.SetActive(false);

		}

		if(v==0){

			SButtons [2].gameObject.SetActive (true);
			MButtons [1].gameObject.SetActive (true);
			LButtons [0].gameObject.SetActive (true);
			setWeaponClass (0);
		}else if(v==1){
			SButtons [2].gameObject.SetActive (true);
			MButtons [0].gameObject.SetActive (true);
			LButtons [1].gameObject.SetActive (true);
			setWeaponClass (1);
		}else{
			SButtons [0].gameObject.SetActive (true);
			MButtons [1].gameObject.SetActive (true);
			LButtons [2].gameObject.SetActive (true);
			setWeaponClass (2);
		}

	}

	void Update () {
	
	}
}
