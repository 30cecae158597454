/*
 * Drives the main menu. Start opens the initial menu, starts menu music, and syncs the option
 * widgets from SoundManager, LevelManager and the screen mode; after a completed game it also
 * changes the title and the face's look once. ShowMenu switches which MenuController is open,
 * plays a sound when the menu changes, and with a joystick connected moves UI selection to that
 * window's default button. The slider and toggle handlers write their values back to the same
 * settings. LoadNextLevel points the loading screen at the target, starts its fade, and loads the
 * scene half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class MainMenuManager : MonoBehaviour {

    public MenuController currentMenu;
    public CameraMovement cameraMovement;
    public GameObject level1Button;
    public GameObject howToPlayBackButton;
    public GameObject howToPlayControllerBackButton;
    public GameObject optionsBackButton;
    public GameObject creditsBackButton;
    public GameObject quitGameNoButton;
    public GameObject newGameButton;
    public MenuController mainMenu;

    public void Start() {
        ShowMenu(currentMenu);

        SoundManager.instance.PlayBGM(BGMType.MENU, true);

        LevelManager.instance.CheckLockedLevels();

        // GameObject.Find only returns active objects, so these widgets must be active when Start
        // runs.
        GameObject.Find("Master Volume Slider").GetComponent<Slider>().normalizedValue = SoundManager.instance.masterVolume;
        GameObject.Find("Music Volume Slider").GetComponent<Slider>().normalizedValue = SoundManager.instance.bgmVolume;
        GameObject.Find("Effect Volume Slider").GetComponent<Slider>().normalizedValue = SoundManager.instance.sfxVolume;
        GameObject.Find("Toggle Camera Rotation").GetComponent<Toggle>().isOn = LevelManager.isInvertedCameraRotation;
        GameObject.Find("Toggle Fullscreen").GetComponent<Toggle>().isOn = Screen.fullScreen ;

        // The flag is cleared at the end, so the changed title and outlined face appear only on
        // the first menu start after completion.
        if (LevelManager.isGameCompleted) {
            GameObject.Find("Main Menu").transform.FindChild("Title").GetComponent<Text>().text = "Soul YaBean";

            Renderer yaBeanRenderer = GameObject.Find("Face").GetComponent<Renderer>();
            yaBeanRenderer.material.shader = Shader.Find("Outlined/Silhouetted Diffuse");
            yaBeanRenderer.material.SetColor("_Color", new Color32(255, 159, 207, 255));
            yaBeanRenderer.material.SetColor("_OutlineColor", new Color32(255, 013, 255, 255));

            LevelManager.isGameCompleted = false;
        }
    }

    public void ShowMenu(MenuController menu) {

        //Play Menu transition sound if it is a new menu
        if (menu.name != currentMenu.name) {
            SoundManager.instance.PlaySFX(SFXType.MENUTRANSITION);
        }

        if (currentMenu)
            currentMenu.isOpen = false;

        //(Special Case) When we want to go to the How To Play Window and if a controller is detected, then change the window
        if (currentMenu.name == "Main Menu" && menu.name == "How To Play Window" && Input.GetJoystickNames().Length > 0) {
            menu = GameObject.Find("How To Play Controller Window").GetComponent<MenuController>();
        }

        currentMenu = menu;
        currentMenu.isOpen = true;

        if (Input.GetJoystickNames().Length > 0) {
            HighlightBackAndNo();
        }
    }

    void HighlightBackAndNo() {
        if (!currentMenu)
            return;

        // The selection is cleared first so that windows without a case below end with nothing
        // selected.
        EventSystem.current.SetSelectedGameObject(null);
        switch (currentMenu.name) {
            case "Level Select Window":
                EventSystem.current.SetSelectedGameObject(level1Button);
                break;

            case "How To Play Window":
                EventSystem.current.SetSelectedGameObject(howToPlayBackButton);
                break;

            case "How To Play Controller Window":
                EventSystem.current.SetSelectedGameObject(howToPlayControllerBackButton);
                break;

            case "Credits Window":
                EventSystem.current.SetSelectedGameObject(creditsBackButton);
                break;

            // Opening Options with a controller also reloads the widgets from the current
            // settings.
            case "Options Window":
                EventSystem.current.SetSelectedGameObject(optionsBackButton);

                GameObject.Find("Master Volume Slider").GetComponent<Slider>().normalizedValue = SoundManager.instance.masterVolume;
                GameObject.Find("Music Volume Slider").GetComponent<Slider>().normalizedValue = SoundManager.instance.bgmVolume;
                GameObject.Find("Effect Volume Slider").GetComponent<Slider>().normalizedValue = SoundManager.instance.sfxVolume;
                GameObject.Find("Toggle Camera Rotation").GetComponent<Toggle>().isOn = LevelManager.isInvertedCameraRotation;
                GameObject.Find("Toggle Fullscreen").GetComponent<Toggle>().isOn = Screen.fullScreen;
                break;

            case "Confirmation Window":
                EventSystem.current.SetSelectedGameObject(quitGameNoButton);
                break;

            default:
                break;
        }
    }

    public void ToggleFullscreen() {
        Screen.fullScreen = !Screen.fullScreen;
    }

    /// <summary>
    /// Start writes normalizedValue, while these handlers store the slider value as given, so the
    /// two agree when the slider range is 0 to 1.
    /// </summary>
    public void OnMasterSliderChange(float val) {
        SoundManager.instance.masterVolume = val;
    }
    public void OnEffectSliderChange(float val) {
        SoundManager.instance.sfxVolume = val;

    }
    public void OnMusicSliderChange(float val) {
        SoundManager.instance.bgmVolume = val;
    }

    public void OnToggleInvertedCameraRotation(bool val) {
        LevelManager.isInvertedCameraRotation = val;
    }

    public void OnToggleFullscreen(bool val) {
        Screen.fullScreen = val;
    }

    public void QuitGame() {
        Application.Quit();
    }

    public void RestartGame() {
        WinLose.instance.RestartLevel();
    }

    public void NewGame() {
        LoadNextLevel("Level1");
    }

    /// <summary>
    /// nextLevelName is set before fading in because SetStoryString reads it; reloading the current
    /// scene uses FadeInRestart instead. Example: from MainMenu, the name Level1 fades in with the
    /// Level1 text.
    /// </summary>
    public void LoadNextLevel(string name) {
        LoadingScreenController.instance.nextLevelName = name;
        if (name == Application.loadedLevelName) {
            LoadingScreenController.instance.FadeInRestart();
        } else {
            LoadingScreenController.instance.FadeIn();
        }

        StartCoroutine(LevelLoad(name));
    }

    /// <summary>
    /// The half-second wait lets the fade-in play; WaitForSeconds uses scaled time, so it needs
    /// Time.timeScale above zero.
    /// </summary>
    IEnumerator LevelLoad(string name) {
        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel(name);
    }

    public void PlayEnter() {
        SoundManager.instance.PlaySFX(SFXType.ENTER);
    }

    public void PlayHover() {
        SoundManager.instance.PlaySFX(SFXType.HOVER);
    }
    public void PlayReturn() {
        SoundManager.instance.PlaySFX(SFXType.RETURN);
    }

    void Update() {
        // With a joystick connected, something is always selected, falling back to the New Game
        // button.
        if (Input.GetJoystickNames().Length > 0) {
            if (!EventSystem.current.currentSelectedGameObject) {
                EventSystem.current.SetSelectedGameObject(newGameButton);
            }
        }

        // GetButton is true on every frame that Back is held; repeated calls with the main menu
        // play no sound because the name matches.
        if (Input.GetButton("Back")) {
            ShowMenu(mainMenu);
        }
    }
}
