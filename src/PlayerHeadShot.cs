/*
 * Plays a slow-motion headshot: applyHeadShot stores the hit data, hides the input canvas, shows
 * the gun model and spawns a bullet that is given the hit collider's object as its target. Each
 * frame while a headshot is active, Update measures the bullet's distance to that object. On the
 * first frame it comes within 0.5 units, Update slows time to 0.15, spawns a blood splash, applies
 * the stored damage through NPCDamage and starts the coroutine that restores play. applyHeadShot
 * must run before Update can read HitPosition or bullet.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerHeadShot : MonoBehaviour {

	public GameObject bloodSplash;
	public GameObject GunModel;
	[Space(10)]
	public Canvas inputCanvas;
	public GameObject headShot;
	public Transform headShotSpwan;
	private float Distance;
	private GameObject bullet;
	private Collider NPC;
	private bool HeadShotFired;
	private bool HeadShotHit;
	private bool oneTime;
	public Image headShotBadge;
	private RaycastHit HitPosition;
	private float damage;
	private Vector3 attackDir;
	private Vector3 attackerPos;
	private Transform attacker;
	private bool isPlayer;

	/// <summary>
	/// The wait uses scaled time, so at the 0.15 time scale set in Update the 3 seconds last about
	/// 20 real seconds. Time scale is restored to 1 only after that wait.
	/// </summary>
	IEnumerator HeadShotCoroutine()
	{

		headShotBadge.gameObject.SetActive(true);

		yield return new WaitForSeconds(3f);

		GunModel.SetActive(false);
		Destroy(bullet);
		Time.timeScale = 1f;
		// Clearing HeadShotFired stops Update from tracking a bullet that has just been destroyed.
		HeadShotFired = false;
		headShotBadge.gameObject.SetActive(false);
		Constants.headShotFired = false;

		inputCanvas.gameObject.SetActive(true);
	}

	public void applyHeadShot(RaycastHit hit,float d,Vector3 ad, Vector3 ap, Transform a , bool p)
	{
		HitPosition = hit;
		damage = d;
		attackDir = ad;
		attackerPos = ap;
		attacker = a;
		isPlayer = p;

		inputCanvas.gameObject.SetActive(false);

		HeadShotFired = true;
		Constants.headShotFired = true;
		// oneTime lets the impact run only once per shot, because HeadShotFired stays true until
		// the coroutine finishes.
		oneTime = true;
		GunModel.SetActive (true);

		bullet = Instantiate (headShot, headShotSpwan.position, headShotSpwan.rotation) as GameObject;
		bullet.GetComponent<BulletMovement>().setTarget(HitPosition.collider.gameObject);
		
	}



	// Use this for initialization
	void Start () {
		headShotBadge.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	

			if(HeadShotFired)
			{
				Distance = Vector3.Distance(HitPosition.collider.gameObject.transform.position , bullet.transform.position);
				
				if(Distance<0.5f && oneTime)
				{
				Time.timeScale = 0.15f;
				oneTime = false;
				GameObject bsplash = Instantiate (bloodSplash, HitPosition.collider.gameObject.transform.position, HitPosition.collider.gameObject.transform.rotation) as GameObject;

					HitPosition.collider.gameObject.GetComponentInParent<NPCDamage>().ApplyDamage( damage, attackDir,attackerPos,attacker, true );

					StartCoroutine(HeadShotCoroutine());
				Destroy(bsplash, 15);
				}
			}


	}
}
