/*
 * Tracks the car's hit points, flags level failure once they drop below 1, and shows them on a
 * slider only in car mode.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarHealth : MonoBehaviour {

	[HideInInspector]
	public float hitPoints = 100f;

	public Slider healthSlider;

	void Start() {
	}
	
	public void applyDamage(float damage) {
		if (hitPoints < 1) {
			return;
		}
		hitPoints -= damage;
		if (hitPoints < 1) {
			Constants.levelFailed = true;
		}
	}

	void Update () {
		if (Constants.CarMode) {
			healthSlider.value = hitPoints;
		}
	}
}
