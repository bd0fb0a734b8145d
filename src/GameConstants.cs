/// <summary>
/// Values shared by the scripts and kept across scene loads.
/// </summary>
public static class GameConstants {
	public static bool shouted, rewardedVideo, MainMenuAdd, getRewardChecked;
	public static int selectedLevel, totalZombieCount, currentZombieCount, levelObjectiveTextNo, objectiveTextNo;
	public static string waveText;
}
