/*
 * Level selection for scenes named "World" plus a number. Start takes the world index from the
 * scene name and hides the lock overlays of levels unlocked in PlayerPrefs. Buttons call
 * Selectlevel or the OnClickLevel handlers, each of which calls LoadingScreenController.show
 * before loading a Level scene.
 */
using UnityEngine;

public class LevelSelectScript : MonoBehaviour {

	int worldIndex;
	int levelIndex;

	// Use this for initialization
	void Start () {

		// The check runs only when the scene name matches one of the LockLevel.worlds names;
		// World2, for example, sets worldIndex to 2.
		for (int i = 1; i <= LockLevel.worlds; i++) {
			if(Application.loadedLevelName == "World" + i){
				worldIndex = i;
				CheckLockedLevels();
			}
		}
	}

	public void Selectlevel(string worldLevel){
		LoadingScreenController.show();
		// The string is appended as it is, so passing "5" loads Level5.
		Application.LoadLevel("Level"+worldLevel);
	}
	
	void CheckLockedLevels(){
		// Toggles locked levels off to display correct level sprites
		for (int i = 1; i < LockLevel.levels; i++) {
			levelIndex = i + 1;
			// Keys combine world and level, so world 2, level 3 reads "level2:3"; level 1 is never
			// checked.
			if (PlayerPrefs.GetInt ("level" + worldIndex.ToString() + ":" + levelIndex.ToString()) == 1) {
				var go = GameObject.Find ("LockedLevel" + (i + 1));
				// Once deactivated, the overlay can no longer be found by name, so each one is
				// hidden once per scene load.
				go.gameObject.SetActive(false);
				print ("Unlocked");
			} 
		}
	}

	public void OnClickLevel1(){
		// Each handler differs only in the fixed scene it loads.
		LoadingScreenController.show();
		Application.LoadLevel("Level1");
	}
	public void OnClickLevel2(){
		LoadingScreenController.show();
		Application.LoadLevel("Level2");
	}
	public void OnClickLevel3(){
		LoadingScreenController.show();
		Application.LoadLevel("Level3");
	}
	public void OnClickLevel4(){
		LoadingScreenController.show();
		Application.LoadLevel("Level4");
	}
	public void OnClickLevel5(){
		LoadingScreenController.show();
		Application.LoadLevel("Level5");
	}
	public void OnClickLevel6(){
		LoadingScreenController.show();
		Application.LoadLevel("Level6");
	}
	public void OnClickLevel7(){
		LoadingScreenController.show();
		Application.LoadLevel("Level7");
	}
	public void OnClickLevel8(){
		LoadingScreenController.show();
		Application.LoadLevel("Level8");
	}
	public void OnClickLevel9(){
		LoadingScreenController.show();
		Application.LoadLevel("Level9");
	}
	public void OnClickLevel10(){
		LoadingScreenController.show();
		Application.LoadLevel("Level10");
	}
	public void OnClickLevel11(){
		LoadingScreenController.show();
		Application.LoadLevel("Level11");
	}
	public void OnClickLevel12(){
		LoadingScreenController.show();
		Application.LoadLevel("Level12");
	}

	public void OnClickLevel13(){
		LoadingScreenController.show();
		Application.LoadLevel("Level13");
	}

}
