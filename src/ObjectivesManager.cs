/*
 * Drives a level as a numbered sequence of steps. Start resets the static round state, activates
 * the child object for GameConstants.selectedLevel and runs step 0 of the matching LevelN method.
 * Each LevelN switches on the static objectiveCounter, and a step shows dialogues, places the
 * player or activates a wave root. Many steps schedule ObjectiveUpdater by name with Invoke; it
 * bumps the counter and re-enters the level through CheckForUpdatedObjective, while wave steps
 * schedule nothing and wait for UpdateObjectiveCounter or ObjectiveUpdater to be called from
 * outside. The game-over, revive and ad-reward methods share the player, controlsManager and
 * Time.timeScale with this sequence, and a finished level hands over to levelManager four seconds
 * after its last step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectivesManager : MonoBehaviour {

	private static ObjectivesManager _instance = null;

	/// <summary>
	/// Lazily finds the scene's ObjectivesManager on first access and caches it. FindObjectOfType
	/// returns null when none exists, and Unity's overloaded == null also treats a destroyed
	/// instance as null, so a later access searches the scene again.
	/// </summary>
	public static ObjectivesManager instance{
	    get {
	        if(_instance == null) {
				_instance = GameObject.FindObjectOfType<ObjectivesManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Animator parameter hashes, filled once in Awake; public so other scripts can read them, but
	/// hidden from the Inspector.
	/// </summary>
	[HideInInspector]
	public HashIDs _hashIds;
	/// <summary>
	/// Awake runs before Start on scene load, so the hashes are filled before the level sequence
	/// begins.
	/// </summary>
	private void Awake(){
		Load_HashIds ();
	}


	/// <summary>
	/// Converts each Animator parameter name to the int ID from Animator.StringToHash, so Animator
	/// setters can take the int instead of hashing a string on every call. Each name must match an
	/// Animator Controller parameter exactly, because a misspelled name still yields a hash, just
	/// one that matches no parameter.
	/// </summary>
	private void Load_HashIds(){
		_hashIds.attack_ID = Animator.StringToHash("AttackID");
		_hashIds.follow = Animator.StringToHash("follow");
		_hashIds.speed = Animator.StringToHash("speed");
		_hashIds.hitReaction = Animator.StringToHash("hitReaction");
		_hashIds.hitReaction_ID = Animator.StringToHash ("hitReaction_ID");
		_hashIds.idle = Animator.StringToHash("idle");
		_hashIds.walk = Animator.StringToHash("walk");
		_hashIds.speedMultiplier = Animator.StringToHash("speedMultiplier");
		_hashIds.InSight = Animator.StringToHash("InSight");
		_hashIds.IsCrawling = Animator.StringToHash("IsCrawling");
		_hashIds.IsEating = Animator.StringToHash("IsEating");
		_hashIds.Eating = Animator.StringToHash("Eating");
		_hashIds.attack = Animator.StringToHash("WeakAttack");
		_hashIds.death = Animator.StringToHash("death");
		_hashIds.idle = Animator.StringToHash("idle");



	}


                     	/// <summary>
                     	/// The player object is moved to the spawn point, made kinematic,
                     	/// activated, healed and sent "Die" by the methods below.
                     	/// </summary>
                     	public GameObject player, playerCam;
    /// <summary>
    /// Level chosen in the Inspector; it replaces GameConstants.selectedLevel only when
    /// selectLevelhere is true.
    /// </summary>
    public LevelNo levelNO;
    public bool selectLevelhere;

    /// <summary>
    /// Indexed by GameConstants.selectedLevel. Each entry supplies the objective count that ends
    /// the level and the zombie total copied into GameConstants in Start.
    /// </summary>
    public LevelObject[] levelObjects;
    /// <summary>
    /// Counter value at which completion is accepted. It must equal the case number whose step
    /// calls ObjectivesCompleted: 7 for Level1, 9 for Level2 and Level3, 11 for Level4 and Level5.
    /// With any other value the level never finishes.
    /// </summary>
    private int currentLevelObjectives;
    /// <summary>
    /// Last counter value sent to a LevelN method. CheckForUpdatedObjective dispatches only when
    /// the counter differs from it, so no step runs twice for the same value.
    /// </summary>
    private int lastObjective;
    private GameObject levelObject;
    public int currentWave;

    public ControlsManager controlsManager;
    public LevelManager levelManager;
    public SoundManager soundManager;
    public Fading fader;
    /// <summary>
    /// Static, so these values outlive the scene and are shared by every instance; Start resets
    /// them for each attempt.
    /// </summary>
    public static int objectiveCounter = 0;
    public static bool levelComplete = false;
    public static bool levelFailed = false;
    public static bool gameOver = false;
    public GameObject noVideoAvailable;
    /// <summary>
    /// Entry i becomes the ammo of playerWeapon.weaponOrder[i]. GetRewardBullets starts at i = 1,
    /// so entry 0 is never applied.
    /// </summary>
    public int[] ammosReward;
    public PlayerWeapons playerWeapon;


    int start, end;


    /// <summary>
    /// Order matters here. The static state is cleared first, then the level index is fixed, then
    /// the level root and its configuration are read with that index, and only then does step 0
    /// run.
    /// </summary>
    void Start()
    {
        GameConstants.shouted = false;
        GameConstants.rewardedVideo = false;
        levelFailed = false;
        objectiveCounter = 0;
        levelComplete = false;
        lastObjective = 0;
        // Restores normal time, which GameOverEffects may have left at 0 on an earlier attempt.
        Time.timeScale = 1;
        GameConstants.MainMenuAdd = true;
        GameConstants.getRewardChecked = false;
        if (soundManager)
        {
            soundManager.PlayGamePlaySound();
        }
        
        // When selectLevelhere is set, the Inspector's levelNO replaces whatever level the menu
        // selected.
        if (selectLevelhere)
        {
            GameConstants.selectedLevel = (int)levelNO;
        }
        // The manager's children are the level roots in level order, so selectedLevel 2 activates
        // the third child. GetChild throws if there are fewer children than the index needs.
        levelObject = transform.GetChild(GameConstants.selectedLevel).gameObject;
        levelObject.SetActive(true);
        currentLevelObjectives = levelObjects[GameConstants.selectedLevel].levelObjectives;
        GameConstants.totalZombieCount = levelObjects[GameConstants.selectedLevel].levelTotalZombiesCount;
        GameConstants.levelObjectiveTextNo = 0;
        // Runs step 0, since objectiveCounter is 0 at this point. lastObjective is also 0, so
        // CheckForUpdatedObjective will not run step 0 a second time. Indices other than Level1 to
        // Level5 get no step.
        switch (GameConstants.selectedLevel)
        {
            case (int)LevelNo.Level1:
                    Level1();
                break;
            case (int)LevelNo.Level2:
                    Level2();
                break;
            case (int)LevelNo.Level3:
                Level3();
                break;
            case (int)LevelNo.Level4:
                Level4();
                break;
            case (int)LevelNo.Level5:
                Level5();
                break;
        }
        if (AdsManager.Instance)
        {
            AdsManager.Instance.screen = CurrentScreen.GamePlay;
        }
        // Only on Android and iOS, passes the level as text, such as "Level 2" for selectedLevel
        // 2.
        if(Application.platform == RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer )
        { 
               if (AdsManager.Instance)
            {
                  AdsManager.Instance.ShowStat("Level " + GameConstants.selectedLevel);
             }
    }
        
    }

	private void OnMap(){
		
	}
	private void OffMap(){
		
	}

    /// <summary>
    /// Child 0 of the level root is the spawn point; its position and rotation are copied to the
    /// player.
    /// </summary>
    void PlacePlayer()
    {
        player.transform.position = levelObject.transform.GetChild(0).position;
        player.transform.rotation = levelObject.transform.GetChild(0).rotation;
    }

    /// <summary>
    /// Sets the player's Rigidbody to kinematic. Step 2 of every level calls this when the controls
    /// appear, and GetReward ends in the same state.
    /// </summary>
    void MakeKienamatic()
    {
        player.GetComponent<Rigidbody>().isKinematic = true;
    }

    /// <summary>
    /// Steps of Level1, one per objectiveCounter value. Traced from Start: step 0 fades in, fades
    /// out at 2 s, moves the player at 3 s and advances at 2 s. Step 1 shows the objective dialogue
    /// for 6 s, so step 2 runs at 8 s. Step 2 hides the dialogue, shows the controls, makes the
    /// player kinematic and advances at 10 s. Step 3 then announces wave 1 and activates child 1 of
    /// the level root.
    /// </summary>
    void Level1()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut",2);
                // Unlike Level2 to Level5, Level1 places the player one second after the fade-out
                // starts rather than at once.
                Invoke("PlacePlayer", 3);
                Invoke("ObjectiveUpdater",2);
                break;
            case 1:
                controlsManager.UnHideObjectiveDialogue();
                Invoke("ObjectiveUpdater", 6);
                break;
            case 2:
                controlsManager.HideObjectiveDialogue();
                controlsManager.UnHidePlayerControls();
                MakeKienamatic();
                Invoke("ObjectiveUpdater",2);
                break;
            // Schedules no advance. The counter stays at 3 until UpdateObjectiveCounter or
            // ObjectiveUpdater is called from outside, which moves on to step 4.
            case 3:
                GameConstants.waveText = "Wave 1!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue",2 );
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                break;
            // The banner hides at 2 s and step 5 runs at 5 s, leaving a 3 s gap with no banner.
            case 4:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater",5);
                Invoke("HideWaveDialogue", 2);
                break;
            // The second wave lives under child 2 of the level root and, like step 3, waits at
            // this counter value for an outside update.
            case 5:
                GameConstants.waveText = "Final Wave!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(2).gameObject.SetActive(true);
                break;
            // Advances 3.3 s after the banner appears, 1.3 s after the banner hides.
            case 6:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            // Final step. With currentLevelObjectives at 7, ObjectivesCompleted schedules the end
            // of the level. With any other value the counter stays at 7 and nothing further runs.
            case 7:
                controlsManager.HideCurrentObjective();
                GameConstants.objectiveTextNo = 1;
                controlsManager.UnHideCurrentObjective();
                ObjectivesCompleted();
                break;
        }
    }
    /// <summary>
    /// Same opening as Level1, except the player is placed immediately. Three waves on children 1,
    /// 2 and 3 of the level root each start at an odd step and wait there for an outside counter
    /// update. The final step is 9.
    /// </summary>
    void Level2()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut", 2);
                player.transform.position = levelObject.transform.GetChild(0).position;
                player.transform.rotation = levelObject.transform.GetChild(0).rotation;
                Invoke("ObjectiveUpdater", 2);
                break;
            case 1:
                controlsManager.UnHideObjectiveDialogue();
                Invoke("ObjectiveUpdater", 6);
                break;
            case 2:
                controlsManager.UnHidePlayerControls();
                controlsManager.HideObjectiveDialogue();
                MakeKienamatic();
                Invoke("ObjectiveUpdater", 2);
                break;
            case 3:
                GameConstants.waveText = "Wave 1!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case 4:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 5:
                GameConstants.waveText = "Wave 2!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(2).gameObject.SetActive(true);
                break;
            case 6:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 7:
                GameConstants.waveText = "Final Wave!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(3).gameObject.SetActive(true);
                break;
            case 8:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 9:
                controlsManager.HideCurrentObjective();
                GameConstants.objectiveTextNo = 1;
                controlsManager.UnHideCurrentObjective();
                ObjectivesCompleted();
                break;
        }
    }
    /// <summary>
    /// Matches Level2 step for step, with the same child indices and timings. Only the level root
    /// differs, because Start activated another child.
    /// </summary>
    void Level3()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut", 2);
                player.transform.position = levelObject.transform.GetChild(0).position;
                player.transform.rotation = levelObject.transform.GetChild(0).rotation;
                Invoke("ObjectiveUpdater", 2);
                break;
            case 1:
                controlsManager.UnHideObjectiveDialogue();
                Invoke("ObjectiveUpdater", 6);
                break;
            case 2:
                controlsManager.UnHidePlayerControls();
                controlsManager.HideObjectiveDialogue();
                MakeKienamatic();
                Invoke("ObjectiveUpdater", 2);
                break;
            case 3:
                GameConstants.waveText = "Wave 1!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case 4:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 5:
                GameConstants.waveText = "Wave 2!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(2).gameObject.SetActive(true);
                break;
            case 6:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 7:
                GameConstants.waveText = "Final Wave!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(3).gameObject.SetActive(true);
                break;
            case 8:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 9:
                controlsManager.HideCurrentObjective();
                GameConstants.objectiveTextNo = 1;
                controlsManager.UnHideCurrentObjective();
                ObjectivesCompleted();

                break;
        }
    }
    /// <summary>
    /// Four waves on children 1 to 4, and step 0 also activates the player object. Completion comes
    /// at step 11, so currentLevelObjectives must be 11.
    /// </summary>
    void Level4()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut", 2);
                player.transform.position = levelObject.transform.GetChild(0).position;
                player.transform.rotation = levelObject.transform.GetChild(0).rotation;
                player.SetActive(true);
                Invoke("ObjectiveUpdater", 2);
                break;
            case 1:
                controlsManager.UnHideObjectiveDialogue();
                Invoke("ObjectiveUpdater", 6);
                break;
            case 2:
                controlsManager.UnHidePlayerControls();
                controlsManager.HideObjectiveDialogue();
                MakeKienamatic();
                Invoke("ObjectiveUpdater", 2);
                break;
            case 3:
                GameConstants.waveText = "Wave 1!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case 4:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 5:
                GameConstants.waveText = "Wave 2!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(2).gameObject.SetActive(true);
                break;
            case 6:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 7:
                GameConstants.waveText = "Wave 3!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(3).gameObject.SetActive(true);
                break;
            case 8:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 9:
                GameConstants.waveText = "Final Wave!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(4).gameObject.SetActive(true);
                break;
            // After the last "Wave Completed!" banner this level waits 2.5 s before step 11;
            // Level5 waits 2 s.
            case 10:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 2.5f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 11:
                ObjectivesCompleted();
                break;
        }
    }
    /// <summary>
    /// Matches Level4 except for the delay after the last "Wave Completed!" banner.
    /// </summary>
    void Level5()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut", 2);
                player.transform.position = levelObject.transform.GetChild(0).position;
                player.transform.rotation = levelObject.transform.GetChild(0).rotation;
                player.SetActive(true);
                Invoke("ObjectiveUpdater", 2);
                break;
            case 1:
                controlsManager.UnHideObjectiveDialogue();
                Invoke("ObjectiveUpdater", 6);
                break;
            case 2:
                controlsManager.UnHidePlayerControls();
                controlsManager.HideObjectiveDialogue();
                MakeKienamatic();
                Invoke("ObjectiveUpdater", 2);
            break;
            case 3:
                GameConstants.waveText = "Wave 1!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case 4:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 5:
                GameConstants.waveText = "Wave 2!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(2).gameObject.SetActive(true);
                break;
            case 6:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 7:
                GameConstants.waveText = "Wave 3!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(3).gameObject.SetActive(true);
                break;
            case 8:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3.3f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 9:
                GameConstants.waveText = "Final Wave!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(4).gameObject.SetActive(true);
                break;
            case 10:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 2f);
                Invoke("HideWaveDialogue", 2);
                break;
            case 11:
                ObjectivesCompleted();
                break;
        }
    }

    void Level11()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut", 2);
                player.transform.position = levelObject.transform.GetChild(0).position;
                player.transform.rotation = levelObject.transform.GetChild(0).rotation;
                Invoke("ObjectiveUpdater", 2);
                break;
            case 1:
                GameConstants.levelObjectiveTextNo = GameConstants.selectedLevel - 1;
                controlsManager.UnHideObjectiveDialogue();
                break;
            case 2:
                MakeTimeScaleNormal();
                controlsManager.HideObjectiveDialogue();
                GameConstants.objectiveTextNo = 0;
                controlsManager.UnHideCurrentObjective();
                GameConstants.waveText = "Wave 1!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case 3:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 4:
                GameConstants.waveText = "Wave 2!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(2).gameObject.SetActive(true);
                break;
            case 5:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 6:
                GameConstants.waveText = "Final Wave!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(3).gameObject.SetActive(true);
                break;
            case 7:
                controlsManager.HideCurrentObjective();
                GameConstants.objectiveTextNo = 1;
                controlsManager.UnHideCurrentObjective();
                ObjectivesCompleted();
                break;
        }
    }

    void Level21()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut", 2);
                player.transform.position = levelObject.transform.GetChild(0).position;
                player.transform.rotation = levelObject.transform.GetChild(0).rotation;
                Invoke("ObjectiveUpdater", 2);
                break;
            case 1:
                GameConstants.levelObjectiveTextNo = GameConstants.selectedLevel - 1;
                controlsManager.UnHideObjectiveDialogue();
                break;
            case 2:
                MakeTimeScaleNormal();
                controlsManager.HideObjectiveDialogue();
                GameConstants.objectiveTextNo = 0;
                controlsManager.UnHideCurrentObjective();
                GameConstants.waveText = "Wave 1!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                break;
            case 3:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 4:
                GameConstants.waveText = "Wave 2!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(2).gameObject.SetActive(true);
                break;
            case 5:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 6:
                GameConstants.waveText = "Wave 3!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(3).gameObject.SetActive(true);
                break;
            case 7:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 5);
                Invoke("HideWaveDialogue", 2);
                break;
            case 8:
                GameConstants.waveText = "Wave 4!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                levelObject.transform.GetChild(4).gameObject.SetActive(true);
                break;
            case 9:
                GameConstants.waveText = "Wave Completed!";
                controlsManager.UnHideWaveDialogue();
                Invoke("ObjectiveUpdater", 3);
                Invoke("HideWaveDialogue", 2);
                break;
            case 10:
                FadeIn();
                Invoke("FadeOut", 2);
                Invoke("ObjectiveUpdater", 2);
                break;
            case 11:
                GameConstants.waveText = "Final Wave!";
                controlsManager.UnHideWaveDialogue();
                Invoke("HideWaveDialogue", 2);
                controlsManager.HideCurrentObjective();
                GameConstants.objectiveTextNo = GameConstants.selectedLevel - 1;
                controlsManager.UnHideCurrentObjective();
                levelObject.transform.GetChild(5).gameObject.SetActive(true);
                levelObject.transform.GetChild(6).gameObject.SetActive(true);
                break;
            case 12:
                ObjectivesCompleted();
                break;
        }
    }

    void Level()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut", 2);
                player.transform.position = levelObject.transform.GetChild(0).position;
                player.transform.rotation = levelObject.transform.GetChild(0).rotation;
                Invoke("ObjectiveUpdater", 2);
                break;
            case 1:
                GameConstants.levelObjectiveTextNo = GameConstants.selectedLevel - 1;
                controlsManager.UnHideObjectiveDialogue();
                break;
            case 2:
                MakeTimeScaleNormal();
                controlsManager.HideObjectiveDialogue();
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                GameConstants.objectiveTextNo = 0;
                controlsManager.UnHideCurrentObjective();
                break;
            case 3:
                controlsManager.HideCurrentObjective();
                GameConstants.objectiveTextNo = 1;
                controlsManager.UnHideCurrentObjective();
                ObjectivesCompleted();

                break;
        }
    }

    void LevelC()
    {
        switch (objectiveCounter)
        {
            case 0:
                FadeIn();
                Invoke("FadeOut", 2);
                player.transform.position = levelObject.transform.GetChild(0).position;
                player.transform.rotation = levelObject.transform.GetChild(0).rotation;
                Invoke("ObjectiveUpdater", 2);
                break;
            case 1:
                GameConstants.levelObjectiveTextNo = GameConstants.selectedLevel - 1;
                controlsManager.UnHideObjectiveDialogue();
                break;
            case 2:
                MakeTimeScaleNormal();
                controlsManager.HideObjectiveDialogue();
                levelObject.transform.GetChild(1).gameObject.SetActive(true);
                GameConstants.objectiveTextNo = 0;
                controlsManager.UnHideCurrentObjective();
                break;
            case 3:
                FadeIn();
                Invoke("FadeOut", 2);
                Invoke("ObjectiveUpdater", 2);
                break;
            case 4:
                controlsManager.HideCurrentObjective();
                GameConstants.objectiveTextNo = GameConstants.selectedLevel - 1;
                controlsManager.UnHideCurrentObjective();
                levelObject.transform.GetChild(2).gameObject.SetActive(true);
                levelObject.transform.GetChild(3).gameObject.SetActive(true);
                break;
            case 5:
                ObjectivesCompleted();
                break;
        }
    }

    /// <summary>
    /// Parameterless wrapper, so hiding the wave banner can be scheduled by name with Invoke.
    /// </summary>
    void HideWaveDialogue()
    {
        controlsManager.HideWaveDialogue();
    }

    /// <summary>
    /// Sets levelComplete before calling CheckForUpdatedObjective, because its completion branch
    /// needs both the flag and a counter equal to currentLevelObjectives.
    /// </summary>
    void ObjectivesCompleted()
    {
            controlsManager.HideCurrentObjective();
            levelComplete = true;
            CheckForUpdatedObjective();
    }

    void EnablePlayer()
    {
        player.SetActive(true);
        controlsManager.UnHidePlayerControls();
    }

    void DisablePlayer()
    {
        player.SetActive(false);
        controlsManager.HidePlayerControls();
    }

    /// <summary>
    /// Runs 4 s after completion is accepted. It hands over to levelManager, then deactivates this
    /// manager's GameObject.
    /// </summary>
    void LevelComplete()
    {
		levelManager.LevelComplete();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps only the highest level index ever completed; PlayerPrefs.GetInt returns 0 for a
    /// missing key. Example: with 2 stored, finishing level 1 leaves 2 and finishing level 3 stores
    /// 3.
    /// </summary>
    void UpdateCompletedLevels(int completedLevels)
    {
        int previousCompleteLevels = PlayerPrefs.GetInt("CompletedLevels");
        if (previousCompleteLevels < completedLevels)
        {
            PlayerPrefs.SetInt("CompletedLevels", completedLevels);
        }
    }

    /// <summary>
    /// Acts only when levelFailed is set and clears it first, so repeated calls pass the failure to
    /// levelManager once.
    /// </summary>
    public void CheckForLevelFailed()
    {
        if (levelFailed)
        {
            levelFailed = false;
            controlsManager.HidePlayerControls();
            controlsManager.HideCurrentObjective();
            levelManager.LevelFailed();
            controlsManager.HidePause();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fails the level at once and is called by GameOver whenever no revive is offered. The "Die"
    /// message uses DontRequireReceiver, so the call raises no error if nothing on the player
    /// handles it. getRewardChecked is set to true here, and GetReward or Start set it back to
    /// false.
    /// </summary>
    public void MakeLevelFail()
    {
        MakeTimeScaleNormal();
        soundManager.playButtonSound();
        GameConstants.getRewardChecked = true;
        player.transform.SendMessage("Die", SendMessageOptions.DontRequireReceiver);
         levelFailed = true;
        levelManager.LevelFailed();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// On Android and iOS, offers at most one revive per attempt through the rewardedVideo flag,
    /// which Start resets. A revive needs the flag to be clear and either a rewarded video or an
    /// interstitial available. In every other case, and on every other platform, the level fails
    /// immediately.
    /// </summary>
    public void GameOver()
    {
		if (Application.platform == RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer)
		{
            if (!GameConstants.rewardedVideo)
            {
                if (AdsManager.Instance.RewardedVideoAvaible(0) || AdsManager.Instance.InterstitialAvaible(5))
                {
                    GameConstants.rewardedVideo = true;
                    controlsManager.HidePlayerControls();
                    controlsManager.HideCurrentObjective();
                    controlsManager.HidePause();
                    controlsManager.UnHideRewardedVideoButton();
                    // GameOverEffects, run through Invoke, stops time and tells levelManager the
                    // game is over; GetReward later sets the time scale back to 1.
                    Invoke("GameOverEffects", 0);
                }
                else
                {
                    MakeLevelFail();
                }
            }
            else
            {
                MakeLevelFail();
            }
		}
		else
		{
			MakeLevelFail ();
		}
    }

    void GameOverEffects()
    {
        MakeTimeScaleStop();
        levelManager.GameOver();
    }

    /// <summary>
    /// rewardType 0 means revive through GetReward, and any other value means ammo through
    /// GetRewardBullets. On mobile a rewarded video is preferred, and the reward is then bound to
    /// the ad manager by type rather than granted here. With only an interstitial available, the
    /// reward is granted right after ShowAdd1 is called; with neither, noVideoAvailable is shown.
    /// Other platforms grant the reward directly.
    /// </summary>
    public void ShowRewardedVideoToGetReward(int rewardType)
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer)
		{
            if (AdsManager.Instance)
            {
                if (AdsManager.Instance.RewardedVideoAvaible(0))
                {
                    AdsManager.Instance.ShowRewardedVideo(0);
                    AdsManager.Instance.BindReward(rewardType);
                }
                else if(AdsManager.Instance.InterstitialAvaible(5))
                {
                    AdsManager.Instance.ShowAdd1(5);
                    if (rewardType == 0)
                    {
                        GetReward();
                    }
                    else
                    {
                        GetRewardBullets();
                    }
                }
                else
                {
                    noVideoAvailable.SetActive(true);
                }
            }
		}
		else
		{
            Debug.Log("GetReward of Type: " + rewardType);
            if (rewardType == 0)
            {
                GetReward();
            }
            else
            {
                GetRewardBullets();
            }
		}
        // Plays on every path, including when no ad is available.
        soundManager.playButtonSound();
    }


    /// <summary>
    /// Revives the player. It clears gameOver, turns physics back on while moving the player to the
    /// spawn point, heals 100, and makes the Rigidbody kinematic again as step 2 left it. It then
    /// restores time scale 1, so pending Invokes resume, and brings back the HUD in place of the
    /// revive button.
    /// </summary>
    public void GetReward()
    {
            gameOver = false;
        player.GetComponent<Rigidbody>().isKinematic = false;
        player.transform.position = levelObject.transform.GetChild(0).position;
        // Lifts the player one unit above the spawn point; a spawn point at y = 0 puts the player
        // at y = 1.
        player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 1f, player.transform.position.z);
        player.transform.rotation = levelObject.transform.GetChild(0).rotation;
        player.GetComponent<FPSPlayer>().HealPlayer(100f, false);
        player.GetComponent<Rigidbody>().isKinematic = true;
        GameConstants.getRewardChecked = false;
        MakeTimeScaleNormal();
        controlsManager.UnHidePlayerControls();
        controlsManager.UnHideCurrentObjective();
        controlsManager.UnHidePause();
        controlsManager.HideRewardedVideoButton();
        if (AdsManager.Instance)
        {
            // Releases the reward bound under type 0 by ShowRewardedVideoToGetReward.
            AdsManager.Instance.UnBindReward(0);
        }
    }

    public void GetRewardBullets()
    {
        Debug.Log("GetRewardBullets");
        // Starts at index 1, and weaponOrder needs at least ammosReward.Length entries. Ammo is
        // overwritten, not added, and entries without a WeaponBehavior are left alone.
        for (int i = 1; i < ammosReward.Length; i++)
        {
            if (playerWeapon.weaponOrder[i].GetComponent<WeaponBehavior>())
            {
                playerWeapon.weaponOrder[i].GetComponent<WeaponBehavior>().ammo = ammosReward[i];
            }
        }
        if (AdsManager.Instance)
        {
            // Releases the reward bound under type 1.
            AdsManager.Instance.UnBindReward(1);
        }
    }

    /// <summary>
    /// Central re-entry point for the step sequence. When the counter equals currentLevelObjectives
    /// and levelComplete is set, the level is recorded and LevelComplete is scheduled 4 s later.
    /// Otherwise, if the counter moved since the last dispatch, the current level's step runs.
    /// Example: in Level1 the counter goes from 2 to 3, and since lastObjective is 2, Level1 runs
    /// step 3.
    /// </summary>
    public void CheckForUpdatedObjective()
    {
        if (objectiveCounter == currentLevelObjectives && levelComplete)
        {
            // Clearing the flag before scheduling means a second call cannot schedule
            // LevelComplete twice.
            levelComplete = false;
            // Stores the level index itself; finishing selectedLevel 3 records 3.
            UpdateCompletedLevels(GameConstants.selectedLevel);
            controlsManager.HidePause();
            Invoke("LevelComplete", 4);
        }
        else if (objectiveCounter != lastObjective)
        {
            lastObjective = objectiveCounter;
            switch (GameConstants.selectedLevel)
            {
                // The MainMenu index runs no steps, and indices without a case fall through doing
                // nothing.
                case (int)LevelNo.MainMenu:
                    
                    break;
                case (int)LevelNo.Level1:
                    Level1();
                    break;
                case (int)LevelNo.Level2:
                    Level2();
                    break;
                case (int)LevelNo.Level3:
                    Level3();
                    break;
                case (int)LevelNo.Level4:
                    Level4();
                    break;
                case (int)LevelNo.Level5:
                    Level5();
                    break;
            }
        }
    }

    /// <summary>
    /// This coroutine form is never started. Invoke calls the parameterless
    /// overload instead.
    /// </summary>
    IEnumerator ObjectiveUpdater(float seconds)
    {
        yield return new WaitForSeconds(seconds); 
        objectiveCounter++;
    }

    IEnumerator Delay(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        levelComplete = true;
    }

    /// <summary>
    /// Public way to advance from outside, such as when a wave step is waiting. It does the same as
    /// ObjectiveUpdater.
    /// </summary>
    public void UpdateObjectiveCounter()
    {
        objectiveCounter++;
        CheckForUpdatedObjective();
    }

    /// <summary>
    /// Target of every Invoke("ObjectiveUpdater", ...) in the level steps. It increments the
    /// counter and then lets CheckForUpdatedObjective decide between running the next step and
    /// completing the level.
    /// </summary>
    public void ObjectiveUpdater()
    {
        objectiveCounter++;
        CheckForUpdatedObjective();
    }

    void DelayCounter()
    {
        objectiveCounter++;
    }

    /// <summary>
    /// Wrappers around the fader, so FadeOut can be scheduled by name with Invoke.
    /// </summary>
    void FadeIn()
    {
        fader.FadeIn1();
    }

    void FadeOut()
    {
        fader.FadeOut1();
    }

    /// <summary>
    /// Time scale 1 lets WaitForSeconds and pending Invoke delays count down again.
    /// </summary>
    public void MakeTimeScaleNormal()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// With time scale 0, scaled-time waits such as Invoke delays stop counting. This holds the
    /// step sequence still until GetReward or MakeLevelFail restores time scale 1.
    /// </summary>
    public void MakeTimeScaleStop()
    {
        Time.timeScale = 0f;
    }
}
