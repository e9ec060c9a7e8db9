using UnityEngine;

public class stopGPSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // This is checked every frame, so the music restarts by itself once neither game over nor
        // pause is set.
        if (Constants.GameOver || Constants.Paused) {
            if (GetComponent<AudioSource>().isPlaying) {
                GetComponent<AudioSource>().Stop();
            }
        }
        else {
            if (!GetComponent<AudioSource>().isPlaying) {
                GetComponent<AudioSource>().Play();
            }
        }
	
	}
}
