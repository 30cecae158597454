using UnityEngine;

/// <summary>
/// Persistent level flow: scene lists the scene names by the index a Goal's nextLevel gives.
/// WinLevel loads a level, RestartLevel reloads the loaded one behind the loading screen, and when
/// the same level loads again the Player starts at its last checkpoint.
/// </summary>
public class WinLose : MonoBehaviour {

	public static WinLose instance;

	public string[] scene;

	string checkPointLevel;
	Vector3 checkPointPosition;

	void Awake()
	{
		// A second copy arriving with a new scene destroys itself, as LevelManager does.
		if (instance)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void WinLevel(string level)
	{
		Application.LoadLevel(level);
	}

	public void RestartLevel()
	{
		LoadingScreenController.instance.nextLevelName = Application.loadedLevelName;
		LoadingScreenController.instance.FadeInRestartFast();

		Application.LoadLevel(Application.loadedLevelName);
	}

	public void SetCheckPoint(GameObject checkPoint)
	{
		checkPointLevel = Application.loadedLevelName;
		checkPointPosition = checkPoint.transform.position;
	}

	void OnLevelWasLoaded(int level)
	{
		// A checkpoint only counts while its own level is played again; any other level forgets it.
		if (Application.loadedLevelName != checkPointLevel)
		{
			checkPointLevel = null;
			return;
		}

		GameObject player = GameObject.Find(RequiredObj.Player);
		if (!player)
		{
			DebugUtility.Assert(DebugUtility.ObjectError(RequiredObj.Player), gameObject);
			return;
		}

		player.transform.position = checkPointPosition;
	}
}
