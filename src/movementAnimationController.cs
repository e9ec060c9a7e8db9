/*
 * Shows sideCam at start and, after a 1.5 second coroutine wait, has Update raise rotateCount by
 * one per frame up to 60 while reachedTarget stays false.
 */
using UnityEngine;
using System.Collections;

public class movementAnimationController : MonoBehaviour {

	public Camera sideCam;
	public GameObject sideCamAnchor;
	int rotateCount=0;
	[HideInInspector]public bool reachedTarget;
	bool rotateFlag;
	IEnumerator startAnimation()
	{
		sideCam.gameObject.SetActive(true);
		// Update does nothing until this wait ends.
		yield return new WaitForSeconds(1.5f);
		rotateFlag=true;
	
	}
	
	
	void Start () 
	{
		reachedTarget=false;
		sideCam.gameObject.SetActive(true);
		StartCoroutine(startAnimation());
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(rotateFlag)
		{
			if(!reachedTarget)
			{
				if(rotateCount<60)
				{
					rotateCount++;
				}
			}
		}
	}
}
