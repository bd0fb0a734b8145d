/*
 * Builds in code the scene the game expects: a canvas whose panels all start hidden, a sound
 * manager, an ads manager, a tagged player with three weapons, an inactive zombie prefab, and an
 * ObjectivesManager holding one inactive root per level with its waves. Build returns the
 * ObjectivesManager, which holds the references to the rest. LiveEnemies, Kill and Hit stand in
 * for play: they find spawned enemies and send them the messages a weapon hit and an enemy's hit
 * trigger would produce.
 */
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a Unity scene file would hold, built in code: the objectives manager with the level roots
/// and their waves, the player, the canvas with its panels, the sound and the ads.
/// </summary>
public static class Scene {

	// Per level, 0 being the main menu: its waves, and its last objective case.
	static readonly int[] waveCounts = { 0, 2, 3, 3, 4, 4 };
	/// <summary>
	/// Read together with waveCounts by level index: level 2 has 3 waves, so 3 × 4 = 12 zombies go
	/// into its LevelObject, and its last objective case is 9.
	/// </summary>
	static readonly int[] lastObjectives = { 0, 7, 9, 9, 11, 11 };
	public const int EnemiesPerWave = 4;

	public static ObjectivesManager Build()
	{
		GameObject canvas = new GameObject("Canvas");
		ControlsManager controls = canvas.AddComponent<ControlsManager>();
		controls.objectiveDialogue = Panel(canvas, "ObjectiveDialogue");
		controls.levelObjectiveText = controls.objectiveDialogue.AddComponent<Text>();
		controls.levelObjectiveTexts = new[] { "Survive the waves of zombies" };
		controls.playerControls = Panel(canvas, "PlayerControls");
		controls.waveDialogue = Panel(canvas, "WaveDialogue");
		controls.waveText = controls.waveDialogue.AddComponent<Text>();
		controls.currentObjective = Panel(canvas, "CurrentObjective");
		controls.objectiveText = controls.currentObjective.AddComponent<Text>();
		controls.objectiveTexts = new[] { "Kill the zombies", "All waves cleared" };
		controls.pause = Panel(canvas, "Pause");
		controls.rewardedVideoButton = Panel(canvas, "RewardedVideoButton");
		LevelManager levelManager = canvas.AddComponent<LevelManager>();
		levelManager.levelCompleteScreen = Panel(canvas, "LevelComplete");
		levelManager.levelFailedScreen = Panel(canvas, "LevelFailed");
		levelManager.gameOverScreen = Panel(canvas, "GameOver");
		Fading fader = canvas.AddComponent<Fading>();
		fader.fadeOverlay = Panel(canvas, "Fade");

		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		sound.gamePlaySound = Child(sound.gameObject, "GamePlayMusic").AddComponent<AudioSource>();
		sound.buttonSound = Child(sound.gameObject, "ButtonClick").AddComponent<AudioSource>();
		new GameObject("AdsManager").AddComponent<AdsManager>();

		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Collider>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<FPSPlayer>();
		PlayerWeapons weapons = player.AddComponent<PlayerWeapons>();
		weapons.weaponOrder = new GameObject[3];
		for (int i = 0; i < weapons.weaponOrder.Length; i++)
		{
			weapons.weaponOrder[i] = Child(player, "Weapon " + i);
			weapons.weaponOrder[i].AddComponent<WeaponBehavior>().ammo = 10;
		}

		// The zombie sits under an inactive Prefabs root, so its components get no Awake or Start
		// and FindObjectsOfType skips it; it never counts as a live enemy, only spawned copies do.
		GameObject zombie = Child(Child(null, "Prefabs", false), "Zombie");
		EnemyController enemy = zombie.AddComponent<EnemyController>();
		// HitTrigger must stay the zombie's first child, because Hit reaches it with GetChild(0).
		GameObject hitTrigger = Child(zombie, "HitTrigger");
		hitTrigger.AddComponent<Collider>();
		HitTriggerScript hit = hitTrigger.AddComponent<HitTriggerScript>();
		hit.enemyController = enemy;
		// 25 damage against the player's 100 hit points means four hits kill, which KillPlayer in
		// the tests relies on.
		hit.damage = new vDamage { damageValue = 25 };

		// AddComponent on this active object runs any Awake and OnEnable at once, before the
		// fields below are filled; Start only runs on the first Engine frame, after Build has
		// returned.
		ObjectivesManager objectives = new GameObject("ObjectivesManager").AddComponent<ObjectivesManager>();
		objectives.player = player;
		objectives.playerWeapon = weapons;
		// Lined up with weaponOrder by index; the reward test expects ammo 10, 60 and 90
		// afterwards, weapon 0 keeping its own 10.
		objectives.ammosReward = new[] { 0, 60, 90 };
		objectives.controlsManager = controls;
		objectives.levelManager = levelManager;
		objectives.soundManager = sound;
		objectives.fader = fader;
		objectives.noVideoAvailable = Panel(canvas, "NoVideoAvailable");
		objectives.levelObjects = new LevelObject[waveCounts.Length];
		for (int level = 0; level < waveCounts.Length; level++)
		{
			// Level roots are added in level order and start inactive, so child N of the manager
			// is level N; inside a root, child 0 is PlayerSpawn and wave W is child W.
			GameObject levelRoot = Child(objectives.gameObject, "Level " + level, false);
			Child(levelRoot, "PlayerSpawn").transform.position = new Vector3(10f * level, 0f, 0f);
			for (int wave = 1; wave <= waveCounts[level]; wave++)
			{
				GameObject waveObject = Child(levelRoot, "Wave " + wave, false);
				EnemyManager enemies = waveObject.AddComponent<EnemyManager>();
				enemies.SpwawnAtStart = enemies.spawnEnemies = true;
				enemies.levelMinEnemies = 2;
				enemies.levelMaxEnemies = EnemiesPerWave;
				enemies.enemyPrefab = new[] { zombie };
				enemies.SpawnPoint = new EnemyManager.Level_SpawnPoints {
					_enemy_spawnPoint = new[] { Child(waveObject, "SpawnPoint 1").AddComponent<SpawnPoint>(), Child(waveObject, "SpawnPoint 2").AddComponent<SpawnPoint>() },
					_action_spawnPoint = new[] { Child(waveObject, "ActionPoint").transform }
				};
				enemies.SpawnPoint._enemy_spawnPoint[1].transform.position = new Vector3(10f * level, 0f, 20f);
			}
			objectives.levelObjects[level] = new LevelObject { levelObjectives = lastObjectives[level], levelTotalZombiesCount = waveCounts[level] * EnemiesPerWave };
		}
		return objectives;
	}

	/// <summary>The live enemies, the first spawned first.</summary>
	public static EnemyController[] LiveEnemies()
	{
		// The prefab and inactive waves are left out by FindObjectsOfType, and dead enemies by
		// their isDead flag.
		return Object.FindObjectsOfType<EnemyController>().Where(e => !e.isDead).ToArray();
	}

	/// <summary>The player's weapon hits the enemy with lethal damage.</summary>
	public static void Kill(EnemyController enemy)
	{
		// Sending the enemy's whole remaining health brings it to exactly 0, which EnemyController
		// counts as the killing hit.
		enemy.gameObject.SendMessage("ApplyDamage", enemy.health, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The enemy's hit trigger touches the player.</summary>
	public static void Hit(EnemyController enemy, GameObject player)
	{
		// The message goes to the hit trigger child with the player's Collider, as a trigger
		// contact would.
		enemy.transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
	}

	static GameObject Panel(GameObject canvas, string name)
	{
		return Child(canvas, name, false);
	}

	/// <summary>
	/// A null parent leaves the object at the scene root.
	/// </summary>
	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject child = new GameObject(name);
		if (parent)
			child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}
}
