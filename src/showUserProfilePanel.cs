/*
 * Shows the user profile held in static Constants fields and lets the user edit it. Start fills
 * the badge and text fields once, so later edits are not redisplayed while the panel stays open.
 * The setters copy only non-empty input into Constants. back then saves those values to
 * PlayerPrefs, re-enables the selection scene's buttons and rewinds its animations when that
 * component is on the root, and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class showUserProfilePanel : MonoBehaviour {

    public Image badge;
    public Text name;
    public Text age;
    public Text height;
    public Text weight;

    [Space(10)]
    public Sprite[] badgeSprites;

	// Use this for initialization
	void Start () {
        // Constants.currentBadge must be a valid index into badgeSprites, or this line throws.
        badge.sprite = badgeSprites[Constants.currentBadge];
        name.text = Constants.userName;
        age.text = Constants.userAge + " Years";
        height.text = Constants.userHeight + " CM";
        weight.text = Constants.userWeight + " KG";
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void back() {
        transform.root.gameObject.GetComponent<AudioSource>().Play();
        // Persists the possibly edited Constants values so they survive between sessions.
        PlayerPrefs.SetString("PlayerName", Constants.userName);
        PlayerPrefs.SetString("PlayerAge", Constants.userAge);
        PlayerPrefs.SetString("PlayerHeight", Constants.userHeight);
        PlayerPrefs.SetString("PlayerWeight", Constants.userWeight);
        PlayerPrefs.SetInt("PlayerBadge", Constants.currentBadge);
        if(transform.root.gameObject.GetComponent<SelectionSceneManager>()) {
            transform.root.gameObject.GetComponent<SelectionSceneManager>().setButtonsActive();
            transform.root.gameObject.GetComponent<SelectionSceneManager>().rewindAllAnims();
        }
        gameObject.SetActive(false);
    }

    public void setName(string name) {
        // Empty input is ignored, so clearing a field keeps the previous value.
        if (name != string.Empty) {
            Constants.userName = name;
        }
    }

    public void setAge(string age) {
        if (age != string.Empty) {
            Constants.userAge = age;
        }
    }

    public void setHeightF(string height) {
        if (height != string.Empty) {
            Constants.userHeight = height;
        }
    }

    public void setWeight(string weight) {
        if (weight != string.Empty) {
            Constants.userWeight = weight;
        }
    }

}
