/*
 * Each gameplay panel has a show and hide pair that only flips its active flag; the objective
 * dialogue, wave banner and current objective first copy their text from GameConstants, so those
 * values must be set before the panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and hides the gameplay panels. The wave banner and the objective texts are filled from
/// the values in GameConstants when their panel is shown.
/// </summary>
public class ControlsManager : MonoBehaviour {

	public GameObject objectiveDialogue, playerControls, waveDialogue, currentObjective, pause, rewardedVideoButton;
	public Text levelObjectiveText, objectiveText, waveText;
	[Tooltip("Objective dialogue texts, numbered by GameConstants.levelObjectiveTextNo")]
	public string[] levelObjectiveTexts;
	[Tooltip("Current objective texts, numbered by GameConstants.objectiveTextNo")]
	public string[] objectiveTexts;

	public void UnHideObjectiveDialogue()
	{
		// An index from GameConstants outside levelObjectiveTexts throws; the example scene has
		// one entry, so only 0 works there.
		levelObjectiveText.text = levelObjectiveTexts[GameConstants.levelObjectiveTextNo];
		objectiveDialogue.SetActive(true);
	}

	public void HideObjectiveDialogue()
	{
		objectiveDialogue.SetActive(false);
	}

	public void UnHidePlayerControls()
	{
		playerControls.SetActive(true);
	}

	public void HidePlayerControls()
	{
		playerControls.SetActive(false);
	}

	public void UnHideWaveDialogue()
	{
		waveText.text = GameConstants.waveText;
		waveDialogue.SetActive(true);
	}

	public void HideWaveDialogue()
	{
		waveDialogue.SetActive(false);
	}

	public void UnHideCurrentObjective()
	{
		// Same rule for objectiveTexts, which holds two entries in the example scene.
		objectiveText.text = objectiveTexts[GameConstants.objectiveTextNo];
		currentObjective.SetActive(true);
	}

	public void HideCurrentObjective()
	{
		currentObjective.SetActive(false);
	}

	public void UnHidePause()
	{
		pause.SetActive(true);
	}

	public void HidePause()
	{
		pause.SetActive(false);
	}

	public void UnHideRewardedVideoButton()
	{
		rewardedVideoButton.SetActive(true);
	}

	public void HideRewardedVideoButton()
	{
		rewardedVideoButton.SetActive(false);
	}
}
