/*
 * Every object here comes from Make, which can also parent it with a zero local position and unit
 * scale. MainMenu and Level1 are the builders Program registers. MainMenu adds Managers, the menu
 * window, volume sliders, toggles and per-level lock objects. Level1 adds no Managers and so
 * counts on those that persist from an earlier scene; it builds only the Player, a Ground box and
 * a portal with a Goal. Player, Ground and Window are building blocks for those two, while Prefabs
 * fills Resources separately.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scenes as the Unity editor would hold them, built in code with the objects the scripts look
/// up by name; blank placeholders stand for clips and prefabs. The tests build from these too.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The listed components go to the GameObject constructor. Parenting also zeroes the local
    /// position and sets the local scale to one, so a child sits on its parent's origin wherever
    /// the parent is. Callers that need an offset, such as the Goal and the front shield, set
    /// localPosition afterwards.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        return go;
    }

    /// <summary>The persistent managers with the loading screen and level banners under them.</summary>
    public static GameObject Managers()
    {
        GameObject root = Make("Managers");
        GameObject screen = Make("LoadingScreen", root.transform, typeof(Animator));
        GameObject image = Make("LoadingScreenImage", screen.transform);
        Make("Story", image.transform, typeof(Text));
        Make("Loading", image.transform, typeof(Text));
        Make("QuickFade", root.transform, typeof(Animator));
        // Both banners get the same shape: a "Level Panel" with an Animator and a "Level" Text
        // inside, plus a sibling panel named "Complete Panel" or "Start Panel".
        foreach (string banner in new[] { "LevelComplete", "LevelStart" })
        {
            GameObject parent = Make(banner, root.transform);
            GameObject level = Make("Level Panel", parent.transform, typeof(Animator));
            Make("Level", level.transform, typeof(Text));
            Make(banner == "LevelComplete" ? "Complete Panel" : "Start Panel", parent.transform, typeof(Animator));
        }
        // The sound manager sits on a child named by RequiredObj.Sound, and its clip arrays are
        // filled right after the component is added.
        GameObject sounds = Make(RequiredObj.Sound, root.transform);
        SoundManager sound = sounds.AddComponent<SoundManager>();
        sound.sfxClips = Clips(typeof(SFXType));
        sound.bgmClips = Clips(typeof(BGMType));
        root.AddComponent<LevelManager>();
        root.AddComponent<LoadingScreenController>();
        // The index of each name is what a Goal's nextLevel selects, so index 2 gives "Level2".
        root.AddComponent<WinLose>().scene = new[] { "MainMenu", "Level1", "Level2" };
        root.AddComponent<MessengerHelper>();
        return root;
    }

    static AudioClip[] Clips(Type names)
    {
        // Enum.GetNames lists names by underlying value, which for these enums is their declared
        // order. So clip i is named after value i: for example, sfxClips[(int)SFXType.DMG1] is the
        // clip "DMG1", as GetSFXClip expects.
        return Array.ConvertAll(Enum.GetNames(names), n => new AudioClip(n));
    }

    public static MenuController Window(string name)
    {
        // MenuController is added only after the RectTransform, Animator and CanvasGroup it sits
        // with already exist on the object.
        return Make(name, null, typeof(RectTransform), typeof(Animator), typeof(CanvasGroup)).AddComponent<MenuController>();
    }

    public static void MainMenu()
    {
        Managers();
        Make("EventSystem", null, typeof(EventSystem));
        MenuController main = Window("Main Menu");
        Make("Title", main.transform, typeof(Text));
        Make("Face", null, typeof(MeshRenderer));
        foreach (string slider in new[] { "Master Volume Slider", "Music Volume Slider", "Effect Volume Slider" })
            Make(slider, null, typeof(Slider));
        Make("Toggle Camera Rotation", null, typeof(Toggle));
        Make("Toggle Fullscreen", null, typeof(Toggle));
        // One locked image and one button are made per level, from 2 up to LevelManager.levels.
        // With 3 levels that gives LockedLevel2, Level2, LockedLevel3 and Level3. Level 1 gets
        // none, and a count below 2 makes none at all.
        for (int i = 2; i <= LevelManager.levels; i++)
        {
            Make("LockedLevel" + i, null, typeof(Image), typeof(CanvasGroup));
            Make("Level" + i, null, typeof(Button));
        }
        MainMenuManager menu = Make("Menu").AddComponent<MainMenuManager>();
        // The same window is both the main menu and the menu current at start.
        menu.currentMenu = menu.mainMenu = main;
    }

    /// <summary>Unity's built-in "Ignore Raycast" layer.</summary>
    const int IgnoreRaycast = 2;

    /// <summary>The main camera, the Player with its scripts and health display, and its shield.</summary>
    public static GameObject Player(Vector3 position)
    {
        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(CameraMovement));
        camera.tag = Tags.mainCamera;
        // The offset (0, 10, -10) with a 45° pitch aims the camera straight at the Player: looking
        // down at 45° from 10 up and 10 back lands on the Player's position. CameraMovement takes
        // this as its starting offset.
        camera.transform.position = position + new Vector3(0, 10, -10);
        camera.transform.rotation = Quaternion.Euler(45, 0, 0);
        foreach (string health in new[] { "HealthFader", "HealthBarFlash", "HealthCircleFlash", "HealthBarBackground" })
            Make(health, null, typeof(Animator));

        GameObject player = Make(RequiredObj.Player, null, typeof(CharacterController), typeof(Rigidbody));
        player.tag = Tags.player;
        player.transform.position = position;
        // The body is kinematic, so physics does not push the Player; only its scripts move it.
        player.rigidbody.isKinematic = true;
        foreach (Type script in new[] { typeof(RotatePlayerController), typeof(PlayerHealth), typeof(PlayerColor), typeof(PlayerMessenger),
            typeof(PlayerSoundSource), typeof(XboxController), typeof(RaycastController), typeof(MoveToPortal) })
            player.AddComponent(script);
        player.GetComponent<MoveToPortal>().animationTime = 1;
        // The aim's rays leave out the "Ignore Raycast" layer that the shield colliders stand on.
        RaycastController aim = player.GetComponent<RaycastController>();
        aim.mouseCollisionLayers = aim.playerCollisionLayers = ~(1 << IgnoreRaycast);

        GameObject robot = Make("Robot1", player.transform, typeof(MeshRenderer));
        // These are two named fades on the Robot1 mesh: out to alpha 0.2 at once, and back to 1
        // after a 0.2 s delay, each lasting 0.2 s. When both are played together, the fade back
        // starts just as the fade-out ends.
        Blink(robot, "PlayerBlinkOut", 0.2f, 0f);
        Blink(robot, "PlayerBlinkIn", 1f, 0.2f);
        Make("PlayerCollider", player.transform, typeof(BoxCollider)).GetComponent<Collider>().isTrigger = true;

        GameObject shield = Make("ShieldWeapon", player.transform, typeof(ActivateShield));
        // The ShieldWeapon trigger box spans 6 by 2 by 6 around the Player, far wider than the
        // unit front Shield box placed 1.5 ahead.
        shield.transform.localScale = new Vector3(6, 2, 6);
        shield.AddComponent<BoxCollider>().isTrigger = true;
        shield.tag = Tags.canAbsorbShield;
        shield.layer = IgnoreRaycast;
        GameObject front = Make(Tags.shield, player.transform, typeof(BoxCollider));
        front.transform.localPosition = new Vector3(0, 0, 1.5f);
        front.GetComponent<Collider>().isTrigger = true;
        front.tag = Tags.shield;
        front.layer = IgnoreRaycast;
        return player;
    }

    static void Blink(GameObject robot, string name, float alpha, float delay)
    {
        // Each call adds a separate iTweenEvent, told apart only by tweenName so that
        // iTweenEvent.GetEvent can find it.
        iTweenEvent blink = robot.AddComponent<iTweenEvent>();
        blink.tweenName = name;
        blink.type = iTweenEvent.TweenType.FadeTo;
        blink.values = iTween.Hash("alpha", alpha, "time", 0.2f, "delay", delay);
    }

    /// <summary>A solid box whose top is at y = 0.</summary>
    public static GameObject Ground(Vector3 center, Vector3 size)
    {
        GameObject ground = Make("Ground", null, typeof(BoxCollider));
        // The box is lowered by half its height so its top lies at center.y. Level1's center (0,
        // 0, 5) with size (10, 1, 30) puts the box at y = -0.5, its top at 0, and its length from
        // z = -10 to 20.
        ground.transform.position = center - new Vector3(0, size.y / 2, 0);
        ground.transform.localScale = size;
        return ground;
    }

    public static void Level1()
    {
        Player(new Vector3(0, 1, 0));
        Ground(new Vector3(0, 0, 5), new Vector3(10, 1, 30));
        GameObject portal = Make("Portal");
        portal.transform.position = new Vector3(0, 0, 10);
        // The Goal sits one unit above the portal, at world (0, 1, 10). That is level with the
        // Player at (0, 1, 0), 10 ahead along z and still over the ground.
        GameObject goal = Make(RequiredObj.Goal, portal.transform, typeof(BoxCollider), typeof(Goal));
        goal.transform.localPosition = new Vector3(0, 1, 0);
        goal.GetComponent<Collider>().isTrigger = true;
        // With the scene list from Managers, 2 maps to "Level2".
        goal.GetComponent<Goal>().nextLevel = 2;
    }

    /// <summary>Blank prefabs the scripts load by path.</summary>
    public static void Prefabs()
    {
        // The path is the key the scripts load by; the object itself is a blank one named
        // WinParticle.
        Resources.Add("Prefabs/Particle/Feedback/WinParticle", new GameObject("WinParticle"));
    }
}
