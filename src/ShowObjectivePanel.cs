/*
 * Fills the objective panel with the target's name, rank, photo and reward, sets Constants.Paused
 * and hides the first five objects. A coroutine then unpauses, reactivates them and enables the
 * minimap before hiding the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShowObjectivePanel : MonoBehaviour {
	public int targets;
	public Image panel;
	public Image photo;
	public Sprite photoSprite;
	public Text targetNameText;
	public Text RankText;
	public Text KillReward;
	public string Name;
	public string rank;

	public GameObject[] objects =new GameObject[6];

	IEnumerator displayObjectivePanel()
	{
		// A zero-second wait still defers the rest to a later frame, after Start has returned.
		yield return new WaitForSeconds(0);

		Constants.Paused = false;
		for (int i = 0 ; i < 5; i ++) 
		{
			objects[i].SetActive(true);
		}
		
		Constants.activateMiniMap =true;
		
		panel.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start ()
	{
		for (int i = 0 ; i < 5; i ++) 
		{
			objects[i].SetActive(false);
		}

		Constants.Paused =true;

		
		targetNameText.text =Name;
		RankText.text=rank;
		
		KillReward.text="KILL REWARD : "+Constants.targetDeathReward.ToString() +" $";
		photo.sprite =photoSprite;
		

		StartCoroutine(displayObjectivePanel());
	}
}
