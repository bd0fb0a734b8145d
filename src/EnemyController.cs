using UnityEngine;

/// <summary>
/// An enemy's health. The killing hit reports the death once to the EnemyManager that spawned the
/// enemy as its child.
/// </summary>
public class EnemyController : MonoBehaviour {

	public float health = 100f;
	public bool isDead;
	public Transform actionPointTransform;

	/// <summary>
	/// The message that the player's weapons send to what they hit.
	/// </summary>
	public void ApplyDamage(float damage)
	{
		if (isDead)
			return;
		health -= damage;
		if (health <= 0f)
		{
			isDead = true;
			// Not EnemyManager.instance: it stays on the first wave's manager.
			GetComponentInParent<EnemyManager>().EnemyKilled();
		}
	}
}
