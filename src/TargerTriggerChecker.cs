/*
 * Sets Constants.targetCompleted when a collider tagged "target" enters this trigger.
 */
using UnityEngine;

public class TargerTriggerChecker : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "target")
		{
			Constants.targetCompleted = true;
		}
	}
}
