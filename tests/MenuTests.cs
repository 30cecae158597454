/*
 * Drives the menus and the level flow: the main menu with its windows and options, the panel menu
 * and pause UI, level locks kept in PlayerPrefs, the loading screen, level banners, the goal and
 * checkpoints, and the ending scene. Scenes are loaded through Load, or registered with
 * Engine.AddScene and reached by Application.LoadLevel, and input is faked between steps with
 * Input.SetKey, SetButton, SetAxis and SetJoystickNames. Results are read from which panels are
 * active, Time.timeScale, the loaded level name, PlayerPrefs keys and the "Sound:" lines in the
 * console log. As in the level object tests, 50 steps make a second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// J01-J12: menus and level flow.
public class MenuTests : Game
{
    /// <summary>
    /// Five empty panels, Panel0 to Panel4, for MenuManager or UIManager; Shown reads their
    /// activeSelf flags back in the same order, so an expected array names panels by index.
    /// </summary>
    static GameObject[] Panels()
    {
        GameObject[] panels = new GameObject[5];
        for (int i = 0; i < panels.Length; i++) panels[i] = Scenes.Make("Panel" + i);
        return panels;
    }

    static bool[] Shown(GameObject[] panels) { return System.Array.ConvertAll(panels, p => p.activeSelf); }

    [Fact]
    public void J01_Main_menu_opens_switches_windows_and_goes_back()
    {
        MenuController options = null;
        GameObject optionsBack = null;
        Load("MainMenu", () =>
        {
            Scenes.MainMenu();
            options = Scenes.Window("Options Window");
            optionsBack = Scenes.Make("Options Back");
            // The back button is handed to the manager in the build callback, before the first
            // step.
            Object.FindObjectOfType<MainMenuManager>().optionsBackButton = optionsBack;
        });
        Steps(1);
        MainMenuManager menu = Object.FindObjectOfType<MainMenuManager>();
        MenuController main = menu.mainMenu;
        Assert.True(main.isOpen);
        // After one step the MENU music plays at full volume and the music slider shows it full.
        Assert.Contains("Sound: MENU at volume 1", Log());
        Assert.Equal(1f, GameObject.Find("Music Volume Slider").GetComponent<Slider>().normalizedValue);

        // With a joystick name set, opening Options also moves the EventSystem selection to its
        // back button.
        Input.SetJoystickNames("Pad");
        menu.ShowMenu(options);
        Assert.False(main.isOpen);
        Assert.True(options.isOpen);
        Assert.Contains("Sound: MENUTRANSITION", Log());
        Assert.Same(optionsBack, EventSystem.current.currentSelectedGameObject);

        Steps(1);
        // The window's CanvasGroup stays non-interactive until its Animator is in the Open state,
        // checked one step after Play.
        Assert.False(options.GetComponent<CanvasGroup>().interactable);
        options.GetComponent<Animator>().Play("Open");
        Steps(1);
        Assert.True(options.GetComponent<CanvasGroup>().interactable);

        Input.SetButton("Back", true);
        Steps(1);
        Assert.Same(main, menu.currentMenu);
        Assert.True(main.isOpen);
        Assert.False(options.isOpen);
    }

    [Fact]
    public void J01_After_the_game_is_completed_the_title_changes_once()
    {
        LevelManager.isGameCompleted = true;
        Load("MainMenu", Scenes.MainMenu);
        Steps(1);
        // The title and face shader change, and the flag is cleared, so a later visit to the menu
        // keeps the normal title.
        Assert.Equal("Soul YaBean", GameObject.Find("Main Menu").transform.FindChild("Title").GetComponent<Text>().text);
        Assert.Equal("Outlined/Silhouetted Diffuse", GameObject.Find("Face").renderer.material.shader.name);
        Assert.False(LevelManager.isGameCompleted);
    }

    [Fact]
    public void J02_Options_set_volumes_camera_and_fullscreen()
    {
        Load("MainMenu", Scenes.MainMenu);
        Steps(1);
        MainMenuManager menu = Object.FindObjectOfType<MainMenuManager>();
        menu.OnMasterSliderChange(0.5f);
        menu.OnMusicSliderChange(0.4f);
        menu.OnEffectSliderChange(0.3f);
        AudioSource music = System.Array.Find(GameObject.Find(RequiredObj.Sound).GetComponents<AudioSource>(), s => s.isPlaying);
        Assert.Equal("MENU", music.clip.name);
        // Master 0.5 times music 0.4 gives 0.2.
        Assert.Equal(0.2f, music.volume, 4);
        Log();
        menu.PlayEnter();
        // Master 0.5 times effect 0.3 gives 0.15.
        Assert.Contains("Sound: ENTER at volume 0.15", Log());

        menu.OnToggleInvertedCameraRotation(true);
        Assert.True(LevelManager.isInvertedCameraRotation);
        menu.OnToggleFullscreen(true);
        Assert.True(Screen.fullScreen);
        // OnToggleFullscreen sets the value it is given; ToggleFullscreen flips the current one.
        menu.ToggleFullscreen();
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void J03_New_game_shows_the_tip_and_loads_Level1_half_a_second_later()
    {
        Load("MainMenu", Scenes.MainMenu);
        Engine.AddScene("Level1", () => Scenes.Managers());
        Steps(1);
        MainMenuManager menu = Object.FindObjectOfType<MainMenuManager>();
        menu.NewGame();
        Assert.Contains("WASD", LoadingScreenController.instance.storyText.text);
        // 23 frames after NewGame is 0.46 s and the menu is still loaded; 26 frames is 0.52 s and
        // Level1 is in, bracketing the half-second delay.
        Steps(23);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Steps(3);
        Assert.Equal("Level1", Application.loadedLevelName);

        menu.QuitGame();
        // Quitting shows only as Engine.QuitRequested.
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void J04_NGUI_menu_switches_panels_quits_and_starts_a_new_game()
    {
        GameObject[] panels = null;
        GameObject fader = null;
        Load("Menu", () =>
        {
            Scenes.Managers();
            fader = Scenes.Make(RequiredObj.Fader, null, typeof(MeshRenderer), typeof(SceneFader));
            panels = Panels();
            Scenes.Make("MenuManager").AddComponent<MenuManager>().panel = panels;
        });
        Engine.AddScene("Level1", () => { });
        Steps(1);
        Assert.Equal(new[] { true, false, false, false, false }, Shown(panels));
        // Over 60 frames (1.2 s) SceneFader takes the fader's alpha down to 0.
        Steps(60);
        Assert.Equal(0f, fader.renderer.material.color.a, 3);

        MenuManager menu = MenuManager.instance;
        menu.OnClick("Option");
        // Option shows panel 2, Exit shows the question on panel 4, and No returns to panel 0.
        Assert.Equal(new[] { false, false, true, false, false }, Shown(panels));
        menu.OnClick("Toggle");
        Assert.True(Screen.fullScreen);
        menu.OnClick("Back");
        menu.OnClick("Exit");
        Assert.Equal(new[] { false, false, false, false, true }, Shown(panels));
        menu.OnClick("Yes");
        Assert.True(Engine.QuitRequested);
        menu.OnClick("No");
        Assert.Equal(new[] { true, false, false, false, false }, Shown(panels));

        menu.OnClick("NewGame");
        // NewGame loads Level1 at once, with no steps.
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void J05_Pause_menu_pauses_navigates_restarts_and_exits()
    {
        // Counts how often the Level1 build callback runs, that is how often the level is loaded.
        int builds = 0;
        GameObject[] panels = null;
        Load("Level1", () =>
        {
            builds++;
            Scenes.Managers();
            panels = Panels();
            Scenes.Make("UI").AddComponent<UIManager>().panel = panels;
        });
        Engine.AddScene("Menu", () => { });
        Steps(1);
        Assert.Equal(new[] { false, false, false, false, false }, Shown(panels));
        // Escape pauses: time stops and panels 0 and 3 show; the key is released for one step
        // before it is pressed again, so the second press counts as a new press.
        Input.SetKey(KeyCode.Escape, true);
        Steps(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { true, false, false, true, false }, Shown(panels));
        Input.SetKey(KeyCode.Escape, false);
        Steps(1);
        Input.SetKey(KeyCode.Escape, true);
        Steps(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { false, false, false, false, false }, Shown(panels));

        UIManager ui = UIManager.instance;
        // Instruction shows panel 1, Options panel 2, Back panel 0, and Restart asks on panel 4.
        ui.OnClick("Instruction");
        Assert.Equal(new[] { false, true, false, false, false }, Shown(panels));
        ui.OnClick("Options");
        Assert.Equal(new[] { false, false, true, false, false }, Shown(panels));
        ui.OnClick("Back");
        Assert.Equal(new[] { true, false, false, false, false }, Shown(panels));
        ui.OnClick("Restart");
        Assert.Equal(new[] { false, false, false, false, true }, Shown(panels));
        ui.OnClick("No");
        Assert.Equal(new[] { true, false, false, false, false }, Shown(panels));
        ui.OnClick("Restart");
        for (int i = 0; i < 3; i++) // pause, unpause with the question open, pause again
        {
            Input.SetKey(KeyCode.Escape, false);
            Steps(1);
            Input.SetKey(KeyCode.Escape, true);
            Steps(1);
        }
        // Resume closes everything left by the pause loop and restarts time.
        ui.OnClick("Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { false, false, false, false, false }, Shown(panels));
        ui.OnClick("Restart");
        // Yes on the restart question reloads Level1, running the build callback a second time.
        ui.OnClick("Yes");
        Assert.Equal(2, builds);

        Steps(1);
        // Read again after the reload, which built a new UIManager.
        ui = UIManager.instance;
        ui.OnClick("Exit");
        ui.OnClick("Yes");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void J05_Escape_during_the_intro_cinematic_restarts_the_level()
    {
        int builds = 0;
        Load("Level1", () =>
        {
            builds++;
            Scenes.Managers();
            Scenes.Make("UI").AddComponent<UIManager>();
            Scenes.Make("Intro Camera").AddComponent<StartCamera>();
        });
        Steps(1);
        // The intro camera is playing its cinematic after one step; Escape then reloads the level
        // instead of pausing, leaving time stopped and the story text empty.
        Assert.True(StartCamera.cinematicPlaying);
        Input.SetKey(KeyCode.Escape, true);
        Steps(1);
        Assert.Equal(2, builds);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("", LoadingScreenController.instance.storyText.text);
    }

    [Fact]
    public void J06_Unlocked_levels_open_in_the_menu_and_debug_keys_unlock_or_lock_all()
    {
        // Each unlocked level is stored as levelN = 1.
        PlayerPrefs.SetInt("level3", 1);
        Load("MainMenu", Scenes.MainMenu);
        // The unlocked level's overlay is transparent and lets clicks through; Level4, with no
        // key, stays disabled.
        Assert.Equal(0f, GameObject.Find("LockedLevel3").GetComponent<Image>().color.a);
        Assert.False(GameObject.Find("LockedLevel3").GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.True(GameObject.Find("Level3").GetComponent<Button>().interactable);
        Assert.False(GameObject.Find("Level4").GetComponent<Button>().interactable);

        // F9 unlocks all levels up to level25; F10 locks them all again.
        Input.SetKey(KeyCode.F9, true);
        Steps(1);
        Input.SetKey(KeyCode.F9, false);
        Assert.True(GameObject.Find("Level25").GetComponent<Button>().interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("level25"));
        Input.SetKey(KeyCode.F10, true);
        Steps(1);
        Assert.False(GameObject.Find("Level3").GetComponent<Button>().interactable);
        Assert.Equal(1f, GameObject.Find("LockedLevel3").GetComponent<Image>().color.a);

        Application.LoadLevel("Level3");
        // The next level comes from the loaded level's name: Level3 unlocks level4.
        LevelManager.UnlockNextLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("level4"));
    }

    [Fact]
    public void J06_Rules_one_manager_across_loads_and_the_last_level_unlocks_nothing()
    {
        Load("MainMenu", Scenes.MainMenu);
        LevelManager first = LevelManager.instance;
        GameObject second = null;
        Load("Level25", () => second = Scenes.Managers());
        Steps(1);
        // Loading Level25 keeps the first LevelManager; the managers object its build made
        // compares false, as a destroyed Unity object does.
        Assert.Same(first, LevelManager.instance);
        Assert.True(first);
        Assert.False(second);

        LevelManager.UnlockNextLevel();
        // Level25 is the last level, so no level26 key is written; Level24 unlocks level25.
        Assert.False(PlayerPrefs.HasKey("level26"));
        Application.LoadLevel("Level24");
        LevelManager.UnlockNextLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("level25"));
    }

    [Fact]
    public void J07_World_level_select_locks_unlocks_and_loads_levels()
    {
        Load("Splashscreen", () => Scenes.Make("Locks").AddComponent<LockLevel>());
        PlayerPrefs.SetInt("stale", 1);
        Steps(1);
        // A key written before the first step is gone after it, and level1:N keys up to 13 exist,
        // with level1:2 locked at 0.
        Assert.False(PlayerPrefs.HasKey("stale"));
        Assert.True(PlayerPrefs.HasKey("level1:13"));
        Assert.Equal(0, PlayerPrefs.GetInt("level1:2"));

        LevelSelectScript select = null;
        Engine.AddScene("World1", () =>
        {
            for (int i = 2; i <= 13; i++) Scenes.Make("LockedLevel" + i);
            select = Scenes.Make("Select").AddComponent<LevelSelectScript>();
        });
        Application.LoadLevel("Level1_3");
        // From the name Level1_3, the key unlocked is level1:4.
        LockLevel.UnlockNextLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("level1:4"));
        Application.LoadLevel("Splashscreen");
        Steps(1);
        // A second visit to the splash screen keeps level1:4, unlike the first visit's wipe.
        Assert.Equal(1, PlayerPrefs.GetInt("level1:4"));
        Application.LoadLevel("Level1_3");
        LockLevel.UnlockAndLoadNextLevel();
        Assert.Equal("Level1_4", Application.loadedLevelName);
        // UnlockAndLoadNextLevel loads Level1_4 without unlocking level1:5.
        Assert.Equal(0, PlayerPrefs.GetInt("level1:5"));

        Application.LoadLevel("World1");
        Steps(1);
        // Loading World1 removes the lock markers of unlocked levels only, up to 4 here.
        Assert.Null(GameObject.Find("LockedLevel4"));
        Assert.NotNull(GameObject.Find("LockedLevel5"));

        LockLevel.UnlockAllLevels();
        // UnlockAllLevels reloads the current level, after which every marker, up to 13, is gone.
        Assert.Equal("World1", Application.loadedLevelName);
        Steps(1);
        Assert.Null(GameObject.Find("LockedLevel13"));
        LockLevel.LockAllLevels();
        Assert.Equal(0, PlayerPrefs.GetInt("level1:13"));

        select.OnClickLevel5();
        Assert.Equal("Level5", Application.loadedLevelName);
        // Selectlevel loads "Level" followed by the string given.
        select.Selectlevel("7");
        Assert.Equal("Level7", Application.loadedLevelName);
    }

    [Fact]
    public void J08_Loading_screen_shows_the_tip_then_waits_for_a_key_after_the_load()
    {
        Load("Level1", () => Scenes.Managers());
        Engine.AddScene("Level2", () => Scenes.Managers());
        LoadingScreenController screen = LoadingScreenController.instance;
        screen.nextLevelName = "Level2";
        // Fading in toward Level2 shows its tip and hides and locks the cursor.
        screen.FadeIn();
        Steps(1);
        Assert.Contains("Q and E", screen.storyText.text);
        Assert.False(Screen.showCursor);
        Assert.True(Screen.lockCursor);

        Application.LoadLevel("Level2");
        Steps(5);
        // After the load the same screen instance remains, time is stopped and it asks for a key.
        Assert.Same(screen, LoadingScreenController.instance);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Press any key to continue...", screen.loadingText.text);
        // Input on the RotateQ axis counts as a key: time resumes and the fade-out plays, and the
        // cursor returns one step later.
        Input.SetAxis("RotateQ", 1);
        Steps(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(screen.fadeAnimation.GetCurrentAnimatorStateInfo(0).IsName("LoadingScreenFadeOut"));
        Steps(1);
        Assert.True(Screen.showCursor);
        Input.SetAxis("RotateQ", 0);

        screen.FadeInRestartFast();
        // The fast restart fade clears both texts.
        Assert.Equal("", screen.storyText.text);
        Assert.Equal("", screen.loadingText.text);
        screen.nextLevelName = "MainMenu";
        Application.LoadLevel("MainMenu");
        Steps(1);
        // Arriving at MainMenu this way leaves time running.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void J08_Tip_follows_the_input_device_and_flags_unknown_levels()
    {
        Load("Level1", () => Scenes.Managers());
        LoadingScreenController screen = LoadingScreenController.instance;
        screen.nextLevelName = "Level2";
        Input.SetJoystickNames("Pad");
        screen.FadeIn();
        // A joystick switches the tip to the pad text; a level with no tip gets the "Story string
        // Missing" text.
        Assert.True(LoadingScreenController.isUsingController);
        Assert.Contains("LB and RB", screen.storyText.text);
        screen.nextLevelName = "Level99";
        screen.FadeIn();
        Assert.Equal("Story string Missing", screen.storyText.text);
    }

    [Fact]
    public void J09_Level_banners_name_the_level_and_slide()
    {
        Load("Level3", () => Scenes.Managers());
        LevelManager manager = LevelManager.instance;
        manager.PlayStartMessage();
        // Both banners name the level from the loaded level's number, "Level 3".
        Assert.Equal("Level 3", manager.LevelStartLevelPanelLevelText.text);
        Assert.True(manager.LevelStartStartPanelAnimator.GetCurrentAnimatorStateInfo(0).IsName("StartPanelSlideIn"));
        manager.PlayCompleteMessage();
        Assert.Equal("Level 3", manager.LevelCompleteLevelPanelLevelText.text);
        Assert.True(manager.LevelCompleteCompletePanelAnimator.GetCurrentAnimatorStateInfo(0).IsName("CompletePanelSlideIn"));
        manager.StopAllMessages();
        Assert.True(manager.LevelCompleteLevelPanelAnimator.GetCurrentAnimatorStateInfo(0).IsName("LevelPanelSlideEmpty"));
        Assert.True(manager.LevelStartStartPanelAnimator.GetCurrentAnimatorStateInfo(0).IsName("StartPanelSlideEmpty"));
    }

    [Fact]
    public void J10_Goal_completes_the_level_and_loads_the_next_one()
    {
        // Registers the prefabs that Scenes.Level1 and the goal use, such as the WinParticle
        // spawned at the goal.
        Scenes.Prefabs();
        Engine.AddScene("Level2", () => { });
        Load("Level1", () => { Scenes.Managers(); Scenes.Level1(); });
        Steps(1);
        GameObject player = GameObject.Find("Player");
        Input.SetAxis("Vertical", 1);
        // Walks forward for up to 200 frames, stopping once the player's RotatePlayerController is
        // disabled, which is how the goal is detected here.
        for (int i = 0; i < 200 && player.GetComponent<RotatePlayerController>().enabled; i++) Engine.Step();
        Input.SetAxis("Vertical", 0);

        Assert.Contains("Sound: INTOPORTAL", Log());
        Assert.Equal("Level 1", LevelManager.instance.LevelCompleteLevelPanelLevelText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        Assert.NotNull(GameObject.Find("WinParticle(Clone)"));
        Steps(100);
        Assert.Equal(new Vector3(1, 0, 10), player.transform.position);
        Steps(45);
        // Level2 loads between 145 and 155 frames after the goal, and shows its own tip.
        Assert.Equal("Level1", Application.loadedLevelName);
        Steps(10);
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.Contains("Q and E", LoadingScreenController.instance.storyText.text);
    }

    [Fact]
    public void J11_Checkpoint_then_death_restarts_the_level_at_the_checkpoint()
    {
        Load("Level1", () =>
        {
            Scenes.Managers();
            Scenes.Player(new Vector3(0, 1, 0));
            Scenes.Ground(new Vector3(0, 0, 5), new Vector3(10, 1, 30));
            GameObject checkPoint = Scenes.Make("CheckPoint", null, typeof(BoxCollider));
            checkPoint.transform.position = new Vector3(0, 1, 4);
            checkPoint.GetComponent<Collider>().isTrigger = true;
            Scenes.Make("Effect", checkPoint.transform, typeof(ParticleSystem));
            checkPoint.AddComponent<CheckPoint>();
        });
        Steps(1);
        ParticleSystem effect = GameObject.Find("Effect").particleSystem;
        Input.SetAxis("Vertical", 1);
        // Walks forward until the checkpoint's effect starts, then 5 more steps inside it; the
        // CHECKPOINT sound still plays only once.
        for (int i = 0; i < 100 && !effect.isPlaying; i++) Engine.Step();
        Steps(5);
        Input.SetAxis("Vertical", 0);
        Assert.True(effect.isPlaying);
        string log = Log();
        Assert.Equal(1, log.Split("Sound: CHECKPOINT").Length - 1);

        // 100 damage kills the player; two steps later the level has reloaded with the player at
        // the checkpoint and full health.
        GameObject.Find("Player").GetComponent<PlayerHealth>().TakeDamage(100);
        Steps(2);
        GameObject player = GameObject.Find("Player");
        Assert.Equal(new Vector3(0, 1, 4), player.transform.position);
        Assert.Equal(100f, player.GetComponent<PlayerHealth>().currentHealth);

        WinLose.instance.WinLevel("Level2");
        WinLose.instance.WinLevel("Level1");
        // After the WinLevel calls the player is found back at the start, (0, 1, 0), rather than
        // at the checkpoint (0, 1, 4).
        Assert.Equal(new Vector3(0, 1, 0), GameObject.Find("Player").transform.position);
    }

    /// <summary>
    /// Loading this scene sets LevelManager.isGameCompleted before any step, as the first J12 test
    /// checks.
    /// </summary>
    static void LastScene()
    {
        Scenes.Managers();
        Scenes.Make("EndingText", null, typeof(Animator), typeof(Text));
        Scenes.Make("Ending").AddComponent<LastSceneController>();
    }

    [Fact]
    public void J12_Ending_shows_the_lines_in_turn_then_returns_to_the_main_menu()
    {
        Load("LastScene", LastScene);
        Engine.AddScene("MainMenu", () => Scenes.Managers());
        Assert.True(LevelManager.isGameCompleted);
        Text text = GameObject.Find("EndingText").GetComponent<Text>();
        List<string> lines = new List<string>();
        List<float> shownAt = new List<float>();
        // Steps up to 3000 frames (60 s) while the ending lasts, recording each new line with the
        // time it appeared; the fourth line shows at size 100 and all others at 40.
        for (int i = 0; i < 3000 && Application.loadedLevelName == "LastScene"; i++)
        {
            Engine.Step();
            if (lines.Count == 0 || lines[lines.Count - 1] != text.text)
            {
                lines.Add(text.text);
                shownAt.Add(Time.time);
                Assert.Equal(lines.Count == 4 ? 100 : 40, text.resizeTextMaxSize);
            }
        }
        Assert.Equal(8, lines.Count);
        Assert.Equal("ABSORB", lines[3]);
        Assert.Equal("Just like", lines[4]);
        Assert.Equal("but I will never forget I once loved a girl named", lines[7]);
        // ABSORB stays 5 s before the next line, and that line stays 2 s.
        Assert.Equal(5f, shownAt[4] - shownAt[3], 1);
        Assert.Equal(2f, shownAt[5] - shownAt[4], 1);
        Assert.Contains("Sound: END", Log());
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Steps(1);
        // One step after the menu loads, time runs at normal speed.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void J12_Cancel_skips_the_ending()
    {
        Load("LastScene", LastScene);
        Steps(10);
        // Cancel after 10 frames skips straight to the main menu and brings back the cursor.
        Input.SetButton("Cancel", true);
        Steps(1);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(Screen.showCursor);
    }
}
