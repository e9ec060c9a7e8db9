using UnityEngine;

public class rotateVehicleTire : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Spins 5 degrees about local x every frame, so the speed depends on the frame rate.
		transform.Rotate(new Vector3(5, 0, 0));
	}
}
