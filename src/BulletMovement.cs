/*
 * Moves this object toward a target. It starts after 0.25 s, restores normal time scale on the
 * first moving frame, then speeds up over time.
 */
using UnityEngine;
public class BulletMovement : MonoBehaviour {
	public GameObject target; 
	Vector3 endPoint;
	float distance;
	float changeRate = 0.5f;
	float speed = 5.0f;
	/// <summary>
	/// Static, so it is shared by every bullet, and each bullet's Start clears it.
	/// </summary>
	static bool move = false;
	bool oneTimeFlag;
	float MoveStartTime;
	float startTime;
	public void setTarget(GameObject t) {
		target = t;
	}
	void Start() {
		move = false;
		oneTimeFlag = true;
	}
	void Update () {
		MoveStartTime += Time.deltaTime;
		
		if (MoveStartTime > 0.25f) {
			move = true;
		}
		if (move) {
			if (oneTimeFlag) {
				Time.timeScale = 1.0f;
				oneTimeFlag = false;
			}
			startTime += Time.deltaTime;
			// startTime is never reset. Example: at 0.5 s of movement speed goes from 5 to 7.5,
			// and at 1.5 s it reaches 10.
			if (startTime > changeRate) {
				changeRate += 1.0f;
				speed += 2.5f;
			}
			if (target) {
				distance = Vector3.Distance(transform.position, target.transform.position);
				if(distance > 0)
					transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * speed);
			}
		}
	}
}
