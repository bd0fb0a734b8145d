// A replacement for the first-person player script of the shooter asset: hit points, damage,
// healing and death, the members the game calls.
using System;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;
	public float maximumHitPoints = 100f;
	public bool dead;

	/// <summary>The player's death is reported to the game; a player already at 0 takes no damage.</summary>
	public void ApplyDamage(float damage, Transform attacker, bool isMelee)
	{
		if (hitPoints <= 0f)
			return;
		hitPoints = Math.Max(hitPoints - damage, 0f);
		if (hitPoints <= 0f)
			ObjectivesManager.instance.GameOver();
	}

	public void HealPlayer(float amount, bool upgrade)
	{
		hitPoints = Math.Min(hitPoints + amount, maximumHitPoints);
	}

	void Die()
	{
		dead = true;
	}
}
