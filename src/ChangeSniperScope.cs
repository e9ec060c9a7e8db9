/*
 * Each frame, shows the scope and hides the gun model while the shared zoomed flag is set, and
 * does the reverse otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSniperScope : MonoBehaviour {

	//Change Sniper Scope
	public Image SniperScope;
	public GameObject SniperGunModel;
	
	
	void Start()
	{
		SniperScope.gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		if(Constants.zoomed == true)
		{
			SniperGunModel.SetActive(false);
			SniperScope.gameObject.SetActive(true);
		}
		else
		{
			SniperGunModel.SetActive(true);
			SniperScope.gameObject.SetActive(false);
		}
	}
}
