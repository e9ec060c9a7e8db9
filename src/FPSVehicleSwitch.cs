/*
 * Switches the player between walking and driving. Start points the minimap and compass at the
 * on-foot player and calls DisableAll on the vehicle manager. EnterVehicle and EnterFPS then swap
 * the control panels, crosshair, vehicle camera and minimap target. Constants.vehicleinFront
 * selects the vehicle to enter, and Constants.CarMode records the active mode for other scripts.
 * While driving, the on-foot objects wait inactive under a temporary parent attached to the car.
 */
using UnityEngine;

using UnityEngine.UI;

public class FPSVehicleSwitch : MonoBehaviour {

	public GameObject miniMap;


	public Image Scope;
	public GameObject FPSPlayer;
	public GameObject FPSCamera;
	public GameObject FPSEffects;
	public GameObject FPSWeapons;
	public GameObject VisibleBody;
	public GameObject crossHair;

	[Space(10)]
	public Button EnterVehicleMode;
	public Button EnterFPSMode;


	[Space(10)]
	public GameObject FPSControls;
	public GameObject VehicleControls;

	private GameObject tempParent;


	[Space(10)]
	//Link to Vehicle Manager
	public GameObject vehicleManager;
	public Camera vehicleCam;

	void Start () {


		miniMap.GetComponent<bl_MiniMap> ().m_Target = this.FPSPlayer;
		miniMap.GetComponent<bl_MMCompass> ().Target = this.FPSPlayer.transform;

		VehicleControls.gameObject.SetActive (false);
		vehicleManager.GetComponent<EVP.VehicleManager> ().DisableAll ();

		EnterFPSMode.gameObject.SetActive (false);
		EnterVehicleMode.gameObject.SetActive (false);

		crossHair = GameObject.Find ("Crosshair(Clone)");
		
	}

	public void EnterVehicle(){
		Scope.gameObject.SetActive (false);
		vehicleManager.GetComponent<EVP.VehicleStandardInput> ().hookSteeringAxis (0f);
		vehicleManager.GetComponent<EVP.VehicleStandardInput> ().hookAccelrateAxis (0f);
		FPSControls.SetActive (false);
		VehicleControls.SetActive (true);
		crossHair.SetActive (false);

		EnterVehicleMode.gameObject.SetActive (false);
		EnterFPSMode.gameObject.SetActive (true);
		// A negative vehicleinFront means there is no vehicle to enter: controls still switch to
		// vehicle mode, but nothing is selected and the player is not attached to anything.
		if (Constants.vehicleinFront >= 0) {
			vehicleManager.GetComponent<EVP.VehicleManager>().SelectVehicle(Constants.vehicleinFront);
			vehicleCam.gameObject.SetActive(true);

			if (vehicleManager.GetComponent<CarHealth> ()) {
				// Health carries over both ways: the car starts with the player's hit points, and
				// EnterFPS copies the car's value back to the player.
				vehicleManager.GetComponent<CarHealth> ().hitPoints = FPSPlayer.GetComponent<FPSPlayer>().hitPoints;
			}

			Constants.CarMode = true;



			// One inactive holder hides the camera, player, weapons, effects and body together,
			// and parenting it to the car makes all of them ride along.
			tempParent = new GameObject();
			FPSCamera.transform.parent = tempParent.transform;
			FPSPlayer.transform.parent = tempParent.transform;
			FPSWeapons.transform.parent = tempParent.transform;
			FPSEffects.transform.parent = tempParent.transform;
			VisibleBody.transform.parent = tempParent.transform;
			tempParent.gameObject.SetActive(false);
			tempParent.transform.parent = vehicleManager.GetComponent<EVP.VehicleManager>().getCar().transform;
		}

		miniMap.GetComponent<bl_MiniMap> ().m_Target = vehicleManager.GetComponent<EVP.VehicleManager>().getCar();
		miniMap.GetComponent<bl_MMCompass> ().Target = vehicleManager.GetComponent<EVP.VehicleManager>().getCar().transform;

	}

	public void EnterFPS(){
		miniMap.GetComponent<bl_MiniMap> ().m_Target = FPSPlayer;
		miniMap.GetComponent<bl_MMCompass> ().Target = FPSPlayer.transform;
		VehicleControls.SetActive (false);
		FPSControls.SetActive (true);
		crossHair.SetActive (true);
		Constants.vehicleinFront = -1;
		if (tempParent != null) {
			// Unparenting, reactivating, then detaching leaves each on-foot object at the world
			// position the car carried it to, so the player steps out where the car stopped.
			tempParent.transform.parent = null;
			vehicleManager.GetComponent<EVP.VehicleStandardInput> ().hookSteeringAxis (0f);
			vehicleManager.GetComponent<EVP.VehicleStandardInput> ().hookAccelrateAxis (0f);
			vehicleManager.GetComponent<EVP.VehicleManager> ().DisableAll ();
			vehicleCam.gameObject.SetActive (false);
			tempParent.gameObject.SetActive (true);
			tempParent.transform.DetachChildren ();


			EnterVehicleMode.gameObject.SetActive (false);
			EnterFPSMode.gameObject.SetActive (false);
			FPSPlayer.GetComponent<FPSPlayer>().hitPoints = vehicleManager.GetComponent<CarHealth>().hitPoints;
			Constants.CarMode = false;
			Constants.playerFiring = true;	

		}

		Destroy (tempParent);
	}

	// Update is called once per frame
	void Update () {
		
		// This runs only on foot: the enter button follows whether a vehicle index is set, and
		// hides again once EnterFPS resets the index to -1.
		if (!vehicleCam.gameObject.activeSelf) {
			if (Constants.vehicleinFront > -1) {
				EnterVehicleMode.gameObject.SetActive (true);
			} else {
				EnterVehicleMode.gameObject.SetActive (false);
			}
		}
		 
	}
}
