using UnityEngine;

/// <summary>
/// Empty component; it only serves as a marker on an object.
/// </summary>
public class mainTargetIdentifier : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
