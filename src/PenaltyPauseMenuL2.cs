/// <summary>
/// Level two's penalty menu is the same penalty pause.
/// </summary>
public class PenaltyPauseMenuL2 : PenaltyPauseMenu {
}
