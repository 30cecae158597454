/*
 * Registers the two scene builders and the blank prefab, then plays through one fixed route and
 * returns 0. The route is: the main menu, New Game, the wait for Level1, a Space press, forward
 * input until the goal, and the wait for the level after it. Fixed waits use Steps. Open waits
 * loop Engine.Step until the loaded scene's name or a component's state changes.
 */
using UnityEngine;

// The Unity player's part: load the first scene, step frames, press what a player would press, and
// print what happens. The game's own scripts do the work.
public static class Program
{
    public static int Main()
    {
        Engine.AddScene("MainMenu", Scenes.MainMenu);
        Engine.AddScene("Level1", Scenes.Level1);
        // Prefabs are registered once, before any scene is loaded.
        Scenes.Prefabs();

        Application.LoadLevel("MainMenu");
        Steps(10);
        Debug.Log("Scene: " + Application.loadedLevelName);

        Debug.Log("New Game");
        Object.FindObjectOfType<MainMenuManager>().NewGame();
        Engine.Step();
        Debug.Log("Loading screen: " + LoadingScreenController.instance.storyText.text);
        while (Application.loadedLevelName != "Level1") Engine.Step();
        Steps(2);
        Debug.Log("Scene: " + Application.loadedLevelName + ", time scale " + Time.timeScale);
        Debug.Log("Loading screen: " + LoadingScreenController.instance.loadingText.text);

        // Space is held for a single Step and then released.
        Input.SetKey(KeyCode.Space, true);
        Engine.Step();
        Input.SetKey(KeyCode.Space, false);
        Debug.Log("Key pressed, time scale " + Time.timeScale);

        // Vertical stays at 1 for as many steps as RotatePlayerController remains enabled. This
        // run takes its disabling as the Player having reached the goal, and zeroes the axis
        // afterwards.
        Input.SetAxis("Vertical", 1);
        GameObject player = GameObject.Find("Player");
        while (player.GetComponent<RotatePlayerController>().enabled) Engine.Step();
        Input.SetAxis("Vertical", 0);
        Debug.Log("Player reached the goal at " + player.transform.position);
        Debug.Log("Banner: " + LevelManager.instance.LevelCompleteLevelPanelLevelText.text + " Complete");
        Debug.Log("level2 unlocked: " + PlayerPrefs.GetInt("level2"));

        while (Application.loadedLevelName == "Level1") Engine.Step();
        Debug.Log("Loading screen: " + LoadingScreenController.instance.storyText.text);
        Debug.Log("Next level loaded: " + Application.loadedLevelName);
        return 0;
    }

    static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step();
    }
}
