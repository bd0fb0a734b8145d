// A replacement for the weapon scripts of the shooter asset: the player's weapons in order, and
// each weapon's ammo.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	public GameObject[] weaponOrder;
}

public class WeaponBehavior : MonoBehaviour
{
	public int ammo;
}
