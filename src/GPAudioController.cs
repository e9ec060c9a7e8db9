using UnityEngine;

public class GPAudioController : MonoBehaviour {
	private AudioSource audioPlayer;
	// Use this for initialization
	void Start () {
		audioPlayer = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {

		// Pause leaves the clip position, so it resumes from where it stopped.
		if (Constants.GameOver || Constants.Paused) {
			if(audioPlayer.isPlaying)
				audioPlayer.Pause();
		}else{
			if(!audioPlayer.isPlaying)
				audioPlayer.UnPause();
		}
	}

}
