using UnityEngine;

/// <summary>
/// Marks a position where EnemyManager spawns enemies.
/// </summary>
public class SpawnPoint : MonoBehaviour {
}
