/*
 * Hides the headshot image at start; each ShowBadge call shows it for two seconds through a
 * coroutine, then hides it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShowHeadShotBadge : MonoBehaviour
{
	public Image headShot;
	
	// Use this for initialization
	void Start ()
	{
		headShot.gameObject.SetActive(false);
	}	

	IEnumerator show()
	{
		headShot.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		headShot.gameObject.SetActive(false);
	}

	public void ShowBadge ()
	{
		StartCoroutine(show());
	}
}
