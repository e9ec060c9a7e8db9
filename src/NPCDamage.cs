using UnityEngine;

/// <summary>
/// Holds an NPC's hit points. The first time they run out the NPC dies once: its AI is marked
/// dead, its ragdoll goes loose and the kill is counted for the objectives and the reward screen.
/// </summary>
public class NPCDamage : MonoBehaviour {

	public float hitPoints = 100f;
	[HideInInspector]public bool isDead;

	public void ApplyDamage(float damage)
	{
		ApplyDamage(damage, Vector3.zero, transform.position, null, false);
	}

	public void ApplyDamageByCar(float damage)
	{
		ApplyDamage(damage);
	}

	/// <summary>
	/// headShot counts the kill in Constants.headShots as well.
	/// </summary>
	public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool headShot)
	{
		if (isDead)
		{
			return;
		}
		hitPoints -= damage;
		if (hitPoints > 0)
		{
			return;
		}
		isDead = true;

		if (GetComponent<mainTargetAI>())
		{
			GetComponent<mainTargetAI>().isDead = true;
		}
		if (GetComponent<FireAtCarAI>())
		{
			GetComponent<FireAtCarAI>().isDead = true;
		}
		if (GetComponent<RagDollKinematics>())
		{
			GetComponent<RagDollKinematics>().KinematicsFalse();
		}

		Constants.killsInLevl++;
		if (GetComponent<mainTargetIdentifier>())
		{
			Constants.mainKillsInLevl++;
		}
		if (headShot)
		{
			Constants.headShots++;
		}
	}
}
