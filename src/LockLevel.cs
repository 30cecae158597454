/*
 * Stores a per-level unlock flag in PlayerPrefs under keys "level<world>:<level>", where 1 means
 * unlocked and 0 means locked. Start wipes all prefs when the world 1, level 2 key is absent, then
 * creates any missing keys as locked. UnlockNextLevel and UnlockAndLoadNextLevel match the loaded
 * scene against names of the form "Level<world>_<index>" and set the key of the following level.
 * Keys cover levels 2 through `levels` in each world, so level 1 never has one.
 */
using UnityEngine;

public class LockLevel : MonoBehaviour {

    /// <summary>
    /// These are the loop bounds for every method here: worlds run from 1 to worlds and level keys
    /// from 2 to levels, so with 13 the keys run from level1:2 to level1:13.
    /// </summary>
    public static int worlds = 1;
    public static int levels = 13;

    int worldIndex;
    int levelIndex;

    // Use this for initialization
    void Start() {
        //Delete all player prefs when first play
        if (!PlayerPrefs.HasKey("level1:2")) {
            // DeleteAll removes every PlayerPrefs key, not only the level keys; LockLevels then
            // writes level1:2, so later starts skip this step.
            PlayerPrefs.DeleteAll();
        }
        LockLevels();
    }

    // Update is called once per frame
    void Update() {

        // These are debug shortcuts: F9 unlocks and F10 locks every level, and each then reloads
        // World1.
        if (Input.GetKey(KeyCode.F9)) {
            UnlockAllLevels();
        }

        if (Input.GetKey(KeyCode.F10)) {
            LockAllLevels();
        }
    }

    // Locks levels if it does not exist
    void LockLevels() {
        // Writes 0 only for missing keys, so levels that are already unlocked keep their value.
        for (int indexWorld = 0; indexWorld < worlds; indexWorld++) {
            for (int indexLevel = 1; indexLevel < levels; indexLevel++) {
                worldIndex = indexWorld + 1;
                levelIndex = indexLevel + 1;

                if (!PlayerPrefs.HasKey("level" + worldIndex.ToString() + ":" + levelIndex.ToString())) {
                    PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 0);
                }
            }
        }
    }

    public static void LoadFirstLevel() {
        LoadingScreenController.show();
        Application.LoadLevel("Level1");
    }

    //Unlock the next level if level has never been unlocked before
    public static void UnlockNextLevel() {

        string currentLevel = Application.loadedLevelName;

        int worldIndex = 0;
        int levelIndex = 0;

        //Find the next level
        for (int indexWorld = 0; indexWorld < worlds; indexWorld++) {
            for (int indexLevel = 1; indexLevel < levels; indexLevel++) {
                // Example: in scene Level1_3 the match is indexWorld 0 and indexLevel 3, so key
                // level1:4 is set to 1; the value is written whether or not it was already 1.
                if (currentLevel == "Level" + (indexWorld + 1).ToString() + "_" + indexLevel.ToString()) {
                    worldIndex = (indexWorld + 1);
                    levelIndex = (indexLevel + 1);

                    // Unlocks next level
                    PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 1);
                }
            }
        }
    }

    //Unlock the next level and loads it if level has never been unlocked before
    public static void UnlockAndLoadNextLevel() {

        string currentLevel = Application.loadedLevelName;

        int worldIndex = 0;
        int levelIndex = 0;

        //Find the next level
        for (int indexWorld = 0; indexWorld < worlds; indexWorld++) {
            for (int indexLevel = 1; indexLevel < levels; indexLevel++) {
                if (currentLevel == "Level" + (indexWorld + 1).ToString() + "_" + indexLevel.ToString()) {
                    worldIndex = (indexWorld + 1);
                    levelIndex = (indexLevel + 1);

                    // Unlocks next level
                    PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 1);
                }
            }
        }

        //Load the level
        LoadingScreenController.show();
        // Loads the scene named from the matched indices, for example Level1_4 after Level1_3.
        Application.LoadLevel("Level" + worldIndex.ToString() + "_" + levelIndex.ToString());
    }

    //Unlocks all levels
    public static void UnlockAllLevels() {

        int worldIndex = 0;
        int levelIndex = 0;

        for (int indexWorld = 0; indexWorld < worlds; indexWorld++) {
            for (int indexLevel = 1; indexLevel < levels; indexLevel++) {
                worldIndex = indexWorld + 1;
                levelIndex = indexLevel + 1;

                PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 1);
            }
        }

        LoadingScreenController.show();
        Application.LoadLevel("World1");
    }

    public static void LockAllLevels() {

        int worldIndex = 0;
        int levelIndex = 0;

        for (int indexWorld = 0; indexWorld < worlds; indexWorld++) {
            for (int indexLevel = 1; indexLevel < levels; indexLevel++) {
                worldIndex = indexWorld + 1;
                levelIndex = indexLevel + 1;

                PlayerPrefs.SetInt("level" + worldIndex.ToString() + ":" + levelIndex.ToString(), 0);
            }
        }

        LoadingScreenController.show();
        Application.LoadLevel("World1");
    }
}
