/*
 * Drives the in-level menus. Update polls the shared levelFailed and levelCompleted flags, runs
 * the matching handler once and then clears the flag. The local check fields stay set afterwards,
 * so Escape cannot open the pause menu over an end screen. Pause freezes time at 0, and Resume,
 * Restart, Next and the rating buttons set it back to 1. Completion shows its panel after 1 second
 * and an interstitial ad 2 seconds later, and both end paths may then open the rating prompt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class SceneInputManager : MonoBehaviour {

	bool levelFCheck;
	bool levelCompCheck;

	public GameObject FPSControls;
	public GameObject acheivmentText;
	public GameObject PauseMenu;
	public GameObject LevelFailedBG;
	public GameObject LevelCompletedBG;
	public GameObject LetUSKnowBG;
	public Slider SensitivitySlider;

	void Awake ()
	{
		// Both interstitials are requested here, before Pause or the end screens try to show them.
		MoPubAds.loadAd (MoPubAds._interstitialOnPause);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);

	}

	void Start ()
	{
		Constants.CarMode = false;
		Constants.GameOver = false;
		Constants.Paused = false;
		Constants.levelFailed=false;
		Constants.levelCompleted=false;
		Constants.playerFiring=false;
		MoPubAds.hideBanner ();
		acheivmentText.SetActive(false);
		LetUSKnowBG.gameObject.SetActive (false);
		LevelCompletedBG.gameObject.SetActive (false);
		LevelFailedBG.gameObject.SetActive (false);

		SensitivitySlider.value = Constants.touchSensitivity;
		PauseMenu.gameObject.SetActive (false);
	}


	IEnumerator LetUSKnow()
	{
		// The wait comes before freezing time, because a scaled wait would never finish at a time
		// scale of 0.
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0f;
		LetUSKnowBG.gameObject.SetActive (true);

	}
	IEnumerator SetLevelComp()
	{
		yield return new WaitForSeconds (1f);
		FPSControls.SetActive (false);
		LevelCompletedBG.gameObject.SetActive (true);

		// Time is set to 1 so the following 2-second wait can complete even if time was stopped.
		Time.timeScale = 1f;
		yield return new WaitForSeconds (2f);
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		MoPubAds.hideBanner ();

		if (!Constants.ratedUS && (Constants.currentLevel>2)) {
			StartCoroutine(LetUSKnow());
		}
	}
	public void levelCompleted()
	{

		Constants.GameOver = true;
		StartCoroutine (SetLevelComp ());

		// The unlock cap rises only when the player finishes the highest unlocked level while the
		// cap is below 10. For example, finishing level 3 with a cap of 3 in area 1 shows the
		// achievement text and saves 4 as "MaxLevel". Replaying level 2 with a cap of 4 changes
		// nothing.
		if (Constants.HighestLevelTobeUnlocked < 10) {
			if (Constants.currentLevel == Constants.HighestLevelTobeUnlocked) {

				if (Constants.currentLevel == 3 && Constants.HighestAreaTobeUnlocked==1) {
						acheivmentText.SetActive(true);
				} else if (Constants.currentLevel == 6 && Constants.HighestAreaTobeUnlocked==2){
					acheivmentText.SetActive(true);
				}else if (Constants.currentLevel == 8 && Constants.HighestAreaTobeUnlocked==3){
					acheivmentText.SetActive(true);
				}

				Constants.HighestLevelTobeUnlocked++;
				PlayerPrefs.SetInt ("MaxLevel", Constants.HighestLevelTobeUnlocked);
			} 

			
		} else {
			Constants.AlllevelsCompleted= true;
		}
		
	}
	public void levelFailed()
	{

		Constants.GameOver = true;
		FPSControls.SetActive (false);
		LevelFailedBG.gameObject.SetActive (true);
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		MoPubAds.hideBanner ();
		if (!Constants.ratedUS && (Constants.currentLevel>2)) {
			StartCoroutine(LetUSKnow());
		}

	}

	public void RateUS()
	{
		GetComponent<AudioSource>().Play ();
		// Rating and declining both store 1 under "RatedUs", so the prompt never opens again.
		// RemindMeLater only closes it.
		Constants.ratedUS = true;
		PlayerPrefs.SetInt ("RatedUs", 1);
		LetUSKnowBG.gameObject.SetActive (false);
		Time.timeScale = 1f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tacticalshooter&hl=en");
	}

	public void NoThanks()
	{
		GetComponent<AudioSource>().Play ();
		Constants.ratedUS = true;
		PlayerPrefs.SetInt ("RatedUs", 1);
		LetUSKnowBG.gameObject.SetActive (false);
		Time.timeScale = 1f;
	}

	public void RemindMeLater()
	{
		GetComponent<AudioSource>().Play ();
		LetUSKnowBG.gameObject.SetActive (false);
		Time.timeScale = 1f;
	}

	public void Resume()
	{
		Constants.Paused = false;
		GetComponent<AudioSource> ().Play ();
			Time.timeScale = 1f;
		PauseMenu.gameObject.SetActive (false);
	}

	public void Next()
	{
		GetComponent<AudioSource>().Play ();
		// At the cap this button does nothing, because no higher level is unlocked yet.
		if (Constants.currentLevel < Constants.HighestLevelTobeUnlocked)
		{
			Time.timeScale = 1f;
			Constants.currentLevel++;
			Constants.openLS= true;
			Application.LoadLevel("Weapon_Selection");
		}
	}

	public void Restart()
	{
		GetComponent<AudioSource>().Play ();
		// Time may be stopped by the pause; the reloaded level runs at normal time.
		Time.timeScale = 1f;
		Constants.LoadGameLevel(Constants.currentLevel);
		Constants.levelCompleted=false;
		Constants.levelFailed=false;
	}

	public void MainMenu()
	{
		GetComponent<AudioSource>().Play ();
		Application.LoadLevel("Weapon_Selection");
	}

	public void setSensitivity()
	{
		Constants.touchSensitivity = SensitivitySlider.value;
	}

	public void Pause()
	{
		Constants.Paused = true;
		GetComponent<AudioSource>().Play ();
		Time.timeScale = 0f;
		PauseMenu.gameObject.SetActive (true);
		MoPubAds.showAd (MoPubAds._interstitialOnPause);
	}
	
	// Update is called once per frame
	void Update () {

		if (Constants.levelFailed) {
			levelFailed();
			levelFCheck = true;
			// The flag is cleared here so levelFailed runs only once and does not stack more
			// coroutines or ads on later frames.
			Constants.levelFailed = false;
		}

		if (Constants.levelCompleted) {
			levelCompleted();
			levelCompCheck = true;
			Constants.levelCompleted = false;
		}

		if(Input.GetKeyDown(KeyCode.Escape) && !levelFCheck &&!levelCompCheck )
		{
			Pause();
		}
	
	}
}
