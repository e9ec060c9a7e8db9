/*
 * Starts the game paused with the mini map shown, then each frame hides it while over, paused or
 * after a head shot, mirroring that into Constants.activateMiniMap.
 */
using UnityEngine;

public class showHideMiniMap : MonoBehaviour {

	public GameObject miniMap;
		
	void Start () 
	{
		Constants.Paused = true;
		miniMap.SetActive(true);
	}
	
	
	void Update () 
	{
		if(Constants.GameOver || Constants.Paused || Constants.headShotFired)
		{
			miniMap.SetActive(false);
			Constants.activateMiniMap = false;
		}
		else
		{
			
		miniMap.SetActive(true);
		Constants.activateMiniMap = true;
		}
		
	}
}
