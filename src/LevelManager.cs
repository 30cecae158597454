/*
 * Persistent singleton for level progress and the level banners. Unlock state lives in PlayerPrefs
 * under "level" plus a number, with 1 meaning unlocked. UnlockNextLevel writes it when a level
 * scene is beaten, and CheckLockedLevels reads it in the main menu to hide lock overlays and
 * enable level buttons. Awake also caches the start and complete panels and their animators, which
 * PlayStartMessage, PlayCompleteMessage and StopAllMessages drive. F9 and F10 unlock or lock every
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Set by the first LevelManager to wake; later copies destroy themselves.
	/// </summary>
	public static LevelManager instance;


    public GameObject LevelCompleteParent;
    public GameObject LevelCompleteLevelPanel;
    public GameObject LevelCompleteCompletePanel;

    public Animator LevelCompleteLevelPanelAnimator;
    public Animator LevelCompleteCompletePanelAnimator;

    public Text LevelCompleteLevelPanelLevelText;

    public GameObject LevelStartParent;
    public GameObject LevelStartLevelPanel;
    public GameObject LevelStartStartPanel;

    public Animator LevelStartLevelPanelAnimator;
    public Animator LevelStartStartPanelAnimator;

    public Text LevelStartLevelPanelLevelText;

	/// <summary>
	/// Static flags shared across scenes; LastSceneController sets isGameCompleted when the final
	/// scene wakes.
	/// </summary>
	public static bool isInvertedCameraRotation = false;
	public static bool isGameCompleted = false;
    
    // ONLY CHANGE THIS TO INCREASE LEVEL NUMBER!!!
    public static int levels = 25;

	void Awake(){

		//creates a singleton if there does not exist one already
		if (instance) 
		{
			// A second manager, such as one from reloading a scene that contains it, destroys its
			// whole GameObject and returns before caching anything, so the first instance keeps
			// its own references.
			Destroy(gameObject);
			return;
		}
		
		instance = this;
		
		// Passing the component keeps its whole GameObject alive across scene loads.
		Object.DontDestroyOnLoad(this); 		

		string thisScene = Application.loadedLevelName;
		if (thisScene == "MainMenu")
		{
			// Awake runs once per object, so this check happens only in the scene where the
			// manager first wakes, not on later returns to the menu.
			CheckLockedLevels();
		}



        // LEVEL COMPLETE MESSAGE
        LevelCompleteParent = GameObject.Find("LevelComplete");
        // Each lookup reports a missing object through DebugUtility.Assert, and the method then
        // carries on.
        if (!LevelCompleteParent)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelCompleteParent"), gameObject);
        }

        LevelCompleteLevelPanel = LevelCompleteParent.transform.FindChild("Level Panel").gameObject;
        if (!LevelCompleteLevelPanel)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelCompleteLevelPanel"), gameObject);
        }

        LevelCompleteCompletePanel = LevelCompleteParent.transform.FindChild("Complete Panel").gameObject;
        if (!LevelCompleteCompletePanel)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelCompleteCompletePanel"), gameObject);
        }

        LevelCompleteLevelPanelAnimator = LevelCompleteLevelPanel.GetComponent<Animator>();
        if (!LevelCompleteLevelPanelAnimator)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelCompleteLevelPanelAnimator"), gameObject);
        }

        LevelCompleteCompletePanelAnimator = LevelCompleteCompletePanel.GetComponent<Animator>();
        if (!LevelCompleteCompletePanelAnimator)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelCompleteCompletePanelAnimator"), gameObject);
        }

        LevelCompleteLevelPanelLevelText = LevelCompleteLevelPanel.transform.FindChild("Level").GetComponent<Text>();
        if (!LevelCompleteLevelPanelLevelText)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelCompleteLevelPanelLevelText"), gameObject);
        }


        
        // LEVEL START MESSAGE
        LevelStartParent = GameObject.Find("LevelStart");
        if (!LevelStartParent)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelStartParent"), gameObject);
        }

        LevelStartLevelPanel = LevelStartParent.transform.FindChild("Level Panel").gameObject;
        if (!LevelStartLevelPanel)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelStartLevelPanel"), gameObject);
        }

        LevelStartStartPanel = LevelStartParent.transform.FindChild("Start Panel").gameObject;
        if (!LevelStartStartPanel)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelStartCompletePanel"), gameObject);
        }

        LevelStartLevelPanelAnimator = LevelStartLevelPanel.GetComponent<Animator>();
        if (!LevelStartLevelPanelAnimator)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelStartLevelPanelAnimator"), gameObject);
        }

        LevelStartStartPanelAnimator = LevelStartStartPanel.GetComponent<Animator>();
        if (!LevelStartStartPanelAnimator)
        {
            DebugUtility.Assert(DebugUtility.ObjectError("LevelStartCompletePanelAnimator"), gameObject);
        }

        LevelStartLevelPanelLevelText = LevelStartLevelPanel.transform.FindChild("Level").GetComponent<Text>();

        
    }

	void Start () {
    }

	void Update () {
	
		// Debugging only
		if (Input.GetKey (KeyCode.F9)) {
			// GetKey is true on every frame the key is held, so these run repeatedly while it
			// stays down.
			UnlockAllLevels();
		}
		
		if(Input.GetKey(KeyCode.F10)) {
			LockAllLevels();
		}
	}

	/// <summary>
	/// Returns true once Awake has stored an instance; Unity's object check also gives false after
	/// that instance is destroyed.
	/// </summary>
	static bool InstanceExists(){
		if (!instance)
		{
			return false;
		}
		return true;
	}

	public  void CheckLockedLevels(){
		// Toggles locked levels on so locked levels shows up 
		// calls unlockNextLevel to disable levels upon beating them
		for (int i = 1; i < levels; i++) {
			// idx runs from 2 to levels, so level 1 is never locked or checked here; with 25
			// levels, that leaves 24 buttons to handle.
			int idx = i + 1;
			// GetInt returns 0 for a missing key, so a level that was never unlocked counts as
			// locked.
			if (PlayerPrefs.GetInt ("level" + idx) == 1) {
				// Check if levels exists and if so handle locked level text
				if (idx <= levels) {
					// Disable locked level 
					GameObject lockedLevel = GameObject.Find("LockedLevel" + idx);
					if (lockedLevel) {
						// The overlay is made transparent and stops catching clicks rather than
						// being deactivated, so it stays findable by name.
						lockedLevel.GetComponent<Image>().color = Color.clear;
						lockedLevel.GetComponent<CanvasGroup>().interactable = false;
						lockedLevel.GetComponent<CanvasGroup>().blocksRaycasts = false;
					} else {
						DebugUtility.Assert(DebugUtility.ObjectError("LockedLevel" + idx), gameObject);						
					}
					
					// Enable Clickable Level
					GameObject level = GameObject.Find ("Level" + idx);
					if(level) {
						level.GetComponent<Button> ().interactable = true;
					}
					else {
						DebugUtility.Assert(DebugUtility.ObjectError("Level" + idx), gameObject);
					}
				} else {
					Debug.Log("Trying to unlock level" + idx + " but only " + levels + " exists");
				}
			} else {
				
				GameObject.Find ("LockedLevel" + idx).SetActive(true);

				GameObject level = GameObject.Find ("Level" + idx);
				if(level) {
					level.GetComponent<Button> ().interactable = false;
				}
				else {
					DebugUtility.Assert(DebugUtility.ObjectError("Level" + idx), gameObject);
				}
			}
		}
	}

	public static void UnlockNextLevel() {
		//update the playerpref of each level worlds
		//increment the levelindex and unlock the new level if it has been beaten
		string thisLevel = Application.loadedLevelName;		
		// Stays 0 when the current scene is not a level; the scene name must equal "Level" plus
		// the number exactly.
		int newLevel = 0;
		for (int i = 1; i < levels; i++) {
			// Only Level1 to Level24 match. Beating Level3 writes level4 = 1, and beating the last
			// level writes nothing.
			if (thisLevel == ("Level" + i)) {
				newLevel = i + 1;
				if (newLevel <= levels) {
					PlayerPrefs.SetInt ("level" + newLevel, 1);
				}
				else {
					Debug.Log("Trying to unlock level" + newLevel + " but only " + levels + " exists");
				}
			}
		}
		
	}

	private void UnlockAllLevels() {
		// Unlock all levels for debugging
		int idx = 0;
		for (int i = 1; i < levels; i++) {
			idx = i + 1;
			if (idx <= levels) {
				// Writes the unlock to PlayerPrefs as well as to the menu, so it also holds on
				// later visits.
				PlayerPrefs.SetInt ("level" + idx, 1);
				
				// Check if levels exists and if so handle locked level text
				GameObject lockedLevel = GameObject.Find("LockedLevel" + idx);
				if (lockedLevel) {
					lockedLevel.GetComponent<Image>().color = Color.clear;
					lockedLevel.GetComponent<CanvasGroup>().interactable = false;
					lockedLevel.GetComponent<CanvasGroup>().blocksRaycasts = false;
				} else {
					DebugUtility.Assert(DebugUtility.ObjectError("LockedLevel" + idx), gameObject);					
				}
				
				// Enable Clickable Level
				GameObject level = GameObject.Find ("Level" + idx);
				if(level) {
					level.GetComponent<Button> ().interactable = true;
				}
				else {
					DebugUtility.Assert(DebugUtility.ObjectError("Level" + idx), gameObject);
				}
			} else {
				Debug.Log("Trying to unlock level" + idx + " but only " + levels + " exists");
			}
		}
	}

	private void LockAllLevels() {
		// Lock all levels for debugging
		int idx = 0;
		for (int i = 1; i < levels; i++) {
			idx = i + 1;
			if (idx <= levels) {
				// Writing 0 relocks the level; the overlay turns opaque white and catches raycasts
				// again, so clicks stop at it.
				PlayerPrefs.SetInt ("level" + idx, 0);
				
				// Check if levels exists and if so handle locked level text
				GameObject lockedLevel = GameObject.Find("LockedLevel" + idx);
				if (lockedLevel) {
					lockedLevel.GetComponent<Image>().color = Color.white;
					lockedLevel.GetComponent<CanvasGroup>().interactable = true;
					lockedLevel.GetComponent<CanvasGroup>().blocksRaycasts = true;
				} else {
					DebugUtility.Assert(DebugUtility.ObjectError("LockedLevel" + idx), gameObject);					
				}
				
				// Disable Clickable Level
				GameObject level = GameObject.Find ("Level" + idx);
				if(level) {
					level.GetComponent<Button> ().interactable = false;
				}
				else {
					DebugUtility.Assert(DebugUtility.ObjectError("Level" + idx), gameObject);
				}
			} else {
				Debug.Log("Trying to lock level" + idx + " but only " + levels + " exists");
			}
		}
	}

    string FormatLevelName()
    {
        // LastIndexOf is case-sensitive, so for a name like "Level12" it returns -1 and the space
        // goes in at index 5, giving "Level 12".
        return Application.loadedLevelName.Insert(Application.loadedLevelName.LastIndexOf("level") + 6, " ");
    }


    public void PlayStartMessage()
    {
        // The text is set before the slide-in plays, so the banner shows the current scene's name.
        LevelStartLevelPanelLevelText.text = FormatLevelName();
        instance.LevelStartLevelPanelAnimator.Play("LevelPanelSlideIn");
        instance.LevelStartStartPanelAnimator.Play("StartPanelSlideIn"); 
    }

    public void PlayCompleteMessage()
    {
        LevelCompleteLevelPanelLevelText.text = FormatLevelName();
        instance.LevelCompleteLevelPanelAnimator.Play("LevelPanelSlideIn");
        instance.LevelCompleteCompletePanelAnimator.Play("CompletePanelSlideIn");
    }

    public void StopAllMessages()
    {

        // Moves all four panel animators, on both the start and the complete banners, to their
        // Empty states at once.
        instance.LevelStartLevelPanelAnimator.Play("LevelPanelSlideEmpty");
        instance.LevelStartStartPanelAnimator.Play("StartPanelSlideEmpty");
        instance.LevelCompleteLevelPanelAnimator.Play("LevelPanelSlideEmpty");
        instance.LevelCompleteCompletePanelAnimator.Play("CompletePanelSlideEmpty");
    }
}
