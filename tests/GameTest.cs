using UnityEngine;
using Xunit;
using static Scene;

// The engine is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays in a new scene of the example's, on the desktop unless it says otherwise.
/// </summary>
public abstract class GameTest {

	protected readonly ObjectivesManager objectives;
	protected readonly ControlsManager controls;
	protected readonly LevelManager levelManager;
	protected readonly FPSPlayer player;

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		GameConstants.currentZombieCount = 0;
		objectives = Scene.Build();
		controls = objectives.controlsManager;
		levelManager = objectives.levelManager;
		player = objectives.player.GetComponent<FPSPlayer>();
	}

	/// <summary>Starts the level and plays until its first wave's enemies are up.</summary>
	protected static void PlayToFirstWave(int level)
	{
		GameConstants.selectedLevel = level;
		Engine.Step(10.2f);
	}

	protected EnemyManager Wave(int level, int wave)
	{
		return objectives.transform.GetChild(level).GetChild(wave).GetComponent<EnemyManager>();
	}

	protected static void ClearWave()
	{
		while (LiveEnemies().Length > 0)
			Kill(LiveEnemies()[0]);
	}

	/// <summary>Four hits of 25, half a second apart.</summary>
	protected void KillPlayer()
	{
		for (int i = 0; i < 4; i++)
		{
			Engine.Step(0.5f);
			Hit(LiveEnemies()[0], objectives.player);
		}
	}
}
