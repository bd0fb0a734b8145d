/// <summary>
/// Names the screen an ad shows on; GamePlay is its only value.
/// </summary>
public enum CurrentScreen {
	GamePlay
}
