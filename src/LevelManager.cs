using UnityEngine;

/// <summary>
/// Shows the end screens of a level. gameOverScreen is the revive offer.
/// </summary>
public class LevelManager : MonoBehaviour {

	public GameObject levelCompleteScreen, levelFailedScreen, gameOverScreen;

	public void LevelComplete()
	{
		levelCompleteScreen.SetActive(true);
	}

	public void LevelFailed()
	{
		levelFailedScreen.SetActive(true);
	}

	public void GameOver()
	{
		gameOverScreen.SetActive(true);
	}
}
