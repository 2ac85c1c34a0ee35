/// <summary>
/// The currentLevel slots of level three and its time attack.
/// </summary>
public enum Levels {
	Level3 = 3,
	Level4 = 4
}
