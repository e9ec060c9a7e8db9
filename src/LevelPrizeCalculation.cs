/*
 * Works out the end-of-level cash reward from kill, headshot, remaining-time and completion values
 * held in Constants, adds it to the saved balance, and grants three medals when the total reaches
 * the cash target or two otherwise. Start does all the arithmetic and writes the new balance and
 * medal count to PlayerPrefs at once, then starts DisplayReward. That coroutine only reads the
 * fields Start filled, revealing each line on a timer with sounds, counting the total up, showing
 * the medals and finally raising the player badge by at most one step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelPrizeCalculation : MonoBehaviour {

	[Space(10f)]
	private AudioSource audioPlayer;
	public AudioClip counterSound;
	public AudioClip rewardDisplaySound;

	[Space(10f)]
	public Text KillsReward;
	public Text headShotReward;
	public Text levelCompletionReward;
	public Text TimeRemaingReward;
	public Text totalReward;
	public Text TotalCash;
	public GameObject[] MedalObjects;

	[Space(10f)]
	public Text totalMedal;

	float kReward = 0.0f;
	float lCReward = 0.0f;
	float hShotReward = 0.0f;
	float timeReward = 0.0f;
	float tReward = 0.0f;
	int medal = 0;

	// Use this for initialization
	void Start () {

		// Medals start hidden; DisplayReward later shows only as many as this level earned.
		for (int i = 0; i < MedalObjects.Length ; i++) {
			MedalObjects[i].SetActive(false);
		}

		Constants.medals = PlayerPrefs.GetInt("Medals");
		totalMedal.text = Constants.medals.ToString();
		TotalCash.text = Constants.CurrentBalance.ToString();

		audioPlayer = GetComponent<AudioSource>();
		
		totalMedal.text = Constants.medals.ToString();
		
		// Each part is a count times a rate, e.g. 5 kills at a rate of 10 gives 50; the completion
		// part is a flat amount.
		kReward = Constants.killsInLevl * Constants.deathReward;
		lCReward = Constants.levelCompletionReward;
		hShotReward = Constants.headShots * Constants.headShotReward;
		timeReward = Constants.remainingTime * Constants.timeReward;
		tReward = kReward + lCReward + hShotReward + timeReward;
		
		Constants.CurrentBalance += tReward;
		PlayerPrefs.SetFloat("CurrentBalance",Constants.CurrentBalance);
		// A total exactly equal to the target still earns three medals; anything lower, including
		// zero, earns two.
		if (tReward >= Constants.cashTarget) {
			medal = 3;
		} else {
			medal = 2;
		}
		
		// Only the stored count grows here; Constants.medals keeps the old value, so the display
		// and badge checks below add this level's medals to it.
		PlayerPrefs.SetInt("Medals",Constants.medals + medal);

		StartCoroutine (DisplayReward());
	}
	
	IEnumerator DisplayReward() {
	
		yield return new WaitForSeconds(1f);
		audioPlayer.PlayOneShot(rewardDisplaySound);
		KillsReward.text = Constants.killsInLevl.ToString() + " X "+ Constants.deathReward.ToString() + " \t=\t " + kReward.ToString();

		yield return new WaitForSeconds(0.5f);
		audioPlayer.PlayOneShot(rewardDisplaySound);
		headShotReward.text = Constants.headShots.ToString() + " X " + Constants.headShotReward.ToString()+ " \t=\t " + hShotReward.ToString();

		yield return new WaitForSeconds(0.5f);
		audioPlayer.PlayOneShot(rewardDisplaySound);
		TimeRemaingReward.text = Constants.remainingTime.ToString() + " X "+ Constants.timeReward.ToString() + " \t=\t " + timeReward.ToString();

		yield return new WaitForSeconds(0.5f);
		audioPlayer.PlayOneShot(rewardDisplaySound);
		levelCompletionReward.text = lCReward.ToString();
		
		yield return new WaitForSeconds(0.5f);

		if (tReward > 0) {
			// The total counts up in 20 steps 0.07 s apart; for 250 each slice is 12.5, showing
			// 12, 25, 37 and so on, with step 20 landing on the floored full total.
			float RewardSlice = tReward / 20f;
			float i = 1;
			while (i <= 20) {
				audioPlayer.PlayOneShot(counterSound);
				totalReward.text = Mathf.Floor(RewardSlice * i).ToString();
				yield return new WaitForSeconds(0.07f);
				i++;
			}
		} else {

			// A zero or negative total is shown at once without the count-up.
			audioPlayer.PlayOneShot(rewardDisplaySound);
			totalReward.text = tReward.ToString();
		}
		
		
		
		yield return new WaitForSeconds(1f);
		
		audioPlayer.PlayOneShot(rewardDisplaySound);
		TotalCash.text = Constants.CurrentBalance.ToString();

		// MedalObjects needs at least as many entries as medal, which is 2 or 3.
		for (int i = 0; i < medal; i++) {
			MedalObjects[i].SetActive(true);
		}
		
		yield return new WaitForSeconds(1f);
		audioPlayer.PlayOneShot(rewardDisplaySound);
		totalMedal.text = (Constants.medals + medal).ToString();


		// Badge checks count this level's medals too. Only one badge step can happen per run
		// because of the else-if chain.
		if(Constants.medals + medal > 8 && Constants.currentBadge == 0)
		{
			// For example, with 6 stored medals plus 3 earned, 9 exceeds 8 and badge 0 moves to 1.
			Constants.currentBadge++;
			PlayerPrefs.SetInt("PlayerBadge",Constants.currentBadge);	
		}
		else if(Constants.medals + medal > 16 && Constants.currentBadge == 1)
		{
			Constants.currentBadge++;
			PlayerPrefs.SetInt("PlayerBadge",Constants.currentBadge);	
		}
		else if(Constants.medals + medal > 24 && Constants.currentBadge == 2)
		{
			Constants.currentBadge++;
			PlayerPrefs.SetInt("PlayerBadge",Constants.currentBadge);	
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
