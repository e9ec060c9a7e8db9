/*
 * Drives the pre-mission selection screen: a main panel of buttons for level selection, profile
 * and four gun categories, plus Back and Next, each button opening a sub-panel. Opening a
 * sub-panel plays every button's exit clip forward and hides Back, Next and the hint. Returning
 * plays those clips in reverse so the buttons come back. Constants.selectedWeapon controls Next
 * and the hint, and Constants.openLS can make the scene open straight on level selection. Start
 * must run before the button handlers because it caches the AudioSource they play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectionSceneManager : MonoBehaviour
{

	/// <summary>
	/// Cached in Start and played by the three Presed handlers, so those handlers depend on Start
	/// having run.
	/// </summary>
	AudioSource audioPlayer;
	public Button Back;
	public Button next;
	/// <summary>
	/// Shown in place of the Next button while Constants.selectedWeapon is 0.
	/// </summary>
	public Text hint;

	[Space(5)]
	public GameObject SelectionPanel;
	public Button levelSelectionButton;
	public Button profileButton;
	/// <summary>
	/// Expected in the order pistol, sniper, rifle, shotgun, matching the clip names in
	/// rewindAllAnims and playAllAnims; those methods and the loops index four entries.
	/// </summary>
	public Button [] Gun_Cat_Buttons;
	
	[Space(5)]
	public AnimationClip levelSelectionEnd_Anim;
	public AnimationClip profileButtonEnd_Anim;
	public AnimationClip [] gunButtonEnd_Anim;

	[Space(15)]
	public GameObject levelSelection_Panel;
	public GameObject WeaponSelection_Panel;
	public GameObject profile_Panel;
	
	/// <summary>
	/// Goes back to the main selection panel and re-shows its buttons; unlike rewindAllAnims it
	/// replays no animation and leaves the hint as it is.
	/// </summary>
	public void backFromProfileEdit()
	{
		profile_Panel.gameObject.SetActive(false);
		WeaponSelection_Panel.gameObject.SetActive(false);
		SelectionPanel.SetActive(true);

		setButtonsActive();
	}

	public void backFromSelection()
	{
		GetComponent<AudioSource>().Play();
		Application.LoadLevel("Main_Menu");
	}

	public void NextButton()
	{
		GetComponent<AudioSource>().Play();
		// Zero means no weapon chosen, so Next plays the click but the scene stays.
		if (Constants.selectedWeapon>0)
		{
			Application.LoadLevel("Objective");
		}

	}

	public void setButtonsActive()
	{
		levelSelectionButton.gameObject.SetActive(true);
		profileButton.gameObject.SetActive(true);
		for (int i = 0; i < 4; i++) 
		{
			Gun_Cat_Buttons[i].gameObject.SetActive(true);
		}
		next.gameObject.SetActive(true);
		Back.gameObject.SetActive(true);
		
	}

	public void setButtonsDeActive()
	{
		levelSelectionButton.gameObject.SetActive(false);
		profileButton.gameObject.SetActive(false);
		for (int i = 0; i < 4; i++) 
		{
			Gun_Cat_Buttons[i].gameObject.SetActive(false);
		}
		next.gameObject.SetActive(false);
		Back.gameObject.SetActive(false);
	}

	public void rewindAllAnims()
	{
		// Each block plays an exit clip backwards from its last frame: speed -1 with time set to
		// the clip length runs it toward time 0, which restores the button's start pose.
		Animation ani =levelSelectionButton.GetComponent<Animation>();
		ani["Button_levelSelection_End"].speed =-1;
		ani["Button_levelSelection_End"].time =ani["Button_levelSelection_End"].length;
		ani.Play("Button_levelSelection_End");        

		ani =profileButton.GetComponent<Animation>();
		ani["Button_Profile_End"].speed =-1;
		ani["Button_Profile_End"].time =ani["Button_Profile_End"].length;
		ani.Play("Button_Profile_End");
		
		ani =Gun_Cat_Buttons[0].GetComponent<Animation>();
		ani["Button_Pistol_Cat_End"].speed =-1;
		ani["Button_Pistol_Cat_End"].time =ani["Button_Pistol_Cat_End"].length;
		ani.Play("Button_Pistol_Cat_End");
		
		ani =Gun_Cat_Buttons[1].GetComponent<Animation>();
		ani["Button_Sniper_Cat_End"].speed =-1;
		ani["Button_Sniper_Cat_End"].time =ani["Button_Sniper_Cat_End"].length;
		ani.Play("Button_Sniper_Cat_End");
		
		ani =Gun_Cat_Buttons[2].GetComponent<Animation>();
		ani["Button_Rifle_Cat_End"].speed =-1;
		ani["Button_Rifle_Cat_End"].time =ani["Button_Rifle_Cat_End"].length;
		ani.Play("Button_Rifle_Cat_End");
		
		ani =Gun_Cat_Buttons[3].GetComponent<Animation>();
		ani["Button_Shotgun_Cat_End"].speed =-1;
		ani["Button_Shotgun_Cat_End"].time =ani["Button_Shotgun_Cat_End"].length;
		ani.Play("Button_Shotgun_Cat_End");

		// Back and Next are re-shown first; toggleNextButton may then hide Next again and show the
		// hint when no weapon is selected.
		next.gameObject.SetActive(true);
		Back.gameObject.SetActive(true);

		toggleNextButton();
	}

	public void playAllAnims()
	{
		// Plays the same exit clips forward, moving the buttons away while a sub-panel is open.
		Animation ani =levelSelectionButton.GetComponent<Animation>();
		ani["Button_levelSelection_End"].speed =1;
		ani.Play("Button_levelSelection_End");        
		
		ani =profileButton.GetComponent<Animation>();
		ani["Button_Profile_End"].speed =1;
		ani.Play("Button_Profile_End");
		
		ani =Gun_Cat_Buttons[0].GetComponent<Animation>();
		ani["Button_Pistol_Cat_End"].speed =1;
		ani.Play("Button_Pistol_Cat_End");
		
		ani =Gun_Cat_Buttons[1].GetComponent<Animation>();
		ani["Button_Sniper_Cat_End"].speed =1;
		ani.Play("Button_Sniper_Cat_End");
		
		ani =Gun_Cat_Buttons[2].GetComponent<Animation>();
		ani["Button_Rifle_Cat_End"].speed =1;
		ani.Play("Button_Rifle_Cat_End");
		
		ani =Gun_Cat_Buttons[3].GetComponent<Animation>();
		ani["Button_Shotgun_Cat_End"].speed =1;
		ani.Play("Button_Shotgun_Cat_End");
		
		next.gameObject.SetActive(false);
		Back.gameObject.SetActive(false);
		hint.gameObject.SetActive(false);
	}

	public void levelSelectionButtonPresed(){
		audioPlayer.Play();
		playAllAnims();
		levelSelection_Panel.gameObject.SetActive(true);
	}
	
	public void weaponSelectionButtonPresed(int cat)
	{
		audioPlayer.Play();
		playAllAnims();
		WeaponSelection_Panel.gameObject.SetActive(true);
		// The category is applied by a coroutine, so the scroll call runs a short moment after the
		// panel is activated.
		StartCoroutine(showWCAT(cat));
	}
	
	IEnumerator showWCAT(int cat)
	{
		yield return new WaitForSeconds(0.15f);
		// Codes 0, 1 and 5 are the same category codes as Constants.currentWeaponCategory; any
		// other value only opens the panel.
		if (cat == 0) 
		{
			WeaponSelection_Panel.GetComponent<ScrollRectSnap_CS>().showPistol();	
		}else if (cat == 1) 
		{
			WeaponSelection_Panel.GetComponent<ScrollRectSnap_CS>().ShowSniper();	
		}else if (cat == 5) 
		{
			WeaponSelection_Panel.GetComponent<ScrollRectSnap_CS>().showRifle();	
		}
	}
	
	public void profileButtonPresed()
	{
		audioPlayer.Play();
		playAllAnims();
		profile_Panel.gameObject.SetActive(true);
	}

	public void toggleNextButton()
	{
		if (Constants.selectedWeapon == 0)
		{
			next.gameObject.SetActive(false);
			hint.gameObject.SetActive(true);
		}else{
			next.gameObject.SetActive(true);
			hint.gameObject.SetActive(false);
		}
	}


	// Use this for initialization
	void Start ()
	{
		MoPubAds.hideBanner();

		// WaitForSeconds in showWCAT and the Animation clips run on scaled time, so time is set
		// back to normal speed in case it arrives at zero.
		Time.timeScale = 1;
		WeaponSelection_Panel.gameObject.SetActive(false);
		profile_Panel.gameObject.SetActive(false);
		levelSelection_Panel.gameObject.SetActive(false);
		toggleNextButton();
		audioPlayer = GetComponent<AudioSource> ();
		profile_Panel.gameObject.SetActive(false);

		// openLS is a one-shot request to open directly on level selection; it is cleared here so
		// the next visit shows the normal menu.
		if (Constants.openLS)
		{
			SelectionPanel.SetActive(false);
			
			next.gameObject.SetActive(false);
			Back.gameObject.SetActive(false);
			hint.gameObject.SetActive(false);
			levelSelection_Panel.gameObject.SetActive(true);

			Constants.openLS=false;
		}else{
			SelectionPanel.SetActive(true);

			rewindAllAnims();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
