/*
 * Runs a level's countdown and checks its win conditions. Start resets the shared level counters
 * in Constants and starts the timer coroutine. Each frame, Update compares kills, major kills and
 * destroyed objects against the targets. On success it sets levelCompleted, disables itself and
 * stops the timer before the timer can fail the level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelObjective : MonoBehaviour {

	public bool anotherTarget;
	public bool majorTargetOnly;
	public int objectToDestroy;
	public Text killsTarget;
	public Text CashTargetText;
	public int TotalKills;
	public int TotalMajorKills;

	public float TotalTime;
	public Text timeText;
	public float CashTarget;

	public Toggle cashToggle;
	public Toggle killsToggle;

	IEnumerator updateTime(){
		// The countdown runs by minutes. Example: TotalTime 2 shows 1:60 down to 1:0, then 0:60
		// down to 0:0, one second each, and one second later sets levelFailed.
		float mins = TotalTime - 1;
		int Seconds = 60 ;
		for (float i = 1; i <= TotalTime; i++) {
			for(int j = Seconds;j>=0;j--){
				Constants.remainingTime = mins * 60 + j;
				timeText.text = mins.ToString()+":"+ j.ToString();
				yield return new WaitForSeconds(1f);}
			mins--;
		}
		yield return new WaitForSeconds(1f);
		Constants.levelFailed = true;
	}
	void Start () {

		cashToggle.isOn = false;
		killsToggle.isOn = false;
		Constants.remainingTime = TotalTime * 60;
		Constants.objectsDestroyed = 0;
		Constants.targetCompleted = false;
		Constants.killsInLevl = 0;
		Constants.mainKillsInLevl = 0;
		Constants.headShots = 0;
		Constants.cashTarget = CashTarget;
		killsTarget.text = "Kills Target : " + TotalKills.ToString();
		CashTargetText.text = "Cash Target : " + CashTarget.ToString ();
		StartCoroutine(updateTime());

	
	}
	
	// Update is called once per frame
	void Update () {

		// An objectToDestroy of 0 means there is no destruction goal, so targetCompleted is never
		// set here.
		if (objectToDestroy == Constants.objectsDestroyed && objectToDestroy != 0){
			Constants.targetCompleted = true;
		}
		if (anotherTarget) {
			if (Constants.killsInLevl >= TotalKills && Constants.targetCompleted) {

				Debug.Log("Mission Complete");
				Constants.levelCompleted = true;
				this.enabled = false;
				StopAllCoroutines();

			}
		}else {
			if(majorTargetOnly){
				if(Constants.mainKillsInLevl >= TotalMajorKills){
		

					Constants.levelCompleted = true;
					this.enabled = false;
					StopAllCoroutines();
				}
			}else{
				if (Constants.killsInLevl >= TotalKills && Constants.mainKillsInLevl >= TotalMajorKills) {
					killsToggle.isOn = true;

					Constants.levelCompleted = true;
					this.enabled = false;
					StopAllCoroutines();
				}
			}
		}
	}
}
