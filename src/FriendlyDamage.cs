using UnityEngine;
using System.Collections;

public class FriendlyDamage : MonoBehaviour {
	
	public AudioClip deathSound ;
	bool dead;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Losing a friendly fails the level after 2 seconds; the body remains for another 60.
	/// </summary>
	IEnumerator die(){
		yield return new WaitForSeconds (2f);
		Constants.levelFailed = true;
		GameObject.Destroy (this.gameObject, 60f);

	}
	
	public void ApplyDamage()
	{
		// A friendly dies once; later hits on the body do nothing.
		if (dead)
			return;
		dead = true;
    	if (GetComponent<Animation>())
    		GetComponent<Animation>().Stop() ; // stop current animation
 	   	GetComponent<AudioSource>().PlayOneShot(deathSound) ;

		GetComponent<RagDollKinematics>().KinematicsFalse();

		StartCoroutine(die());
	}
	
}
