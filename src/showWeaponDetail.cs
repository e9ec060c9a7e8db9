using UnityEngine;
using UnityEngine.UI;

public class showWeaponDetail : MonoBehaviour {

    public Image currentWeaponImage;
    public Sprite[] weaponSprites;

	// Use this for initialization
	void OnEnable () {
        // Constants.currentWeapon indexes weaponSprites directly and must stay in range.
        currentWeaponImage.sprite = weaponSprites[Constants.currentWeapon];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Plays the root object's AudioSource as a click sound, then hides the panel.
    /// </summary>
    public void back() {
        transform.root.gameObject.GetComponent<AudioSource>().Play();
        gameObject.SetActive(false);
    }
}
