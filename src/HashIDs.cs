/// <summary>
/// Animator parameter hashes, set by ObjectivesManager.Load_HashIds.
/// </summary>
public struct HashIDs {
	public int attack_ID, follow, speed, hitReaction, hitReaction_ID, idle, walk, speedMultiplier;
	public int InSight, IsCrawling, IsEating, Eating, attack, death;
}
