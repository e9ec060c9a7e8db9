/*
 * Drives an enemy guard that attacks the player's vehicle. Update runs a state machine held in the
 * public state field: 0 idles, 1 walks and 2 runs toward NPCtarget with the NavMeshAgent, 3 stands
 * and shoots at player, and 4 stops the agent and disables the component. player stays empty until
 * Constants.CarMode is set, then takes the current car from VM. In states 0 to 2, a swept
 * spherecast from shootingPoint that hits anything whose root is tagged Car switches to state 3.
 * The shared flags GameOver, Paused, headShotFired and playerFiring freeze or redirect the guard.
 */
using UnityEngine;


public class FireAtCarAI : MonoBehaviour {

	private Animation animator;
	private NavMeshAgent agent;
	private AudioSource SoundManager;


 	private float idleClock;
	private float fireClock;
 	public int state;

 	private float distance ;
	
	
	[HideInInspector]
	public bool gotHit;
	
	[HideInInspector]
	public bool isDead = false;

	private bool oneTimeOnly = true;

	private int sweepStep = -15;
	private float firetime = 1f;


	public bool servivalMode;
	

	[Space(10)] 
	public AnimationClip idleAnim ;
	public AnimationClip walkAnim ;
	public AnimationClip runAnim ;
	public AnimationClip fireAnim ;
	public AnimationClip deathAnim ;
	

	[Space(10)]
	public GameObject shootingPoint ;
	private Quaternion shootPointRotation;



	[Space(10)]
	public GameObject NPCtarget ;

	public GameObject player ;
	public GameObject VM ;
	
	
	[Space(10)]
 	public GameObject muzzleFlash ;
	public Transform muzzleFlashPosition ;
 	
 	public AudioClip FireSound ;
	public AudioClip DeathSound ;
	

	[Space(10)]
 	public float playerDetectionDistance ;
	public float fireRate ;
 	public float walkSpeed ;
 	public float runSpeed ;
	public float firingDistance ;
	public float idleTime;
	public float fireRange;

	public float HitDamageToPlayer;

	private bool lookAtplayer;



	/// <summary>
	/// A trigger tagged NPCTarget fails the level. One tagged NPCTarget1 retargets the guard to
	/// player and drops it to state 0, where the idle timer can send it walking at the player.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "NPCTarget") {
			Debug.Log ("Trigger Enter for NPC Target");
			Constants.levelFailed = true;
		} else if(other.gameObject.tag == "NPCTarget1"){
			NPCtarget = player;
			agent.SetDestination (NPCtarget.transform.position);
			state = 0;
		}
	}

	void OnCollisionEnter(Collision other)
	{

		if (other.collider.gameObject.transform.root.tag == "Car") {

		
			// Only a car moving faster than 5 units per second deals damage, and the amount passed
			// is always 500 regardless of speed.
			if (other.gameObject.GetComponent<Rigidbody> ().velocity.magnitude > 5) {

				GetComponent<NPCDamage>().ApplyDamageByCar(500f);
			}



		}


	}

	
	// Awake runs before the first OnEnable, which restores this rotation.
	void Awake () {
		shootPointRotation = shootingPoint.transform.rotation;
	}

	// Use this for initialization
	void Start () {

		// Clears the shared firing flag at start, so the firing checks in states 0 to 2 stay quiet
		// until something sets it true, as EnterFPS does.
		Constants.playerFiring = false;
		//refrencing animation and agent component at run time
		agent = GetComponent<NavMeshAgent>();
		animator = GetComponent<Animation>();
		SoundManager = GetComponent<AudioSource> ();

	}

	void OnEnable(){
		// Enabling lowers the shooting point by 0.5 and disabling raises it by 0.5, so each
		// enable/disable pair returns it to its starting height.
		shootingPoint.transform.position = new Vector3 (shootingPoint.transform.position.x, shootingPoint.transform.position.y -0.5f, shootingPoint.transform.position.z);
		shootingPoint.transform.rotation = shootPointRotation;
	}

	void OnDisable(){
		shootingPoint.transform.position = new Vector3 (shootingPoint.transform.position.x, shootingPoint.transform.position.y +0.5f, shootingPoint.transform.position.z);
		shootingPoint.transform.rotation = shootPointRotation;
	}

	

	// Update is called once per frame
	void Update () {

		if (player) {

			if(Constants.GameOver || Constants.Paused)
				return;
			
			if (Constants.headShotFired) {
				// A headshot halts movement but leaves state unchanged, so the guard picks up in
				// the same state once the flag clears.
				agent.Stop ();
				return;
			}

			distance = Vector3.Distance (player.transform.position, this.transform.position);

			// Beyond 10 units the whole body turns to face the player. Closer in, the body aims at
			// the player's position at height 0. The shooting point always aims 0.7 above the
			// player.
			if (lookAtplayer) {
				if (distance > 10) {
					transform.LookAt (player.transform);
					shootingPoint.transform.LookAt (new Vector3 (player.transform.position.x, player.transform.position.y + 0.7f, player.transform.position.z));
				} else {
					transform.LookAt (new Vector3 (player.transform.position.x, 0, player.transform.position.z));
					shootingPoint.transform.LookAt (new Vector3 (player.transform.position.x, player.transform.position.y + 0.7f, player.transform.position.z));
				}

			}

			// Rotates 3 degrees a frame for 32 frames (sweepStep from -15 to 16), then steps back
			// 93 degrees, a net -3 each cycle, so the spherecasts sweep an arc.
			if (sweepStep < 16) {
				shootingPoint.transform.Rotate (new Vector3 (0, 3f, 0));
				sweepStep++;
			} else {
				sweepStep = -15;
				shootingPoint.transform.Rotate (new Vector3 (0, -93f, 0));
			}


			if (isDead) {
				state = 4;
			}

			// idleClock drives the idle wait; fireClock is compared to firetime, which each shot
			// sets fireRate past fireClock, so shots are spaced fireRate seconds apart.
			idleClock = idleClock + Time.deltaTime ;
			fireClock = fireClock + Time.deltaTime	;
		
				
			distance = Vector3.Distance (player.transform.position, this.transform.position);
				
				switch (state) {
				case 0:				
					Debug.Log ("State 0");

					if (isDead) {
						state = 4;
						return;
					}


					agent.Stop (); 

					if (!animator.IsPlaying (idleAnim.name)) {
						animator.Play (idleAnim.name);
					}

					//if player fire within range go to state 2 (NPC will run towards player)

					RaycastHit hit;
					// The cast is a 0.25-radius sphere sent 100 units along the swept direction. A
					// hit on anything whose root is tagged Car starts aiming at the player and
					// moves to state 3.
					if (Physics.SphereCast (shootingPoint.transform.position, 0.25f, shootingPoint.transform.forward, out hit, 100)) {
						Debug.DrawRay (shootingPoint.transform.position, shootingPoint.transform.forward * 100, Color.red);
						if (hit.collider.gameObject.transform.root.tag == "Car") {
							lookAtplayer = true;
							state = 3;
							return;
						}

					}

					// Survival guards run to their NPCtarget, or stay idle without one; others stop
					// and fire.
					if (Constants.playerFiring && distance <= playerDetectionDistance) {
						if (servivalMode) {
							state = NPCtarget ? 2 : 0;
						} else {
							state = 3;
						}
					}

					// This runs after the firing check. Once idleClock, which grows every unpaused
					// frame since start, passes idleTime, a guard with an NPCtarget goes to state
					// 1 even if the check above chose 2 or 3.
					if (NPCtarget && idleClock > idleTime)
					{
						Debug.Log ("Go to State 1");
						state = 1;
					}

					break;
				
				case 1:
					Debug.Log ("State 1");
					if (isDead) {
						state = 4;
						return;
					}

				if(!animator.IsPlaying(walkAnim.name)) {
     		 		animator.Play(walkAnim.name);
    				}
					
				agent.SetDestination(NPCtarget.transform.position) ;
				agent.speed = walkSpeed ;
				agent.Resume();

					if (Physics.SphereCast (shootingPoint.transform.position, 0.25f, shootingPoint.transform.forward, out hit, 100)) {
						Debug.DrawRay (shootingPoint.transform.position, shootingPoint.transform.forward * 100, Color.red);
						if (hit.collider.gameObject.transform.root.tag == "Car") {
							lookAtplayer = true;
							state = 3;
							return;
						}

					}

				if (Constants.playerFiring && distance <= playerDetectionDistance)
				{
					if(servivalMode){
						state = 2;
					}
					else{
						state = 3;
					}
				}

					break;
				
				case 2:
					Debug.Log ("State 2");
					if (isDead) {
						state = 4;
						return;
					}
					
					agent.SetDestination(NPCtarget.transform.position) ;
					agent.speed = runSpeed ;
					agent.Resume();
				Debug.Log("Destination :"+NPCtarget.tag);

				if(!animator.IsPlaying(runAnim.name)) {
				animator.Play(runAnim.name);
					}

					if (Physics.SphereCast (shootingPoint.transform.position, 0.25f, shootingPoint.transform.forward, out hit, 100)) {
						Debug.DrawRay (shootingPoint.transform.position, shootingPoint.transform.forward * 100, Color.red);
						if (hit.collider.gameObject.transform.root.tag == "Car") {
							lookAtplayer = true;
							state = 3;
							return;
						}

					}

					// A survival guard leaves state 2 only through a sweep hit on the car;
					// continued firing just keeps it running.
					if (Constants.playerFiring && distance <= playerDetectionDistance)
					{
						if(servivalMode){
							state = 2;
						}
						else{
							state = 3;
						}
					}
					
					break;
				
				case 3:
				Debug.Log ("State 3");
						
					if (isDead) {
						state = 4;
						return;
					}
				
					agent.speed = 0;
					agent.Stop();

					
				if(distance <= playerDetectionDistance)
				{
					transform.LookAt(player.transform) ;
					shootingPoint.transform.LookAt(new Vector3(player.transform.position.x ,player.transform.position.y +0.7f, player.transform.position.z) ) ; 
					
					// Between shots the guard aims but casts nothing. A Car hit on any layer
					// restarts the interval: with fireRate 2 and a hit at fireClock 3.1, firetime
					// becomes 5.1. Damage goes to VM's CarHealth only on layer 29, and only when
					// fireAnim is not already playing.
					if( fireClock > firetime && Physics.SphereCast(shootingPoint.transform.position, 0.25f, shootingPoint.transform.forward, out hit, 100 ) )
					{
							Debug.DrawRay(shootingPoint.transform.position, shootingPoint.transform.forward * 100, Color.red);
							if(hit.collider.gameObject.transform.root.tag == "Car")
							{
								Debug.Log(hit.collider.gameObject.layer.ToString());
								lookAtplayer = true;
								firetime = fireClock + fireRate;
						
						if(hit.collider.gameObject.layer == 29){


									if(!animator.IsPlaying(fireAnim.name)) {
										GameObject muzzle = Instantiate (muzzleFlash, muzzleFlashPosition.position, muzzleFlashPosition.rotation) as GameObject;
										SoundManager.PlayOneShot(FireSound);
										VM.GetComponent<CarHealth>().applyDamage(HitDamageToPlayer);
										animator.Play(fireAnim.name);
										Destroy(muzzle,0.5f);
									}
						}
								
								
							}

						
					}
				}
				else{
						// Out of detection range the guard walks back toward its target, or idles
						// without one.
						lookAtplayer = false;
					state = NPCtarget ? 1 : 0;
				}
				
					break;
				
				case 4:
					agent.Stop();
					isDead = true;
				Debug.Log("Death State");
				lookAtplayer = false;
				// Disabling the component stops Update, so the dead state is final unless
				// something re-enables it; OnDisable also raises the shooting point.
				this.enabled = false;
					return;
					
				}
		

			} else {
			// This is retried each frame until car mode begins; player then becomes the car VM
			// reports, which every state uses for distance and aiming.
			if(Constants.CarMode)
				player = VM.GetComponent<EVP.VehicleManager> ().getCar();
		}


       
	}
}
