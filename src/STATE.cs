/// <summary>
/// The states of UIManager's pause menu.
/// </summary>
public enum STATE {
	MAIN,
	QUIT,
	RESTART
}
