/*
 * Holds one level's last objective case and its zombie total.
 */
using System;

[Serializable]
public class LevelObject {
	[UnityEngine.Tooltip("Equal to the level's last objective case")]
	public int levelObjectives;
	public int levelTotalZombiesCount;
}
