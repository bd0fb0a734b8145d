/*
 * Spawns enemies from prefabs at random spawn points, counts spawns and kills, and decides when a
 * fight ends. Each spawn raises incrementor and the static activeEnemiesCount. EnemyKilled lowers
 * the active count and tops the scene back up toward levelMinEnemies while fewer than
 * levelMaxEnemies have spawned. Once kills reach levelMaxEnemies it reports to ObjectivesManager.
 * OnEnable zeroes every counter, so re-enabling starts a fresh wave.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EnemyManager : MonoBehaviour {
	private static EnemyManager _instance = null;

	[Header("Spawn OnEnable")]
	public bool SpwawnAtStart;
	public bool ChasePlayer, keepSpawning;
	[Header("Total Enemies Killed")]
	public int deathCounter;
	[Header("Total Enemies Spawned")]
	public int incrementor;
	[Tooltip("Max Enemies to be present at the Scene")]
	public int levelMaxEnemies;
	[Tooltip("Min Enemies to be present at the Scene")]
	public int levelMinEnemies;
	[Space]
	[Tooltip("Enemie Prefabs to Instnatiate in Scene")]
	public GameObject[] enemyPrefab;
	[Header("For Adding Specific Type Enemy")]
	public bool instantiateEnemy;
	public int enemyTypeIndex;
	public bool updateObjective = true;
	public Text countText;
	public ControlsManager controlsManager;

	public GameObject gameCanvas;
	
	public GameObject enemies;
	public bool fightStarted;
	/// <summary>
	/// Static, so every EnemyManager shares it; OnEnable zeroes it.
	/// </summary>
	public static int activeEnemiesCount;
	
	public bool allDead, spawnEnemies;

	public GameObject killRewardPrefab;

	public bool deathsCreated = false;
	int deathNo = 0;

	/// <summary>
	/// Lazily finds the scene's EnemyManager; Unity's overloaded bool test also finds it again
	/// after the cached one is destroyed.
	/// </summary>
	public static EnemyManager instance
	{
		get
		{
			if(!_instance)
			{
				_instance = FindObjectOfType<EnemyManager>();
			}
			return _instance;
		}
	}

	void Start()
	{
		deathCounter = 0;
		if (SpwawnAtStart)
		{
			for(int i = 0; i < levelMinEnemies;i++)
			AddEnemyAtRandomPosition();
		}

	}

	void SpawnAntidote()
	{
        int Spawn_Num = UnityEngine.Random.Range(0, SpawnPoint._enemy_spawnPoint.Length);
        Instantiate(killRewardPrefab, SpawnPoint._enemy_spawnPoint[Spawn_Num].transform.position, SpawnPoint._enemy_spawnPoint[Spawn_Num].transform.rotation);
	}

    [Serializable]
    public class Level_SpawnPoints
    {
        public SpawnPoint[] _enemy_spawnPoint;
        public Transform[] _action_spawnPoint;
    }
    public Level_SpawnPoints SpawnPoint;

	

	void OnEnable ()
	{
		deathCounter = 0;
		incrementor = 0;
		activeEnemiesCount = 0;
		fightStarted = false;
		allDead = false;
	}

	public void EnemyKilled()
	{
		deathCounter++;
		activeEnemiesCount--;
		GameConstants.currentZombieCount++;

		// Raising the cap with each kill keeps deathCounter from catching up, so the fight never
		// ends while keepSpawning is set.
		if(keepSpawning)levelMaxEnemies++;
		
		// Only the first kill that reaches the cap ends the fight. Otherwise a replacement spawns
		// when active enemies are below the minimum and total spawned is under the cap, e.g. min
		// 3, max 10, active 2, spawned 5 spawns one.
		if(!allDead && deathCounter >= levelMaxEnemies) // All enemy dead , than refresh UI
		{
			allDead = true;
			fightStarted = false;

            if (updateObjective)
            {
                ObjectivesManager.instance.ObjectiveUpdater();
            }
            else return;
            
		}
		else if (activeEnemiesCount < levelMinEnemies && incrementor < levelMaxEnemies && spawnEnemies) 
			AddEnemyAtRandomPosition();
	}

	void AddEnemy()
	{
        if (!instantiateEnemy)
        {
            // Takes the first child of the incrementor-th child as a pre-placed enemy, activating
            // it and detaching it from the container.
            enemies.transform.GetChild(incrementor).GetChild(0).gameObject.SetActive(true);
            enemies.transform.GetChild(incrementor).GetChild(0).parent = null;
        }
        else
        { 
		enemyTypeIndex = GetEnemyIndex();
        Instantiate(enemyPrefab[enemyTypeIndex], enemies.transform.GetChild(incrementor).GetChild(0).transform.position, enemies.transform.GetChild(incrementor).GetChild(0).transform.rotation);
       }
		incrementor++;
		activeEnemiesCount++;
	}
	void AddEnemyAtRandomPosition()
	{
        int index = GetEnemyIndex();
        // Clamps the chosen type to the last prefab.
        index = index < enemyPrefab.Length ? index : enemyPrefab.Length - 1;

        Transform suitableTransform = GetSuitableTransform();
        
        GameObject enemy = Instantiate(enemyPrefab[index], suitableTransform.position, suitableTransform.rotation, transform);
        if (enemy.GetComponent<EnemyController>())
        {
            enemy.GetComponent<EnemyController>().actionPointTransform = GetEnemyActionLocation();
        }
		
		// DontRequireReceiver lets enemies without a PlayerSighted handler spawn without error.
		if(ChasePlayer)
		enemy.SendMessage("PlayerSighted", SendMessageOptions.DontRequireReceiver);
		
		incrementor++;
		activeEnemiesCount++;
	}
	/// <summary>
	/// Rolls 0–9: 0–3 gives type 0, 4–6 type 1, 7–8 type 2, and 9 type 3 (40/30/20/10 percent). A
	/// type with no prefab falls back to 0, e.g. a roll of 5 with one prefab returns 0.
	/// </summary>
	int GetEnemyIndex()
	{
		int typeNeeded = 0;
		typeNeeded = UnityEngine.Random.Range(0, 10);
		
		if(typeNeeded <= 3)
		{
			if(0 < enemyPrefab.Length)
			return 0;
			else
			return 0;
		}
		else if(typeNeeded > 3 && typeNeeded <= 6)
		{
			if(1 < enemyPrefab.Length)
			return 1;
			else
			return 0;
		}
		else if(typeNeeded > 6 && typeNeeded <= 8)
		{
			if(2 < enemyPrefab.Length)
			return 2;
			else
			return 0;
		}
		else if(3 < enemyPrefab.Length)
		return 3;
		
		else
		return 0;
	}
	Transform GetSuitableTransform()
	{
		int index = 0;
        index = UnityEngine.Random.Range(0, SpawnPoint._enemy_spawnPoint.Length);
        return SpawnPoint._enemy_spawnPoint[index].transform;
	}

    public Transform GetEnemyActionLocation()
    {
        if (SpawnPoint._action_spawnPoint.Length > 0)
        {
            return SpawnPoint._action_spawnPoint[UnityEngine.Random.Range(0, SpawnPoint._action_spawnPoint.Length)];
        }
        else
        {
            // With no action points, the spawned enemy gets a null action point.
            return null;
        }
    }
}
