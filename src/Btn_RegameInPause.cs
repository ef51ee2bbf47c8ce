
/// <summary>
/// Regame in the pause panel does what it does in the game-over panel.
/// </summary>
public class Btn_RegameInPause : Btn_RegameInGameOver {
}
