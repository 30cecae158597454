/*
 * Keeps one loading-screen overlay alive across scene loads and drives it around each load. Awake
 * finds the overlay's texts and animators by name and keeps the first instance, destroying later
 * copies. A caller sets nextLevelName and then calls FadeIn or a restart variant, which fills the
 * story text for that scene and plays the fade-in. When the scene arrives, OnLevelWasLoaded
 * freezes time and sets isLevelLoaded, and Update then waits for input before restoring time and
 * fading out. FadeOut records the scene just shown in previousLevelName, which later loads check
 * to skip that pause after the splash screen or on the way back to the main menu.
 */
#define DEBUG
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Linq;

public class LoadingScreenController : MonoBehaviour {

    /// <summary>
    /// Set by the first Awake to run; many methods read and write fields through this static
    /// reference, so they act on the kept object's state rather than on whichever component was
    /// called.
    /// </summary>
    public static LoadingScreenController instance = null;

    /// <summary>
    /// Found by name in Awake; it is the parent of the Story and Loading texts.
    /// </summary>
    GameObject loadingScreenImage;
    public Text storyText;
    public Text loadingText;
    public string storyString;
    public Animator fadeAnimation;
    public string nextLevelName;
    /// <summary>
    /// Set by OnLevelWasLoaded and cleared when the overlay fades out; while it is true, Update
    /// shows the continue prompt and waits for input.
    /// </summary>
    public bool isLevelLoaded;
    /// <summary>
    /// Name of the scene that was loaded when FadeOut last ran; Update and OnLevelWasLoaded compare
    /// it with "Splashscreen" and "LastScene" to decide whether to pause.
    /// </summary>
    public string previousLevelName;
    public Animator quickFadeAnimation;

    /// <summary>
    /// isUsingController is recomputed by SetStoryString from the joystick count; isLoadingScreen
    /// is true from FadeIn until FadeOut and decides the cursor state in Update.
    /// </summary>
    public static bool isUsingController;
    public static bool isLoadingScreen;
    string[] joystick;

    // Use this for initialization
    void Awake() {

        joystick = Input.GetJoystickNames();
        // Each lookup follows hierarchy names, and each result is passed to DebugUtility.Assert
        // with a message built from the field's name when it is missing.
        loadingScreenImage = GameObject.Find("LoadingScreen").transform.FindChild("LoadingScreenImage").gameObject;
        if (!loadingScreenImage) DebugUtility.Assert(DebugUtility.ObjectError("loadingScreenImage"), gameObject);
        storyText = loadingScreenImage.transform.FindChild("Story").GetComponent<Text>();
        if (!storyText) DebugUtility.Assert(DebugUtility.ObjectError("storyText"), gameObject);
        loadingText = loadingScreenImage.transform.FindChild("Loading").GetComponent<Text>();
        if (!loadingText) DebugUtility.Assert(DebugUtility.ObjectError("loadingText"), gameObject);
        fadeAnimation = GameObject.Find("LoadingScreen").GetComponent<Animator>();
        if (!fadeAnimation) DebugUtility.Assert(DebugUtility.ObjectError("fadeAnimation"), gameObject);
        quickFadeAnimation = GameObject.Find("QuickFade").GetComponent<Animator>();
        if (!quickFadeAnimation) DebugUtility.Assert(DebugUtility.ObjectError("quickFadeAnimation"), gameObject);

        // The lookups above run before this check, so a second copy arriving with a new scene
        // still searches the hierarchy before destroying itself and leaving the first instance in
        // place.
        if (instance) {
            Destroy(gameObject);
        } else {
            instance = this;
            DontDestroyOnLoad(this);
        }
    }

    // Update is called once per frame
    void Update() {

        joystick = Input.GetJoystickNames();

        // The cursor is hidden and locked while the overlay is up; otherwise it is shown only when
        // no joystick is reported, so keyboard-and-mouse play gets a free cursor.
        if (isLoadingScreen) {
            Screen.showCursor = false;
            Screen.lockCursor = true;
        } else {
            if (joystick.Length == 0) {
                Screen.showCursor = true;
                Screen.lockCursor = false;
            } else {
                Screen.showCursor = false;
                Screen.lockCursor = true;
            }
        }

        // Mirrors Unity's loading state into the animator every frame so its states can follow a
        // load that is still in progress.
        fadeAnimation.SetBool("isLoadingLevel", Application.isLoadingLevel);

        // After a load that followed the splash screen, OnLevelWasLoaded leaves time running, so
        // this only restores the time scale and clears the marker.
        if (previousLevelName == "Splashscreen") {
            Time.timeScale = 1;
            previousLevelName = string.Empty;
        }

        // Returning from LastScene to MainMenu skips the continue prompt: time resumes, the flag
        // is dropped and the overlay fades out at once.
        if(previousLevelName == "LastScene" && Application.loadedLevelName == "MainMenu") {
            Time.timeScale = 1;
            isLevelLoaded = false;
            previousLevelName = string.Empty;
            FadeOut();
        }

        // Example: after FadeIn to Level3 the text reads Loading...; once OnLevelWasLoaded sets
        // the flag it switches to the prompt, and the first frame with input sets time back to 1
        // and fades out.
        if (isLevelLoaded) {
            loadingText.text = "Press any key to continue...";

            // If any key is pressed, unpause the game, and start the game.
            if (AnyKeyPressed()) {
                // Time has to be restored here because OnLevelWasLoaded set it to 0.
                Time.timeScale = 1;
                FadeOut();
                isLevelLoaded = false;
            }

            // A load whose target is the main menu dismisses itself without waiting for input.
            if (previousLevelName != "Splashscreen" && nextLevelName == "MainMenu") {
                Time.timeScale = 1;
                FadeOut();
                isLevelLoaded = false;
            }
        } else {
            loadingText.text = "Loading...";
        }
    }

    /// <summary>
    /// Returns true if any key or mouse button is held, or if any of the four named axes is off
    /// zero; those axes must be defined in the project's input settings. Because held state is
    /// read, input kept down through the load continues at once.
    /// </summary>
    public bool AnyKeyPressed() {

        if (Input.anyKey || Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0 || Input.GetAxis("RotateQ") != 0 || Input.GetAxis("RotateE") != 0) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Unity calls this on the persistent object after each scene load; freezing time here keeps
    /// the new scene still behind the prompt until Update sees input.
    /// </summary>
    void OnLevelWasLoaded() {
        if (previousLevelName != "Splashscreen") {
            // Pause the game while waiting for the user to continue
            Time.timeScale = 0;
            isLevelLoaded = true;
        }
    }

    public static void show() {
        if (!InstanceExists()) {
            return;
        }
    }

    /// <summary>
    /// Stores the now-loaded scene name so the next load and the Update checks know which scene
    /// came before.
    /// </summary>
    public void FadeOut() {
        isLoadingScreen = false;
        fadeAnimation.Play ("LoadingScreenFadeOut");
        instance.previousLevelName = Application.loadedLevelName;
    }

    //Starts the loading screen with the animation that fades in
    public void FadeIn() {
        isLoadingScreen = true;
        SetStoryString();
        instance.storyText.text = instance.storyString;
        fadeAnimation.Play("LoadingScreenFadeIn");
    }

    /// <summary>
    /// Plays a panel fade on the separate QuickFade animator without touching any of the loading
    /// flags.
    /// </summary>
    public void QuickFade() {
        quickFadeAnimation.Play("PanelFadeOut");
    }

    public static void hide() {
        if (InstanceExists()) {
        }
    }

    /// <summary>
    /// Unity's object bool test is false for a destroyed instance as well as for null.
    /// </summary>
    private static bool InstanceExists() {
        if (!instance) {
            return false;
        }
        return true;
    }

    //Starts the loading screen with the animation that fades in
    public void FadeInRestartFast() {
        instance.FadeIn();
        instance.ClearStoryString();
    }

    //Starts the loading screen with the animation that fades in
    public void FadeInRestart() {
        instance.FadeIn();
    }

    private void ClearStoryString() {
        instance.storyString = string.Empty;
        instance.storyText.text = instance.storyString;
        instance.loadingText.text = string.Empty;
    }

    /// <summary>
    /// Chooses the story text from instance.nextLevelName. Level1 to Level3 get controller-specific
    /// wording, picked by whether any joystick is reported at call time. Example: Level2 with no
    /// joystick yields the Q and E text, and Level2 with one yields the LB and RB text.
    /// </summary>
    void SetStoryString() {

        joystick = Input.GetJoystickNames();
        if (joystick.Length > 0) {
            isUsingController = true;
        } else {
            isUsingController = false;
        }

        instance.loadingText.text = "Loading...";
        // The texts use Unity rich-text color tags and newline breaks; names that match no case
        // fall through to the placeholder in the default branch.
        switch (instance.nextLevelName) {
            case "Level1":
                if (isUsingController) {
                    instance.storyString = "<color=#e9e344>Left Joystick</color> is the key to control YaBean.\n<color=#fda7a7>Just like you are the key to control my heart.</color>";
                } else {
                    instance.storyString = "<color=#e9e344>WASD</color> are the keys to control YaBean.\n<color=#fda7a7>Just like you are the key to control my heart.</color>";
                }
                break;
            case "Level2":
                if (!isUsingController) {
                    instance.storyString = "<color=#e9e344>Camera</color> can rotate around YaBean using <color=#e9e344>Q and E</color>.\n<color=#fda7a7>Just like how my world rotates around you.</color>";
                } else {
                    instance.storyString = "<color=#e9e344>Camera</color> can rotate around YaBean using <color=#e9e344>LB and RB</color>.\n<color=#fda7a7>Just like how my world rotates around you.</color>";
                }
                break;
            case "Level3":
                if (!isUsingController) {
                    instance.storyString = "<color=#e9e344>Mouse</color> is used to interact with <color=#e9e344>powers and boxes</color>.\n<color=#fda7a7>Just like Chocolate is used to interact with you and me.</color>";
                } else {
                    instance.storyString = "<color=#e9e344>Right Joystick, LT and RT</color> are used to interact with\n<color=#e9e344>powers and boxes</color>.\n<color=#fda7a7>Just like Chocolates, Sweets and Ice Creams are used to interact with you and me.</color>";
                }

                break;
            case "Level4":
                instance.storyString = "<color=#e9e344>Fire</color> is so hot. It can melt the box, YaBean\nand your heart.";
                break;
            case "Level5":   
                instance.storyString = "<color=#e9e344>Falling into void</color> will destroy YaBean.\n<color=#fda7a7>But I don't mind falling into love with you even if it destroys me.</color>";
                break;
            case "Level6":
                instance.storyString = "<color=#e9e344>Attract</color> gives you the power to attract the box to you.\n<color=#fda7a7>Just like how I'm attracted to you.</color>";
                break;
            case "Level7":
                instance.storyString = "<color=#e9e344>The switch</color> is the key to the gate.\n<color=#fda7a7>Just like you're the key to my smiles.</color>";
                break;
            case "Level8":
                instance.storyString = "<color=#e9e344>Swap</color> gives you the power to change the position with a box.\n<color=#fda7a7>But no one can change your position in my heart.</color>";
                break;
            case "Level9":
                instance.storyString = "<color=#e9e344>Grids</color> will guide you between platforms for jumping.\n<color=#fda7a7>Just like my heart will guide me towards you.</color>";
                break;
            case "Level10":
                instance.storyString = "<color=#e9e344>Yabean</color> can only jump two grids high.\n<color=#fda7a7>But I can jump over the moon for you.</color>";
                break;
            case "Level11":
                instance.storyString = "<color=#e9e344>Green platforms</color> will fall after turning red.\n<color=#fda7a7>But my love for you will stay forever.</color>";
                break;
            case "Level12":
                instance.storyString = "<color=#e9e344>Checkpoint</color> gives you a chance to restart.\n<color=#fda7a7>But there is no restart for love.</color>";
                break;
            case "Level13":
                instance.storyString = "<color=#e9e344>Swap</color> like you've never swapped before.\n<color=#fda7a7>Love like you've never loved before.</color>";
                break;
            case "Level14":
                instance.storyString = "<color=#e9e344>Attract and Repel</color> can only be used when in sight.\n<color=#fda7a7>But your love will reach me even when not in sight.</color>";
                break;
            case "Level15":
                instance.storyString = "<color=#e9e344>The fire spots</color> make the level so hot.\n<color=#fda7a7>But its still not as hot as you.</color>";
                break;
            case "Level16":
                instance.storyString = "<color=#e9e344>Blue platforms</color> will move from point to point.\n<color=#fda7a7>But you will always stay in my heart.</color>";
                break;
            case "Level17":
                instance.storyString = "<color=#e9e344>Jump</color> like you've never jumped before\n<color=#fda7a7>Love like you've never loved before.</color>";
                break;
            case "Level18":
                instance.storyString = "<color=#e9e344>Falling into the void</color> is like falling in love.\n<color=#fda7a7>There is no turning back.</color>";
                break;
            case "Level19":
                instance.storyString = "<color=#e9e344>The lift in the middle</color> was inspired by a certain train station.\n<color=#fda7a7>Just like how I'm inspired by you.</color>";
                break;
            case "Level20":
                instance.storyString = "<color=#e9e344>Spring</color> has the power to make you jump.\nJust like how the cow jumped over the moon.\n<color=#fda7a7>I will jump for you.</color>";
                break;
            case "Level21":
                instance.storyString = "<color=#e9e344>Walking off the platform</color> will make YaBean fall.\n<color=#fda7a7>Just like how you made me fall in love with you.</color>";
                break;
            case "Level22":
                instance.storyString = "<color=#e9e344>YaBean</color> only has space for one power at any time.\n<color=#fda7a7>Just like how my heart only has space for you.</color>";
                break;
            case "Level23":
                instance.storyString = "<color=#e9e344>Some levels</color> need multiple steps to complete.\n<color=#fda7a7>But I only need you to complete my life.</color>";
                break;
            case "Level24":
                instance.storyString = "<color=#e9e344>Don't give up</color> keep playing, the end is near.\n<color=#fda7a7>Just like how I don't give up and keep chasing you.</color>";
                break;
            case "Level25":
                instance.storyString = "<color=#e9e344>The distance</color> is long but not as long as\n<color=#fda7a7>I long for you.</color>";
                break;
            // The menu and the final scene get no story text.
            case "MainMenu":
                instance.storyString = string.Empty;
                break;
            case "LastScene":
                instance.storyString = string.Empty;
                break;
            default:
                instance.storyString = "Story string Missing";
                break;
        }
    }
}
