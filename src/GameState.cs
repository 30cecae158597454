/// <summary>
/// The states of MenuManager's main menu.
/// </summary>
public enum GameState {
	MAIN,
	HELP,
	OPTION,
	CREDIT,
	QUIT
}
