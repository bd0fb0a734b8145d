/*
 * Damages whichever player controller touches the trigger, using the reset flag as a cooldown gate
 * and a coroutine to reopen it.
 */
using UnityEngine;
using System.Collections;
using Invector.CharacterController;

/// <summary>
/// Hurts the player on contact, at most once per 0.5 s cooldown, which disabling the object ends.
/// </summary>
public class HitTriggerScript : MonoBehaviour {

	[HideInInspector]
	public vDamage damage;
	
	bool reset;
	public EnemyController enemyController;
	void Start ()
	{
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			if(other.gameObject.GetComponent<vThirdPersonController>() && !reset)
			{
				// A dead enemy deals no damage, but the cooldown still starts.
				if(!enemyController.isDead)
					other.gameObject.GetComponent<vThirdPersonController>().TakeDamage(damage, true);
				reset = true;
				StartCoroutine(Reset_Collider());
				
			}
			else if(other.gameObject.GetComponent<FPSPlayer>() && !reset)
			{
                if (!enemyController.isDead)
                {
                    other.gameObject.GetComponent<FPSPlayer>().ApplyDamage(damage.damageValue, null, false);
                }
				reset = true;

                // Unity cannot start a coroutine on an inactive object, hence the guard.
                if (this.gameObject.activeInHierarchy)
                    StartCoroutine(Reset_Collider());
			}
		}
	}
	
	IEnumerator Reset_Collider()
	{
		yield return new WaitForSeconds(0.5f);
		reset = false;
	}

	void OnDisable()
	{
		// Stopping the wait would leave reset stuck true, so it is cleared here.
		StopAllCoroutines();
		reset = false;
	}
}
