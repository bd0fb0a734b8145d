/*
 * Tests game rules in a simulated scene: each test sets static state such as the selected level,
 * the objective counter or saved progress, advances time with Engine.Step, then checks the
 * counter, saved progress, hit points, live enemies and which screens show.
 */
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>
/// The rules that the jobs rest on, where the job tests would miss a fault.
/// </summary>
public class RuleTests : GameTest {

	[Fact]
	public void FinishingAnEarlierLevelNeverLowersCompletedLevels()
	{
		PlayerPrefs.SetInt("CompletedLevels", 3);
		GameConstants.selectedLevel = 1;
		Engine.Step(0.1f);
		// ObjectiveUpdater adds one to the counter (6 to 7), while the saved value of 3 stays.
		ObjectivesManager.objectiveCounter = 6;
		objectives.ObjectiveUpdater();
		Assert.Equal(7, ObjectivesManager.objectiveCounter);
		Assert.Equal(3, PlayerPrefs.GetInt("CompletedLevels"));
	}

	[Fact]
	public void EachStepRunsOnceAndTheLevelEndsOnlyAtItsObjectiveCount()
	{
		// With level 1 needing 8 objectives, reaching 7 at the end must not mark it complete, so
		// CompletedLevels stays 0.
		objectives.levelObjects[1].levelObjectives = 8;
		GameConstants.selectedLevel = 1;
		Engine.Step(2.1f);
		objectives.CheckForUpdatedObjective();
		Engine.Step(6.4f);
		// The extra CheckForUpdatedObjective call and later time still leave the counter at 2.
		Assert.Equal(2, ObjectivesManager.objectiveCounter);
		ObjectivesManager.objectiveCounter = 6;
		objectives.ObjectiveUpdater();
		Engine.Step(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("CompletedLevels"));
	}

	[Fact]
	public void AHitTriggerRestsHalfASecondAndADeadEnemyDealsNoDamage()
	{
		PlayToFirstWave(1);
		EnemyController enemy = LiveEnemies()[0];
		Hit(enemy, objectives.player);
		Engine.Step(0.2f);
		Hit(enemy, objectives.player);
		// Each hit takes 25 points, so 75 means the second hit, 0.2 s after the first, did
		// nothing.
		Assert.Equal(75f, player.hitPoints);
		Engine.Step(0.4f);
		Hit(enemy, objectives.player);
		Assert.Equal(50f, player.hitPoints);
		// Disabled and enabled again within the cooldown, the hit trigger still hurts after it.
		GameObject hitTrigger = enemy.transform.GetChild(0).gameObject;
		hitTrigger.SetActive(false);
		hitTrigger.SetActive(true);
		Engine.Step(0.6f);
		Hit(enemy, objectives.player);
		Assert.Equal(25f, player.hitPoints);
		Engine.Step(0.6f);
		Kill(enemy);
		Hit(enemy, objectives.player);
		Assert.Equal(25f, player.hitPoints);
	}

	[Theory]
	[InlineData(true, true)]
	[InlineData(false, false)]
	public void AWaveThatKeepsSpawningOrDoesNotUpdateTheObjectiveLeavesItAsIs(bool keepSpawning, bool updateObjective)
	{
		// Both rows leave the counter at 3 once the wave dies, and only keepSpawning leaves 2
		// enemies alive.
		Wave(1, 1).keepSpawning = keepSpawning;
		Wave(1, 1).updateObjective = updateObjective;
		PlayToFirstWave(1);
		for (int i = 0; i < Scene.EnemiesPerWave; i++)
			Kill(LiveEnemies()[0]);
		Assert.Equal(3, ObjectivesManager.objectiveCounter);
		Assert.Equal(keepSpawning ? 2 : 0, LiveEnemies().Length);
	}

	class AvailableAd : AdNetwork {
		/// <summary>
		/// The stub reports every ad as available and shown.
		/// </summary>
		public override void initialize(string gameObjectName, string uniqueDeviceID) { }
		public override bool showAd(int sceneID) { return true; }
		public override bool IsAdAvailable(int sceneID) { return true; }
		public override void requestAd() { }
	}

	[Fact]
	public void OnAndroidWithARewardedAdTheFirstDeathOffersARevive()
	{
		Application.platform = RuntimePlatform.Android;
		AdsManager.Instance.rewardedVideoNetwork = new AvailableAd();
		PlayToFirstWave(1);
		KillPlayer();
		Assert.True(controls.rewardedVideoButton.activeSelf);
		Assert.False(controls.playerControls.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Engine.Step(Engine.FrameTime);
		// The pause comes one frame after the death, not at once.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(levelManager.gameOverScreen.activeSelf);
		Assert.False(levelManager.levelFailedScreen.activeSelf);
		// Taking the reward uses up the revive, so the next death shows the failed screen.
		objectives.GetReward();
		KillPlayer();
		Assert.True(levelManager.levelFailedScreen.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}
}
