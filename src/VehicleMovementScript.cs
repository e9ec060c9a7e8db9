/*
 * Steers a NavMeshAgent to the target's position every frame. The level fails when a trigger
 * tagged "NPCTarget" is entered, or once the target is within 0.5 units, after which the script
 * disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleMovementScript : MonoBehaviour {
	float distance;
	NavMeshAgent agent;
	public GameObject target;
	// Use this for initialization
	void Start () {
		agent = transform.GetComponent<NavMeshAgent> ();
	}

	void OnTriggerEnter(Collider other)
	{	
		Debug.Log(other.gameObject.tag.ToString());
		if (other.gameObject.tag == "NPCTarget") 
		{
			Debug.Log("Trigger Enter for NPC Target");
			Constants.levelFailed = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance (target.transform.position, transform.position);


		if (distance <= 0.5f) {
			Constants.levelFailed = true;
			enabled = false;
		}

		agent.stoppingDistance = 0;
		agent.SetDestination (target.transform.position);
	
	}
}
