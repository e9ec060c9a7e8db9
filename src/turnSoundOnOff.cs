using UnityEngine;

public class turnSoundOnOff : MonoBehaviour {

    private AudioSource audioPlayer;

	// Use this for initialization
	void Start () {
        audioPlayer = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        // Stop is called every frame while the condition holds, and nothing restarts the music
        // afterwards.
        if (Constants.levelFailed || Constants.levelCompleted || Constants.Paused) {
            audioPlayer.Stop();
        }
        else {
        }
	}
}
