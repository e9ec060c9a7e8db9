using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FadeImage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Fade ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Ten steps of 0.1 alpha over about one second; starting alpha below 1 just reaches 0 sooner
	/// before the object is disabled.
	/// </summary>
	IEnumerator fadeCoroutine(){
		for (int i = 0; i < 10; i++) {
			Color tmp = GetComponent<Image> ().color;
			tmp.a -= 0.1f;
			GetComponent<Image> ().color = tmp;
			yield return new WaitForSeconds (0.1f);
		}
		gameObject.SetActive (false);

	}

	public void Fade(){
		StartCoroutine (fadeCoroutine ());
	}
}
