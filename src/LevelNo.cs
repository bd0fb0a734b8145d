/// <summary>
/// Child N of ObjectivesManager and levelObjects[N] are level N.
/// </summary>
public enum LevelNo {
	MainMenu = 0,
	Level1 = 1,
	Level2 = 2,
	Level3 = 3,
	Level4 = 4,
	Level5 = 5
}
