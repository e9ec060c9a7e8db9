// Stand-in for the first-person shooter kit: the player's hit points and the weapon settings that
// the game's scripts set. The kit's own movement and firing are not rebuilt.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
	public bool haveWeapon;
	public float range;
	public float damage;
	public int bulletsPerClip;
	public int bulletsToReload;
	public float zoomFOV;
	public float reloadTime;
	public float reloadAnimSpeed = 1;
}

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100;

	/// <summary>
	/// Lowers the hit points; the level fails once, when they first fall below 1.
	/// </summary>
	public void ApplyDamage(float damage)
	{
		if (hitPoints < 1)
		{
			return;
		}
		hitPoints -= damage;
		if (hitPoints < 1)
		{
			Constants.levelFailed = true;
		}
	}
}
