/*
 * Each frame, switches this object's AI between FireAtCarAI and mainTargetAI according to the
 * shared CarMode flag. It enables one, disables the other and sets the state of whichever it
 * toggles back to 0.
 */
using UnityEngine;

public class SelectAIMode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Constants.CarMode)
		{

			if(GetComponent<FireAtCarAI>())
			{
			if(!GetComponent<FireAtCarAI>().enabled)
			{
				GetComponent<FireAtCarAI>().enabled = true;
					GetComponent<FireAtCarAI>().state = 0;
					GetComponent<mainTargetAI>().enabled = false;
					GetComponent<mainTargetAI>().state=0;

			}

				// This also disables mainTargetAI when FireAtCarAI was already enabled.
				if(GetComponent<mainTargetAI>().enabled)
				{
					GetComponent<mainTargetAI>().enabled = false;
					GetComponent<mainTargetAI>().state = 0;
				}

			}
		}

		else 
		{
			if(GetComponent<mainTargetAI>())
			{

				if(!GetComponent<mainTargetAI>().enabled)
				{
					GetComponent<mainTargetAI>().enabled = true;
					GetComponent<mainTargetAI>().state = 0; 
				}
				// This also disables FireAtCarAI when mainTargetAI was already enabled, and resets
				// its state.
				if(GetComponent<FireAtCarAI>().enabled)
				{
					GetComponent<FireAtCarAI>().enabled = false;
					GetComponent<FireAtCarAI>().state = 0;

				}

		}
	}
}
}
