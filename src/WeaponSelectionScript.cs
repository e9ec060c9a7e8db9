/*
 * Manages five weapon buttons mapped to weapon ids 1 to 5 through weaponIds. Choosing one shows
 * only its check mark and stores its id in Constants.currentWeapon; an id of 0 means nothing is
 * chosen and hides Select.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

using UnityEngine.UI;
public class WeaponSelectionScript : MonoBehaviour {
	
	public Button SelectButton;
	public Image[] okImage = new Image[5];
	
	
	public void Select()
	{
		GetComponent<AudioSource>().Play();

		Application.LoadLevel("Level_Selection");
		
	}
	
	public void Back()
	{
		GetComponent<AudioSource>().Play();
		
		Application.LoadLevel("Main_Menu");
		
	}
	
	[HideInInspector]
	public int[] weaponIds=new int[5];
	

	public void ChangeWeapon(int WeaponButtonNo)
	{
		GetComponent<AudioSource>().Play();
		
		for(int i=0; i<5; i++)
		{
			okImage[i].gameObject.SetActive(false);
		}
		
		okImage[WeaponButtonNo].gameObject.SetActive(true);
		// Example: button 2 stores weapon id 3.
		Constants.currentWeapon = weaponIds[WeaponButtonNo];
		SelectButton.gameObject.SetActive(true);
		
	}
	
	int getWeaponButtonIndex()
	{
		
		for(int i=0; i<5; i++)
		{
			if(Constants.currentWeapon == weaponIds[i])
				return i;

		}
		
		// An id missing from weaponIds falls back to the first button's check mark.
		return 0;
		
	}
	
	// Use this for initialization
	void Start () {
		
		// Filled here, so ChangeWeapon and getWeaponButtonIndex rely on Start having run.
		weaponIds[0] = 1;
		weaponIds[1] = 2;
		weaponIds[2] = 3;
		weaponIds[3] = 4;
		weaponIds[4] = 5;

		if(Constants.currentWeapon == 0)
		{
			SelectButton.gameObject.SetActive(false);
		}
		
		for(int i=0; i<5; i++)
		{
			okImage[i].gameObject.SetActive(false);
		}

		if(Constants.currentWeapon != 0)
		{
			okImage[getWeaponButtonIndex()].gameObject.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Main_Menu");
		}
		
	}
}
