using UnityEngine;

/// <summary>
/// Covers the screen with the black overlay and uncovers it.
/// </summary>
public class Fading : MonoBehaviour {

	public GameObject fadeOverlay;

	public void FadeIn1()
	{
		fadeOverlay.SetActive(true);
	}

	public void FadeOut1()
	{
		fadeOverlay.SetActive(false);
	}
}
