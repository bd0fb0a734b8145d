/*
 * Plays level 1 of the example scene and checks the game's jobs: the fade and wave timing,
 * clearing waves and saving the level, enemy hits on both kinds of player, death on the desktop
 * and on Android, the revive and ammo rewards, and the failed screen. Each test starts from the
 * fresh scene the base class builds and drives time with Engine.Step, so the asserted times and
 * counts follow from the 30-frame stepping and from the Scene's wave and damage numbers.
 */
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>
/// One test a job of the game.
/// </summary>
public class JobTests : GameTest {

	[Fact]
	public void PlayingALevelClearsItsWavesAndSavesIt()
	{
		GameConstants.selectedLevel = 1;
		// A tenth of a second in, the fade overlay is expected up; two seconds later it is
		// expected down with the objective dialogue shown.
		Engine.Step(0.1f);
		Assert.True(objectives.fader.fadeOverlay.activeSelf);
		Engine.Step(2f);
		Assert.False(objectives.fader.fadeOverlay.activeSelf);
		Assert.True(controls.objectiveDialogue.activeSelf);
		// This brings the total to 10.2 s, the time PlayToFirstWave uses to reach the first wave.
		Engine.Step(8.1f);
		ClearWave();
		Engine.Step(5.1f);
		ClearWave();
		Engine.Step(3.4f);
		// Level 1's last objective case, lastObjectives[1] = 7, and a CompletedLevels count of 1
		// are both expected before the end screen.
		Assert.Equal(7, ObjectivesManager.objectiveCounter);
		Assert.Equal(1, PlayerPrefs.GetInt("CompletedLevels"));
		// The complete screen must still be hidden 3.8 s on and shown by 4.0 s, with the manager's
		// object then switched off.
		Engine.Step(3.8f);
		Assert.False(levelManager.levelCompleteScreen.activeSelf);
		Engine.Step(0.2f);
		Assert.True(levelManager.levelCompleteScreen.activeSelf);
		Assert.False(objectives.gameObject.activeSelf);
	}

	[Fact]
	public void AWaveKeepsItsEnemiesUpUntilItsLastKill()
	{
		PlayToFirstWave(1);
		Vector3[] spawnPoints = Wave(1, 1).SpawnPoint._enemy_spawnPoint.Select(s => s.transform.position).ToArray();
		// A wave starts with levelMinEnemies = 2 up and is expected to replace kills until four
		// have spawned: two kills still leave two live, the third leaves one, and the fourth
		// completes the wave.
		Assert.Equal(2, LiveEnemies().Length);
		Assert.All(LiveEnemies(), e => Assert.Contains(e.transform.position, spawnPoints));
		Kill(LiveEnemies()[0]);
		Kill(LiveEnemies()[0]);
		Assert.Equal(2, LiveEnemies().Length);
		Kill(LiveEnemies()[0]);
		Assert.Single(LiveEnemies());
		Assert.Equal(3, ObjectivesManager.objectiveCounter);
		Kill(LiveEnemies()[0]);
		Assert.Equal(4, ObjectivesManager.objectiveCounter);
		Assert.Equal("Wave Completed!", controls.waveText.text);
		Assert.Equal(4, GameConstants.currentZombieCount);
	}

	[Fact]
	public void AnEnemysHitHurtsEitherKindOfPlayer()
	{
		PlayToFirstWave(1);
		Hit(LiveEnemies()[0], objectives.player);
		Assert.Equal(75f, player.hitPoints);
		vThirdPersonController thirdPerson = objectives.player.AddComponent<vThirdPersonController>();
		thirdPerson.currentHealth = 100f;
		Hit(LiveEnemies()[1], objectives.player);
		Hit(LiveEnemies()[1], objectives.player);
		Assert.Equal(75f, thirdPerson.currentHealth);
	}

	[Fact]
	public void ThePlayersDeathFailsTheLevelOnTheDesktop()
	{
		PlayToFirstWave(1);
		KillPlayer();
		Assert.Equal(0f, player.hitPoints);
		Assert.True(player.dead);
		Assert.True(levelManager.levelFailedScreen.activeSelf);
		// After the death on the desktop, the time scale is expected back at 1 with the failed
		// screen up.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(objectives.gameObject.activeSelf);
	}

	[Fact]
	public void TheRewardsReviveThePlayerAndRefillTheAmmo()
	{
		PlayToFirstWave(1);
		KillPlayer();
		controls.HidePlayerControls();
		objectives.ShowRewardedVideoToGetReward(0);
		Vector3 spawn = objectives.transform.GetChild(1).GetChild(0).position;
		Assert.Equal(new Vector3(spawn.x, spawn.y + 1f, spawn.z), objectives.player.transform.position);
		Assert.Equal(100f, player.hitPoints);
		Assert.True(controls.playerControls.activeSelf);
		objectives.ShowRewardedVideoToGetReward(1);
		Assert.Equal(new[] { 10, 60, 90 }, objectives.playerWeapon.weaponOrder.Select(w => w.GetComponent<WeaponBehavior>().ammo));
	}

	[Fact]
	public void CheckForLevelFailedShowsTheFailedScreen()
	{
		PlayToFirstWave(1);
		ObjectivesManager.levelFailed = true;
		objectives.CheckForLevelFailed();
		Assert.False(controls.playerControls.activeSelf);
		Assert.True(levelManager.levelFailedScreen.activeSelf);
	}

	[Fact]
	public void OnAndroidWithoutAdsTheDeathFailsAndNoVideoIsOffered()
	{
		Application.platform = RuntimePlatform.Android;
		PlayToFirstWave(1);
		KillPlayer();
		Assert.True(levelManager.levelFailedScreen.activeSelf);
		objectives.ShowRewardedVideoToGetReward(0);
		Assert.True(objectives.noVideoAvailable.activeSelf);
		Assert.Equal(0f, player.hitPoints);
	}
}
