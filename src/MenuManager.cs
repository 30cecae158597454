/*
 * Runs the main menu as a state machine over GameState, where OnClick acts only on button names
 * valid for the current state. Switching states hides the current panel and shows the target one,
 * indexed as in the panel summary. New Game goes through WinLose to Level1, Yes on the quit panel
 * quits the application, and Toggle in options flips fullscreen. Start hides every panel except
 * index 0 and fades the scene in.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	const string newGame = "NewGame";
	const string option = "Option";
	const string instruction = "Instruction";
	const string credit = "Credit";
	const string exit = "Exit";
	const string yes = "Yes";
	const string no = "No";
	const string back = "Back";
	const string toggle = "Toggle";

	GameState state;

	bool test = false;

	/// <summary>
	/// 0 - Menu
	/// 1 - Instruction
	/// 2 - Option
	/// 3 - Credit
	/// 4 - Quit
	/// </summary>
	public GameObject[] panel;

	/// <summary>
	/// Found lazily through FindObjectOfType on first access and cached; stays null if no
	/// MenuManager is in the scene.
	/// </summary>
	static MenuManager _instance;
	
	public static MenuManager instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<MenuManager> ();
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		// Starting at 1 leaves the main menu panel, index 0, as the scene set it.
		for(int i = 1; i < panel.Length;++i)
		{
			NGUITools.SetActive(panel[i],false);
		}
		SceneFader.instance.FadeIn();
	}
	
	// Update is called once per frame
	void Update () {

		if(!test)
		{
			test = true;
		}
	}

	/// <summary>
	/// Names not handled by the current state do nothing; for example, Back while in MAIN is
	/// ignored.
	/// </summary>
	public void OnClick(string name)
	{
		if(state == GameState.MAIN)
		{
			if(name == newGame)
			{
				WinLose.instance.WinLevel("Level1");
			}
			else if(name == instruction)
			{
				state = GameState.HELP;

				NGUITools.SetActive(panel[0],false);
				NGUITools.SetActive(panel[1],true);
			}
			else if(name == option)
			{
				state = GameState.OPTION;

				NGUITools.SetActive(panel[0],false);
				NGUITools.SetActive(panel[2],true);
			}
			else if(name == credit)
			{
				state = GameState.CREDIT;
				
				NGUITools.SetActive(panel[0],false);
				NGUITools.SetActive(panel[3],true);
			}
			else if(name == exit)
			{
				state = GameState.QUIT;
				
				NGUITools.SetActive(panel[0],false);
				NGUITools.SetActive(panel[4],true);
			}
		}
		else if(state == GameState.HELP)
		{
			if(name == back)
			{
				state = GameState.MAIN;
				
				NGUITools.SetActive(panel[1],false);
				NGUITools.SetActive(panel[0],true);
			}
		}
		else if(state == GameState.OPTION)
		{
			if(name == back)
			{
				state = GameState.MAIN;
				
				NGUITools.SetActive(panel[2],false);
				NGUITools.SetActive(panel[0],true);
			}
			else if(name == toggle)
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
		}
		else if(state == GameState.CREDIT)
		{
			if(name == back)
			{
				state = GameState.MAIN;
				
				NGUITools.SetActive(panel[3],false);
				NGUITools.SetActive(panel[0],true);
			}
		}
		else if(state == GameState.QUIT)
		{
			if(name == yes)
			{
				Application.Quit();
			}
			else if(name == no)
			{
				state = GameState.MAIN;
				
				NGUITools.SetActive(panel[4],false);
				NGUITools.SetActive(panel[0],true);
			}
		}
	}
}
