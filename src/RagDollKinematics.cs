/*
 * Start makes every child Rigidbody kinematic so physics does not move it, and KinematicsFalse
 * hands those bodies back to physics.
 */
using UnityEngine;


public class RagDollKinematics : MonoBehaviour {
	Component[] components;
	// Use this for initialization
	void Start ()
	{
		components = GetComponentsInChildren(typeof(Rigidbody));
		for (int i=0; i < components.Length;i++)
		{
			components[i].GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	public void KinematicsFalse()
	{
		// The bodies are collected again, so any added after Start are also released.
		components = GetComponentsInChildren(typeof(Rigidbody));
		for (int i=0; i < components.Length;i++)
		{
			components[i].GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
