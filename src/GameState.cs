/// <summary>
/// Holds the one shared game state in a static field that starts at SelectCar and that UIEvent and
/// gamePause read and switch.
/// </summary>
public class GameState {
	public enum _currentState { SelectCar, GameStart, Dead, GameRestart, Pause }
	public static _currentState m_currentState = _currentState.SelectCar;
}
