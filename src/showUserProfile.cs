/*
 * Loads the player's name, age, height, weight and badge index from PlayerPrefs into Constants,
 * seeding any missing key from the current Constants value, then shows them in UI Text and Image
 * fields. Update repeats the display every frame, so later changes to those Constants appear
 * without reloading.
 */
using UnityEngine;
using UnityEngine.UI;
public class showUserProfile : MonoBehaviour {

	public Text name;
	public Text age;
	public Text height;
	public Text weight;
	public Image Badge;
	public Sprite[] badgeSprites;
	void Start () {
	if(PlayerPrefs.HasKey("PlayerName"))
	
	{
		// A stored key wins over the Constants value; otherwise that value is saved, so later runs
		// read it back.
		Constants.userName = PlayerPrefs.GetString("PlayerName");
	}
	else
	{
		PlayerPrefs.SetString("PlayerName",Constants.userName);
	}
	
		if(PlayerPrefs.HasKey("PlayerAge"))
	
	{
		Constants.userAge = PlayerPrefs.GetString("PlayerAge");
	}
	else
	{
		PlayerPrefs.SetString("PlayerAge",Constants.userAge);
	}
	
	
		if(PlayerPrefs.HasKey("PlayerHeight"))
	
	{
		Constants.userHeight = PlayerPrefs.GetString("PlayerHeight");
	}
	else
	{
		PlayerPrefs.SetString("PlayerHeight",Constants.userHeight);
	}
	
	
		if(PlayerPrefs.HasKey("PlayerWeight"))
	
	{
		Constants.userWeight = PlayerPrefs.GetString("PlayerWeight");
	}
	else
	{
		PlayerPrefs.SetString("PlayerWeight",Constants.userWeight);
	}
	
	
			if(PlayerPrefs.HasKey("PlayerBadge"))
	
	{
		Constants.currentBadge = PlayerPrefs.GetInt("PlayerBadge");
	}
	else
	{
		PlayerPrefs.SetInt("PlayerBadge",Constants.currentBadge);
	}
	
	name.text = Constants.userName;
	age.text = Constants.userAge+" Years";
	height.text = Constants.userHeight+" CM";
	weight.text = Constants.userWeight+" KG";
	// currentBadge indexes badgeSprites directly, so it must lie between 0 and badgeSprites.Length
	// - 1.
	Badge.sprite = badgeSprites[Constants.currentBadge];
	
	}
	
	void Update () {
	
		name.text = Constants.userName;
		age.text = Constants.userAge+" Years";
		height.text = Constants.userHeight+" CM";
		weight.text = Constants.userWeight+" KG";
				Badge.sprite = badgeSprites[Constants.currentBadge];
	}
}
