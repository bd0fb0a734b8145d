// A replacement for the third-person controller asset's scripts: its damage type and the
// controller's health, the members the game calls.
using System;
using UnityEngine;

namespace Invector.CharacterController
{
	[Serializable]
	public class vDamage
	{
		public int damageValue;
	}

	public class vThirdPersonController : MonoBehaviour
	{
		public float currentHealth;

		public void TakeDamage(vDamage damage, bool hitReaction)
		{
			currentHealth -= damage.damageValue;
		}
	}
}
