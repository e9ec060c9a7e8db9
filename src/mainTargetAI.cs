/*
 * Drives an enemy through a numbered state machine run from Update: 0 idles, 1 walks and 2 runs
 * toward NPCtarget through the NavMeshAgent, 3 stands and shoots at the player, and 4 halts and
 * disables the component. States 0 to 2 switch to 3 when a sphere cast from the swept
 * shootingPoint hits the Player tag, or when Constants.playerFiring is set within
 * playerDetectionDistance. Trigger and collision callbacks can flag level failure, retarget the
 * agent onto the player, or apply damage. The shared Constants flags GameOver, Paused and
 * headShotFired stop Update before any state logic.
 */
using UnityEngine;
public class mainTargetAI : MonoBehaviour
	{				
		Animation animator;
		NavMeshAgent agent;
		private AudioSource SoundManager;
			
		private float idleClock = 0;
		private float fireClock = 0;
		/// <summary>
		/// Current state, 0 to 4, as handled by the switch in Update.
		/// </summary>
		public int state = 0;
		private float distance;
		[HideInInspector]public bool gotHit;
		[HideInInspector]public bool isDead;
		/// <summary>
		/// When set, player fire within detection range sends the target running to NPCtarget
		/// (state 2) instead of shooting back (state 3).
		/// </summary>
		public bool servivalMode;
		//Animation Clips	
		[Space(10)]public AnimationClip idleAnim;
		public AnimationClip walkAnim;
		public AnimationClip runAnim;
		public AnimationClip fireAnim;
		public AnimationClip deathAnim;
		//GameObjects
		[Space(10)]public GameObject shootingPoint;
		[Space(10)]public GameObject NPCtarget;	
		public GameObject player;
		public GameObject playerShootAtPoint;
		[Space(10)]public GameObject muzzleFlash;
		public Transform muzzleFlashPosition;
		public AudioClip FireSound;
		public AudioClip DeathSound;
		
        //Variables
		[Space(10)]public float playerDetectionDistance;
		public float fireRate;
		public float walkSpeed;
		public float runSpeed;
		public float firingDistance;
		public float idleTime;
		public float fireRange;
		public float HitDamageToPlayer;
		
		private bool lookAtplayer;

		bool oneTimeOnly = true;
		/// <summary>
		/// Counter for the sweep of shootingPoint: 31 frames of +3 degrees (from -15 up to 15),
		/// then one frame turning back 93 degrees, 32 frames per cycle.
		/// </summary>
		int sweepStep = -15;
		/// <summary>
		/// Absolute time of the next allowed shot, compared against fireClock; each hit sets it
		/// fireRate past fireClock, so shots never come faster than fireRate.
		/// </summary>
		float firetime = 1;

        /// <summary>
        /// An NPCTarget trigger marks the level failed; an NPCTarget1 trigger makes the player the
        /// new NPCtarget and drops back to idle.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.tag == "NPCTarget")
            {
                Debug.Log("Trigger Enter for NPC Target");
                Constants.levelFailed = true;
            }
            else if (other.gameObject.tag == "NPCTarget1")
            {
				NPCtarget = player;
				
				agent.SetDestination(NPCtarget.transform.position);
				state = 0;
            }
        }
		
		/// <summary>
		/// A hit from an object whose root is tagged Car, with a Rigidbody moving faster than 5
		/// units per second, deals 500 damage through NPCDamage.
		/// </summary>
		void OnCollisionEnter( Collision other )
		{
			if( other.collider.gameObject.transform.root.tag == "Car")
			{
				if(other.gameObject.GetComponent<Rigidbody>().velocity.magnitude > 5)
				{
					this.GetComponent<NPCDamage>().ApplyDamage(500);
				}
			}
		}
		
		void Start()
		{
			// Resets the shared playerFiring flag, which states 0 to 2 read to react to gunfire.
			Constants.playerFiring = false;
			agent = GetComponent<NavMeshAgent>();
			animator=GetComponent<Animation>();	
			SoundManager=GetComponent<AudioSource>();
			state = 0;
		}
		
		void Update()
		{
			if(Constants.GameOver || Constants.Paused)
			{
				return;
			}
			
			// While a head shot is flagged, the agent is halted each frame and no state logic
			// runs.
			if(Constants.headShotFired)
			{
				agent.Stop();
				return;
			}
			
		   distance = Vector3.Distance(player.transform.position,transform.position);
			if(lookAtplayer)
			{
				// Past 10 units the whole body aims at the player; closer in it aims at the point
				// below the player at y 0.
				if(distance>10)
				{
					transform.LookAt(player.transform);	
					shootingPoint.transform.LookAt(playerShootAtPoint.transform);
				}
				else
				{
					transform.LookAt(new Vector3(player.transform.position.x, 0, player.transform.position.z));	
					shootingPoint.transform.LookAt(playerShootAtPoint.transform);
				}															
			}

            // With the +3 degree steps, the sphere casts below scan a 93 degree arc instead of one
            // fixed line.
            if (sweepStep < 16)
            {
                shootingPoint.transform.Rotate(new Vector3(0, 3, 0));
                sweepStep++;
            }
            else
            {
				sweepStep = -15;
                shootingPoint.transform.Rotate(new Vector3(0, -93, 0));
                
            }
            // Death from any source forces the terminal state before the switch runs.
            if (isDead)
            {
                state = 4;
            }
           
           // idleClock drives the idle wait and fireClock the fire cadence; neither is reset here.
           idleClock += Time.deltaTime;               
           fireClock += Time.deltaTime;
		   distance = Vector3.Distance(player.transform.position,transform.position);
			
		   switch(state)
			{
				case 0:
					Debug.Log("State 0");
						
						if(isDead)
						{
							state=4;
							return;
						}
						
						agent.Stop();
					
						if(!animator.IsPlaying(idleAnim.name)) 	
						{
							animator.Play(idleAnim.name);
						}
					
							RaycastHit hit;
							// Sphere cast of radius 0.25 and length 100 along shootingPoint's
							// forward; seeing the Player tag starts shooting at once.
							if(Physics.SphereCast(shootingPoint.transform.position, 0.25f, shootingPoint.transform.forward, out hit,100))
							{
								if(hit.collider.tag == "Player")
								{			
									lookAtplayer = true;
									state = 3;
											
									return;		
								}								
							}
								
							// Player gunfire within detection range: survival mode flees only when
							// an NPCtarget exists, otherwise the target fights.
							if(Constants.playerFiring && distance <= playerDetectionDistance)
							{
								if(servivalMode)
								{					
									Debug.Log("Run For Life :" + Constants.playerFiring.ToString());
									// Without an NPCtarget to run to, the target stays idle.
									state = NPCtarget ? 2 : 0;								
								}
								else
								{	
									state = 3;
										
								}					
							}

                            // idleClock keeps counting from Start, so once it passes idleTime any
                            // later return to state 0 moves on to walking in the same frame when
                            // NPCtarget is set.
                            if (NPCtarget && idleClock > idleTime)
                            {
							Debug.Log("Go to State 1");
                            state = 1;
							}
                    
					break;
					
				case 1:
					Debug.Log("State 1");					
						
						if(isDead)
						{
							state=4;
							return;
						}
						
						if(!animator.IsPlaying(walkAnim.name))
                        {
                            animator.Play(walkAnim.name);
                        }
                   
                        // The destination is sent again every frame, so a moving NPCtarget is
                        // followed.
                        agent.SetDestination(NPCtarget.transform.position);
                        agent.speed = walkSpeed;
                        agent.Resume();
							RaycastHit hit1;
							if(Physics.SphereCast(shootingPoint.transform.position, 0.25f, shootingPoint.transform.forward, out hit1,100))
							{
								if(hit1.collider.tag == "Player")
								{			
									lookAtplayer = true;
										
									state = 3;
											
									return;		
								}								
							}
								
							if(Constants.playerFiring && distance <= playerDetectionDistance)
							{
								if(servivalMode)
								{		
									state = 2;								
								}
								else
								{	
										
									state = 3;
								}
							}
   									
					break;
				case 2:
					Debug.Log("State 2");
						
						if(isDead)
						{
							state=4;
							return;
						}
						
                        agent.SetDestination(NPCtarget.transform.position);
                        // Same route as state 1, but at runSpeed with the run animation.
                        agent.speed = runSpeed;
                        agent.Resume();
						Debug.Log("Destination :" + NPCtarget.tag);
							
						if(!animator.IsPlaying(runAnim.name))
                        {
                            animator.Play(runAnim.name);
                        }
							
							RaycastHit hit2;
							if(Physics.SphereCast(shootingPoint.transform.position, 0.25f, shootingPoint.transform.forward, out hit2,100))
							{
								if(hit2.collider.tag == "Player")
								{			
									lookAtplayer = true;
										
									state = 3;
											
									return;		
								}								
							}
								
							if(Constants.playerFiring && distance <= playerDetectionDistance)
							{
								if(servivalMode)
								{
										
									state = 2;								
								}
								else
								{	
									state = 3;
								}
							}
						
							
					break;	
				case 3:
					Debug.Log("State 3");
						if(isDead)
						{						
							state=4;
							return;
						}
						
						// The agent stays in place while shooting.
						agent.speed = 0;
						agent.Stop();
					
						if(distance <= playerDetectionDistance)
						{
							if(distance>10)
							{
								transform.LookAt(player.transform);	
					
							}
							else
							{
								transform.LookAt(new Vector3(player.transform.position.x, 0, player.transform.position.z));									
							}												
							
							shootingPoint.transform.LookAt(playerShootAtPoint.transform);
						
						
						// firetime starts at 1, so the first shot can come about one second after
						// Start; with fireClock 4.2 and fireRate 0.5 a hit pushes the next shot
						// past 4.7.
						if(fireClock > firetime)
						{						
							RaycastHit hit3;
							if(Physics.SphereCast(shootingPoint.transform.position, 0.25f, shootingPoint.transform.forward, out hit3,100))
							{							
								if(hit3.collider.gameObject.tag == "Player")
								{		
									Debug.Log(hit3.collider.gameObject.layer.ToString());
									lookAtplayer = true;
									
									// The cooldown restarts on any Player hit, even when the layer
									// check below lets no shot out.
									firetime = fireClock + fireRate;
									// Flash, sound and damage happen only when the hit collider is
									// on layer 11 and the fire animation is not already playing.
									if(hit3.collider.gameObject.layer == 11)
									{
										if(!animator.IsPlaying(fireAnim.name))
										{
											
											
											GameObject flash=Instantiate(muzzleFlash,muzzleFlashPosition.position,muzzleFlashPosition.rotation) as GameObject;
											SoundManager.PlayOneShot(FireSound);
											player.GetComponent<FPSPlayer>().ApplyDamage(HitDamageToPlayer);
											
											animator.Play(fireAnim.name);
											// The spawned muzzle flash is removed after half a
											// second.
											Destroy(flash,0.5f);
												
										
										}
									}
								}								
							}
							
						}	
						}
						else
						{
							// Player out of detection range: go back to walking toward NPCtarget, or
							// to idle without one.
							lookAtplayer = false;
							state = NPCtarget ? 1 : 0;
						}											
					
					break;
				// Terminal state: disabling the component stops further Update calls.
				case 4:
					agent.Stop();
					isDead=true;
					Debug.Log("Death State");
					lookAtplayer = false;
					this.enabled = false;
					return;					
			}
		}	
	}
