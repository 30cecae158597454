/*
 * Runs the in-level pause menu. Escape toggles pause by setting Time.timeScale to 0 or 1 and
 * showing the pause menu and background; during a start cinematic it restarts the level instead.
 * OnClick is a state machine over STATE: in MAIN it switches among the pause, help and options
 * panels, toggles fullscreen and resumes. Restart and Exit open the confirmation panel and move to
 * RESTART or QUIT, where Yes restarts the level or loads the Menu scene and No returns to the
 * pause menu.
 */
using UnityEngine;



public class UIManager : MonoBehaviour {

	const string exit = "Exit";
	const string restart = "Restart";
	const string resume = "Resume";
	const string help = "Instruction";
	const string back = "Back";
	const string option = "Options";
	const string toggle = "Toggle";
	const string yes = "Yes";
	const string no = "No";

	STATE state;

	bool paused = false;

	/// <summary>
	/// 0 - Pause Menu
	/// 1 - Help
	/// 2 - Options
	/// 3 - Pause Background
	/// 4 - confirmation
	/// </summary>
	public GameObject[] panel;

	static UIManager _instance;

	/// <summary>
	/// Found lazily through FindObjectOfType on first access and cached; stays null if no UIManager
	/// is in the scene.
	/// </summary>
	public static UIManager instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<UIManager> ();
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {

		// Every panel starts hidden, including the pause menu, and none shows until Escape.
		foreach(var e in panel)
		{
			NGUITools.SetActive(e,false);
		}


		state = STATE.MAIN;

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{

			if(StartCamera.cinematicPlaying)
			{
				WinLose.instance.RestartLevel();
			}
			else
			{
				paused = !paused;
				if(paused)
				{
					// A timeScale of 0 freezes scaled time in the level while the menus stay
					// usable through OnClick.
					Time.timeScale = 0;
					NGUITools.SetActive(panel[0],true);

					NGUITools.SetActive(panel[3],true);
				}
				else
				{
					Time.timeScale = 1;
					// Unpausing hides every panel, so a help, option or confirmation panel also
					// closes and state returns to MAIN.
					foreach(var e in panel)
						NGUITools.SetActive(e,false);
					state = STATE.MAIN;
				}
			
			}
		}
	}

	public void OnClick(string name)
	{
		if(state == STATE.MAIN)
		{
			if(name == restart)
			{
				NGUITools.SetActive(panel[0],false);

				NGUITools.SetActive(panel[4],true);

				state = STATE.RESTART;
			}
			else if(name == exit)
			{
				NGUITools.SetActive(panel[0],false);

				NGUITools.SetActive(panel[4],true);

				state = STATE.QUIT;
			}
			else if(name == resume)
			{
				// Resume clears paused so the next Escape pauses again instead of unpausing.
				paused = false;
				NGUITools.SetActive(panel[0],false);
				NGUITools.SetActive(panel[3],false);
				Time.timeScale = 1;
			}
			else if(name == help)
			{
				NGUITools.SetActive(panel[0],false);
				NGUITools.SetActive(panel[1],true);
				NGUITools.SetActive(panel[2],false);
			}
			else if(name == back)
			{
				NGUITools.SetActive(panel[0],true);
				NGUITools.SetActive(panel[1],false);
				NGUITools.SetActive(panel[2],false);
			}
			else if(name == option)
			{
				NGUITools.SetActive(panel[0],false);
				NGUITools.SetActive(panel[1],false);
				NGUITools.SetActive(panel[2],true);
			}
			else if(name == toggle)
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			else if(name == yes)
			{
				// timeScale is restored before leaving so the Menu scene does not start frozen.
				Time.timeScale = 1;
				LoadingScreenController.show();
				Application.LoadLevel("Menu");
			}
			else if(name == no)
			{
				NGUITools.SetActive(panel[0],true);
				NGUITools.SetActive(panel[4],false);
			}
		}
		else if(state == STATE.QUIT)
		{
			if(name == yes)
			{
				// timeScale is restored before leaving so the Menu scene does not start frozen.
				Time.timeScale = 1;
				LoadingScreenController.show();
				Application.LoadLevel("Menu");
			}
			else if(name == no)
			{
				NGUITools.SetActive(panel[0],true);
				NGUITools.SetActive(panel[4],false);
				state = STATE.MAIN;
			}
		}
		else if(state == STATE.RESTART)
		{
			if(name == yes)
			{
				// timeScale is restored first so the restarted level does not begin frozen.
				Time.timeScale = 1;
				WinLose.instance.RestartLevel();
			}
			else if(name == no)
			{
				NGUITools.SetActive(panel[0],true);
				NGUITools.SetActive(panel[4],false);
				state = STATE.MAIN;
			}
				
		}
	}
}
