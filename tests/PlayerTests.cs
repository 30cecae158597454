/*
 * Runs scripted play sessions in Level1 and checks player movement, camera orbit, health, colour
 * platforms, absorbing and using powers, aiming, the absorbed-power display and power effects.
 * Each test builds its scene through the Level helper, which loads the level, adds the managers,
 * the player and usually a ground slab, runs the test's own setup lambda and then one step. Tests
 * then set simulated input, advance a whole number of steps and assert on component state, on
 * whether objects still exist and on the text returned by Log. Power and Prefab build absorbable
 * objects and register the prefabs that get cloned, and tests find those copies by their "(Clone)"
 * names. LightOf, PressShield and Fire wrap the lookups and input sequences that several tests
 * share.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// J13-J24: the player and the powers.
public class PlayerTests : Game
{
    /// <summary>
    /// Set inside Level's load callback, so it only refers to the current test's player once Level
    /// has run.
    /// </summary>
    GameObject player;

    /// <summary>
    /// The extra setup runs last inside the load callback, so it can already use the player field
    /// and the ground. Passing ground false leaves the player without a floor, which the in-the-air
    /// jump test needs. Because of the single step after loading, the J20 and J21 tests can assert
    /// absorption as soon as Level returns.
    /// </summary>
    void Level(System.Action extra = null, bool ground = true)
    {
        Load("Level1", () =>
        {
            Scenes.Managers();
            player = Scenes.Player(new Vector3(0, 1, 0));
            if (ground) Scenes.Ground(Vector3.zero, new Vector3(40, 1, 40));
            if (extra != null) extra();
        });
        Steps(1);
    }

    static GameObject Prefab(string name, params System.Type[] components)
    {
        // The returned object stays in the scene under its own name. Copies of it are found by the
        // "(Clone)" suffix, for example "CanAbsorb(Clone)" in J18.
        GameObject go = Scenes.Make(name, null, components);
        // The object is registered under the key "Prefabs/" plus its name, so repeated calls with
        // the same name register the same key again.
        Resources.Add("Prefabs/" + name, go);
        return go;
    }

    /// <summary>A power object under a holder; its children carry lights at the indices the
    /// controllers read (the jump power's light is its holder's second child).</summary>
    static GameObject Power(System.Type controller, string name, Vector3 at)
    {
        // The power and its light hang under this holder, so moving the holder moves both
        // together, as J18 does through power.transform.parent.
        GameObject holder = Scenes.Make(name + " Holder");
        holder.transform.position = at;
        GameObject power = Scenes.Make(name, holder.transform, typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody), typeof(PowerSoundSource));
        // A kinematic body is not moved by gravity, so the power stays where its holder places it.
        power.rigidbody.isKinematic = true;
        Scenes.Make("Light", holder.transform, typeof(Light));
        // These five Part lights are the power's children. LightOf reads Part1 for the repel power
        // and Part2 for the others.
        for (int i = 0; i < 5; i++) Scenes.Make("Part" + i, power.transform, typeof(Light));
        Component script = power.AddComponent(controller);
        // The fields are set by reflection because the controller type is only known at run time.
        // GetField returns null if the type has no public field with that name, and this line then
        // throws.
        controller.GetField("canAbsorbParticle").SetValue(script, Prefab("CanAbsorb").transform);
        controller.GetField("Attractor").SetValue(script, Prefab("Attractor"));
        return power;
    }

    static Light LightOf(GameObject power)
    {
        // The holder's child 0 is the power and child 1 is the "Light" made after it, so the jump
        // power reads the holder's light.
        if (power.GetComponent<JumpAbsorbController>()) return power.transform.parent.GetChild(1).GetComponent<Light>();
        // For any other controller this reads one of the power's own Part lights: Part1 for repel
        // and Part2 otherwise. For example, the attract and swap powers read Part2.
        return power.transform.GetChild(power.GetComponent<RepelAbsorbController>() ? 1 : 2).GetComponent<Light>();
    }

    static void PressShield()
    {
        // Holds the shield button for two steps, then releases it and steps once. This gives one
        // full press, which J18 repeats to show that each press absorbs once.
        Input.SetButton(Tags.UseShield, true);
        Steps(2);
        Input.SetButton(Tags.UseShield, false);
        Steps(1);
    }

    static void Fire(bool down)
    {
        // The single step after the button change lets the listeners react before the caller makes
        // its assertions.
        Input.SetButton(Tags.UsePower, down);
        Steps(1);
    }

    [Fact]
    public void J13_Player_walks_on_the_ground_jumps_and_turns_to_the_mouse()
    {
        Level();
        // Twenty steps are enough for the player to drop from y 1 and rest at y 0.5 on the ground
        // slab.
        Steps(20);
        Assert.Equal(0.5f, player.transform.position.y, 3);
        Assert.True(player.GetComponent<CharacterController>().isGrounded);

        // Full forward input for 50 steps is expected to move the player exactly 6 units along z
        // with no sideways drift.
        Input.SetAxis("Vertical", 1);
        Steps(50);
        Assert.Equal(new Vector3(0, 0.5f, 6), player.transform.position);
        Input.SetAxis("Horizontal", 1);
        Steps(50);
        // The second leg is checked only as a straight-line distance of 6, so its direction does
        // not matter.
        Assert.Equal(6f, Vector3.Distance(new Vector3(0, 0.5f, 6), player.transform.position), 2);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 0);

        // Log is called once before the jump, so the later Log() call is compared against what the
        // jump produced.
        Log();
        // Setting the flag directly starts a jump. After 10 steps the player is expected above y
        // 1.5, and after 100 more steps it is back at rest at y 0.5.
        player.GetComponent<RotatePlayerController>().jumping = true;
        Steps(10);
        Assert.Contains("Sound: JUMP", Log());
        Assert.True(player.transform.position.y > 1.5f);
        Steps(100);
        Assert.Equal(0.5f, player.transform.position.y, 3);

        // The target is 5 units along +x at the player's height. A dot product above 0.99 means
        // the forward vector is within about 8 degrees of +x.
        Vector3 target = player.transform.position + new Vector3(5, 0, 0);
        Input.mousePosition = Camera.main.WorldToScreenPoint(target);
        Steps(100);
        Assert.True(Vector3.Dot(player.transform.forward, Vector3.right) > 0.99f);

        // In controller mode the Mouse X axis turns the player instead of the cursor. A value of
        // -1 for 100 steps is expected to face it to -x and give a negative offset.
        LoadingScreenController.isUsingController = true;
        Input.SetAxis("Mouse X", -1);
        Steps(100);
        Assert.True(Vector3.Dot(player.transform.forward, Vector3.left) > 0.99f);
        Assert.True(player.GetComponent<XboxController>().GetOffSet().x < 0);
    }

    [Fact]
    public void J14_Camera_orbits_the_player_and_movement_follows_its_yaw_inverted_on_option()
    {
        Level();
        Transform camera = Camera.main.transform;
        // Fifty steps of RotateE are expected to swing the camera's yaw to 90 degrees.
        Input.SetAxis("RotateE", 1);
        Steps(50);
        Input.SetAxis("RotateE", 0);
        Assert.Equal(90f, camera.eulerAngles.y, 0);
        // The offset is measured from the player's ground-level point, so (-10, 10.5, 0) means 10
        // units toward -x and 10.5 up, behind a player facing +x.
        Assert.Equal(new Vector3(-10, 10.5f, 0), camera.position - new Vector3(player.transform.position.x, 0, player.transform.position.z));
        Input.SetAxis("Vertical", 1);
        Steps(50);
        Input.SetAxis("Vertical", 0);
        // The same forward input that moved the player along z in J13 now moves it 6 units along
        // x, so movement follows the camera's yaw.
        Assert.Equal(6f, player.transform.position.x, 2);
        Assert.Equal(0f, player.transform.position.z, 2);

        // This option flag is static, and with it set a further 100 steps of RotateE are expected
        // to leave the yaw at 270 degrees.
        LevelManager.isInvertedCameraRotation = true;
        Input.SetAxis("RotateE", 1);
        Steps(100);
        Assert.Equal(270f, camera.eulerAngles.y, 0);
    }

    [Fact]
    public void J15_Damage_lowers_health_flashes_and_the_bar_follows()
    {
        Image bar = null;
        Text text = null;
        Level(() =>
        {
            // The bar's parent sits at x 300, and the bar under it is 200 wide.
            GameObject parent = Scenes.Make("HealthBarParent", null, typeof(RectTransform));
            parent.transform.position = new Vector3(300, 50, 0);
            GameObject health = Scenes.Make("HealthBar", parent.transform, typeof(RectTransform), typeof(Image));
            ((RectTransform)health.transform).sizeDelta = new Vector2(200, 20);
            text = Scenes.Make("HealthText", parent.transform, typeof(Text)).GetComponent<Text>();
            bar = health.GetComponent<Image>();
            health.AddComponent<HealthBarController>();
        });
        PlayerHealth playerHealth = player.GetComponent<PlayerHealth>();
        // Playing the empty fade state first shows that the damage itself sets the fader's flag.
        GameObject.Find("HealthFader").GetComponent<Animator>().Play("HealthFadeEmpty");
        // Taking 25 damage from a full 100 leaves 75, which the text reads back as "Health : 75 /
        // 100".
        playerHealth.TakeDamage(25);
        Steps(1);
        Assert.Equal(75f, playerHealth.currentHealth);
        Assert.True(GameObject.Find("HealthFader").GetComponent<Animator>().GetBool("isDamaged"));
        Assert.True(GameObject.Find("HealthBarFlash").GetComponent<Animator>().GetBool("isDamaged"));
        Assert.True(GameObject.Find("HealthBarBackground").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("HealthBarFadeIn"));
        Assert.Equal("Health : 75 / 100", text.text);
        // The expected 250 is the parent's 300 minus 50, which is a quarter of the 200 width and
        // matches the quarter of health lost.
        Assert.Equal(250f, bar.transform.position.x, 3);
        Assert.Equal(new Color(127 / 255f, 1, 0, 1), bar.color);

        // This damage is far more than the health remaining, and health is expected to stop at 0
        // instead of going negative.
        playerHealth.TakeDamage(500);
        Assert.Equal(0f, playerHealth.currentHealth);
    }

    GameObject ColorPlatform()
    {
        // The platform is a 4 by 4 trigger centred on the origin, where the player stands. It
        // alternates colours with a change time and delay of 1, starting white.
        GameObject platform = Scenes.Make("ColorPlatform", null, typeof(MeshRenderer), typeof(BoxCollider));
        platform.transform.position = new Vector3(0, 0.5f, 0);
        platform.transform.localScale = new Vector3(4, 1, 4);
        platform.GetComponent<Collider>().isTrigger = true;
        ColorPlatformLogic logic = platform.AddComponent<ColorPlatformLogic>();
        logic.alternateColors = true;
        logic.colorChangeTime = 1;
        logic.delayToNextColorChange = 1;
        logic.currentColor = "white";
        platform.AddComponent<ColorPlatformCheckCol>();
        return platform;
    }

    [Fact]
    public void J16_Colour_platform_cycles_and_hurts_a_player_of_another_colour()
    {
        ColorPlatformLogic platform = null;
        Level(() => platform = ColorPlatform().GetComponent<ColorPlatformLogic>());
        PlayerHealth health = player.GetComponent<PlayerHealth>();
        // The list starts with the platform's current colour. The loop steps until red, capped at
        // 2000 steps so a platform that never turns red ends the loop instead of hanging.
        List<string> colors = new List<string> { platform.currentColor };
        for (int i = 0; i < 2000 && platform.currentColor != "red"; i++) Engine.Step();
        // Health is still full after the white phase, so white did not hurt the default player.
        Assert.Equal(100f, health.currentHealth);
        Log();
        Steps(10);
        // Ten steps on red cost 10 health, one point per step.
        Assert.Equal(90f, health.currentHealth);
        string log = Log();
        // Split gives one more piece than there are matches, so a length minus one equal to 1
        // means exactly one DMG1 entry.
        Assert.Equal(1, log.Split("Sound: DMG1").Length - 1);
        Assert.Equal(1, log.Split("Sound: DMG2").Length - 1);

        // Records each change of colour until five entries exist. A white phase is expected
        // between the coloured ones.
        for (int i = 0; i < 1000 && colors.Count < 5; i++)
        {
            Engine.Step();
            if (colors[colors.Count - 1] != platform.currentColor) colors.Add(platform.currentColor);
        }
        Assert.Equal(new[] { "white", "red", "white", "green", "white" }, colors);

        // At x 10 the player is off the platform, which spans x -2 to 2, and every audio source on
        // it is expected to stop.
        player.transform.position = new Vector3(10, 0.5f, 0);
        Steps(1);
        foreach (AudioSource source in player.GetComponents<AudioSource>()) Assert.False(source.isPlaying);
    }

    [Fact]
    public void J16_White_never_hurts_and_a_matching_colour_is_safe()
    {
        ColorPlatformLogic platform = null;
        Level(() => platform = ColorPlatform().GetComponent<ColorPlatformLogic>());
        PlayerHealth health = player.GetComponent<PlayerHealth>();
        // A red player passes the white and red phases with no loss, because white is harmless and
        // red matches. One step on green then costs one point.
        player.GetComponent<PlayerColor>().currentColor = "red";
        for (int i = 0; i < 2000 && platform.currentColor != "green"; i++) Engine.Step();
        Assert.Equal(100f, health.currentHealth);
        Steps(1);
        Assert.Equal(99f, health.currentHealth);
    }

    [Fact]
    public void J17_Fire1_broadcasts_the_absorbed_power_and_level_loads_drop_listeners()
    {
        Level();
        GameObject power = Scenes.Make("Absorbed");
        List<string> heard = new List<string>();
        // The listeners record each event with its kind and the object's name, so the order of
        // entries can be checked.
        Messenger.AddListener<GameObject>("use power", o => heard.Add("use " + o.name));
        Messenger.AddListener<GameObject>("use power mouse up", o => heard.Add("up " + o.name));
        Messenger.Broadcast("absorb power", power);
        // Broadcasting "absorb power" directly, with no shield press, is enough to set the
        // player's absorbed object.
        Assert.Same(power, player.GetComponent<PlayerMessenger>().absorbedObject);

        Fire(true);
        // Pressing the fire button sends one "use" event, and releasing it adds the "up" event as
        // the second entry.
        Assert.Equal(new[] { "use Absorbed" }, heard);
        Fire(false);
        Assert.Equal("up Absorbed", heard[1]);
        heard.Clear();
        // A half value on the UsePower axis also sends a "use" event, without any "up" event.
        Input.SetAxis(Tags.UsePower, 0.5f);
        Steps(1);
        Assert.Equal(new[] { "use Absorbed" }, heard);

        heard.Clear();
        // After the level reloads, the same broadcast reaches neither listener.
        Application.LoadLevel("Level1");
        Messenger.Broadcast("use power", power);
        Assert.Empty(heard);
    }

    [Theory]
    [InlineData(typeof(AttractAbsorbController), "Attract")]
    [InlineData(typeof(RepelAbsorbController), "Repel")]
    [InlineData(typeof(SwapAbsorbController), "Swap")]
    [InlineData(typeof(JumpAbsorbController), "Jump")]
    public void J18_The_shield_in_range_absorbs_a_power_once_per_press(System.Type controller, string name)
    {
        GameObject power = null;
        // The power starts at z 10. After 250 steps, its light is expected to stay between 0 and
        // 0.3 for each of the next 100 steps while it is out of range.
        Level(() => power = Power(controller, name, new Vector3(0, 1, 10)));
        Light light = LightOf(power);
        ActivateShield shield = GameObject.Find("ShieldWeapon").GetComponent<ActivateShield>();
        List<GameObject> absorbed = new List<GameObject>();
        Messenger.AddListener<GameObject>("absorb power", o => absorbed.Add(o));
        Steps(250);
        for (int i = 0; i < 100; i++)
        {
            Engine.Step();
            Assert.InRange(light.intensity, 0f, 0.3f);
        }

        Log();
        // Moving the holder to z 2.5 brings the power into range. Within one step this lights it
        // fully, plays the in-range sound and spawns a CanAbsorb copy.
        power.transform.parent.position = new Vector3(0, 1, 2.5f);
        Steps(1);
        Assert.Equal(1f, light.intensity);
        Assert.Contains("Sound: WITHINRANGEACTIVATE", Log());
        Assert.NotNull(GameObject.Find("CanAbsorb(Clone)"));
        Steps(5);
        // Being in range for five steps does not absorb the power without a shield press.
        Assert.Empty(absorbed);

        // One press absorbs the power exactly once, plays the success sound, spawns an Attractor
        // copy and makes the shield not collidable.
        PressShield();
        Assert.Equal(new[] { power }, absorbed);
        Assert.Contains("Sound: ABSORBSUCCESS", Log());
        Assert.NotNull(GameObject.Find("Attractor(Clone)"));
        Assert.False(shield.IsCollidable);
        Assert.Same(power, player.GetComponent<PlayerMessenger>().absorbedObject);
        Renderer robot = GameObject.Find("Robot1").renderer;
        Steps(8);
        // The robot's alpha is expected to dip below 0.5 within 8 steps and return to 1 by 38
        // steps.
        Assert.True(robot.material.color.a < 0.5f);
        Steps(30);
        Assert.Equal(1f, robot.material.color.a, 3);

        Steps(10);
        Assert.Single(absorbed);
        // A second press, 48 steps after the first, absorbs the same power again, so the count
        // grows to 2.
        PressShield();
        Assert.Equal(2, absorbed.Count);

        // Moving the power back out to z 10 is expected to dim its light to nearly 0 within one
        // step.
        power.transform.parent.position = new Vector3(0, 1, 10);
        Steps(1);
        Assert.InRange(light.intensity, 0f, 0.01f);
    }

    [Fact]
    public void J19_Jump_power_makes_the_grounded_player_jump_until_it_wears_off()
    {
        JumpAbsorbController jump = null;
        Level(() =>
        {
            jump = Power(typeof(JumpAbsorbController), "Jump", new Vector3(0, 1, 2.5f)).GetComponent<JumpAbsorbController>();
            // The jump power's reset value is set to 1 for this test.
            jump.reset = 1;
        });
        // These 20 steps let the player land before the press, as in J13.
        Steps(20);
        PressShield();
        Assert.True(jump.isAbsorbed);
        Log();
        Fire(true);
        Fire(false);
        // Five steps after the fire button is pressed and released, the player is expected above y
        // 1 and the jump sound is logged.
        Steps(5);
        Assert.Contains("Sound: JUMP", Log());
        Assert.True(player.transform.position.y > 1f);
        Steps(35);
        Assert.True(jump.isAbsorbed); // the cooldown clock that ran before does not shorten it
        // The power is still absorbed 40 steps after firing and has worn off 15 steps later.
        Steps(15);
        Assert.False(jump.isAbsorbed);
    }

    [Fact]
    public void J19_Jump_power_is_ignored_in_the_air()
    {
        GameObject jump = null;
        // With no ground the player keeps falling. The power is placed at z 20, so the test
        // absorbs it by broadcast instead of with the shield.
        Level(() => jump = Power(typeof(JumpAbsorbController), "Jump", new Vector3(0, 1, 20)), ground: false);
        Messenger.Broadcast("absorb power", jump);
        Fire(true);
        Assert.False(player.GetComponent<RotatePlayerController>().jumping);
    }

    [Fact]
    public void J20_Colour_power_turns_the_player_green_while_held_and_fades_its_sphere()
    {
        GameObject color = null;
        Level(() =>
        {
            // The sphere prefab is green with alpha 0, so its copy starts invisible.
            GameObject sphere = Prefab("ColorSphere", typeof(MeshRenderer));
            sphere.renderer.material.color = new Color(0, 1, 0, 0);
            color = Scenes.Make("Color", null, typeof(BoxCollider));
            color.transform.position = new Vector3(0, 1, 2);
            for (int i = 0; i < 5; i++) Scenes.Make("Part" + i, color.transform, typeof(Light));
            AbsorbableColor script = color.AddComponent<AbsorbableColor>();
            script.ColorSphere = sphere.transform;
            script.canAbsorbParticle = Prefab("CanAbsorb").transform;
            script.Attractor = Prefab("Attractor");
            // The sphere's fade is expected to reach about half alpha in 30 steps and zero alpha
            // after 50 steps.
            script.fadeInOutTimerLimit = 0.5f;
        });
        // The colour object at z 2 is absorbed during the step that Level runs, with no shield
        // press.
        Assert.True(color.GetComponent<AbsorbableColor>().isAbsorbed);
        Assert.Same(color, player.GetComponent<PlayerMessenger>().absorbedObject);
        GameObject sphereClone = GameObject.Find("ColorSphere(Clone)");
        // Until the power is used, the sphere copy is parked at Out.outOfBounce().
        Assert.Equal(Out.outOfBounce(), sphereClone.transform.position);

        // Holding UsePower for 30 steps is expected to turn the player green, place the sphere on
        // the player and raise its alpha to about 0.5.
        Input.SetButton(Tags.UsePower, true);
        Steps(30);
        Assert.Equal("green", player.GetComponent<PlayerColor>().currentColor);
        Assert.Equal(player.transform.position, sphereClone.transform.position);
        Assert.Equal(0.5f, sphereClone.renderer.material.color.a, 1);
        Assert.Contains("Sound: ACTIVATECOLOR", Log());

        // Releasing the button resets the player's colour to "blank" at once. Fifty more steps
        // fade the sphere out and park it again.
        Fire(false);
        Assert.Equal("blank", player.GetComponent<PlayerColor>().currentColor);
        Steps(50);
        Assert.Contains("Sound: DEACTIVATECOLOR", Log());
        Assert.Equal(0f, sphereClone.renderer.material.color.a, 1);
        Assert.Equal(Out.outOfBounce(), sphereClone.transform.position);
    }

    [Fact]
    public void J21_Orbs_colour_the_player_and_the_plain_absorb_answers_its_own_events()
    {
        GameObject orb = null;
        AbsorbController plain = null;
        Level(() =>
        {
            // The orb is placed at z 20, well away from the player.
            orb = Scenes.Make("Orb", null, typeof(ParticleSystem));
            orb.transform.position = new Vector3(0, 1, 20);
            orb.AddComponent<ColorOrbCheckCol>().OrbColor = "red";
            GameObject box = Scenes.Make("Plain", null, typeof(BoxCollider));
            box.transform.position = new Vector3(0, 1, 2);
            plain = box.AddComponent<AbsorbController>();
        });
        // SendMessage calls the orb's collision handler directly with the shield object, so no
        // particle has to hit anything.
        orb.SendMessage("OnParticleCollision", GameObject.Find(Tags.shield));
        Assert.Equal("red", player.GetComponent<PlayerColor>().currentColor);
        Steps(1);
        // The orb is gone one step after it colours the player, and Unity's bool conversion is
        // false for a destroyed object.
        Assert.False(orb);

        // The plain box at z 2 is absorbed during Level's step, and its own handlers log the use
        // and the release with its name.
        Assert.True(plain.isAbsorbed);
        Assert.Same(plain.gameObject, player.GetComponent<PlayerMessenger>().absorbedObject);
        Log();
        Fire(true);
        Assert.Contains("Power Used: Plain", Log());
        Fire(false);
        Assert.Contains("Power Used Mouse Up: Plain", Log());
        // Once the absorbed object is destroyed, pressing fire logs nothing.
        Object.Destroy(plain.gameObject);
        Steps(1);
        Log();
        Fire(true);
        Assert.DoesNotContain("Power Used", Log());
    }

    [Fact]
    public void J21_Use_power_events_naming_another_object_are_ignored()
    {
        AbsorbController plain = null;
        JumpAbsorbController jump = null;
        Level(() =>
        {
            plain = Scenes.Make("Plain", null, typeof(BoxCollider)).AddComponent<AbsorbController>();
            plain.transform.position = new Vector3(0, 1, 30);
            jump = Power(typeof(JumpAbsorbController), "Jump", new Vector3(0, 1, 20)).GetComponent<JumpAbsorbController>();
        });
        Log();
        // The event names a new object that was never absorbed, so neither the plain controller
        // nor the jump power reacts.
        Messenger.Broadcast("use power", Scenes.Make("Other"));
        Assert.DoesNotContain("Power Used", Log());
        Assert.False(player.GetComponent<RotatePlayerController>().jumping);
    }

    [Fact]
    public void J22_Aiming_picks_the_object_under_the_cursor_unless_a_wall_blocks_it()
    {
        GameObject box = null, wall = null;
        Level(() =>
        {
            box = Scenes.Make("Box", null, typeof(BoxCollider));
            // The box at x 5 is tagged as an AI object. The wall at x 2.5 lies between it and the
            // player, and it is 0.5 thick and 3 by 3.
            box.transform.position = new Vector3(5, 0.5f, 0);
            box.tag = Tags.aiObject;
            wall = Scenes.Make("Wall", null, typeof(BoxCollider));
            wall.transform.position = new Vector3(2.5f, 0.5f, 0);
            wall.transform.localScale = new Vector3(0.5f, 3, 3);
            wall.tag = Tags.groundWall;
            // The wall starts inactive, so the first ray reaches the box.
            wall.SetActive(false);
        });
        RaycastController aim = player.GetComponent<RaycastController>();
        // With the cursor on the box, hovering sets currentThinMan, pressing fire selects the box
        // and releasing clears the selection.
        Input.mousePosition = Camera.main.WorldToScreenPoint(box.transform.position);
        Steps(1);
        Assert.Same(box, aim.currentThinMan);
        Fire(true);
        Assert.Same(box, aim.selectedThinMan);
        Fire(false);
        Assert.Null(aim.selectedThinMan);
        Assert.True(aim.RayCastSuccess(box));

        // With the wall active, the ray hits the wall instead. This clears currentThinMan, marks
        // the player as blocked and makes the check on the box fail.
        wall.SetActive(true);
        Steps(30); // the Player turns to face the cursor; its own shield must not hide the wall
        Assert.True(Vector3.Dot(player.transform.forward, Vector3.right) > 0.99f);
        Assert.Same(wall, aim.playerObjectHit);
        Assert.Null(aim.currentThinMan);
        Assert.True(aim.isPlayerBlocked);
        Assert.False(aim.RayCastSuccess(box));
    }

    [Fact]
    public void J23_Absorbed_power_is_shown_spinning_with_its_aura_and_debug_name()
    {
        GameObject power = null;
        GUIDisplayObjectSelector gui = null;
        GameObject outline = null;
        GUIText debug = null;
        Level(() =>
        {
            power = Power(typeof(AttractAbsorbController), "Attract", new Vector3(0, 1, 2.5f));
            GameObject master = Scenes.Make("Attract", null, typeof(Rigidbody));
            Scenes.Make("Text", master.transform, typeof(TextMesh));
            Scenes.Make("ParticleAura", master.transform, typeof(ParticleSystem));
            Scenes.Make("Cylinder", master.transform, typeof(MeshRenderer));
            // The master prefab is registered at the path whose copy becomes the displayed object.
            // Its Text, ParticleAura and Cylinder children are checked after absorption.
            Resources.Add("Prefabs/Objects/Absorbable Objects/Master/Attract", master);
            gui = Scenes.Make(RequiredObj.Obj).AddComponent<GUIDisplayObjectSelector>();
            Scenes.Make("3DGUICamera", gui.transform, typeof(Camera));
            GameObject thinMan = Scenes.Make("ThinMan");
            Scenes.Make("Aura", thinMan.transform, typeof(ParticleSystem), typeof(ThinManAuraColor));
            outline = Scenes.Make("Outline", thinMan.transform, typeof(MeshRenderer));
            // Before anything is absorbed, the debug text reports "None" after the frame-rate
            // line.
            debug = Scenes.Make("Debug", null, typeof(DisplayText)).GetComponent<GUIText>();
        });
        Steps(1);
        Assert.Equal("FPS: 50\nAbsorbed object: None", debug.text);

        // The press absorbs the attract power at z 2.5. Its displayed copy is expected on layer 10
        // throughout, kinematic, with its text blanked to a space, its aura off, its cylinder
        // hidden, at y -4.5 and with an outline turned red.
        PressShield();
        GameObject shown = gui.displayedObj;
        Assert.Equal("Attract(Clone)", shown.name);
        Assert.All(shown.GetComponentsInChildren<Transform>(true), t => Assert.Equal(10, t.gameObject.layer));
        Assert.True(shown.rigidbody.isKinematic);
        Assert.Equal(" ", shown.transform.FindChild("Text").GetComponent<TextMesh>().text);
        Assert.False(shown.transform.FindChild("ParticleAura").particleSystem.enableEmission);
        Assert.False(shown.transform.FindChild("Cylinder").renderer.enabled);
        Assert.Equal(-4.5f, shown.transform.position.y);
        Assert.Equal(2.1f, gui.transform.FindChild("3DGUICamera").camera.orthographicSize);
        Assert.Equal(Color.red, outline.renderer.material.GetColor("_OutlineColor"));
        Assert.Equal("FPS: 50\nAbsorbed object: Attract", debug.text);
        float turned = shown.transform.eulerAngles.y;
        // Forty-five steps add 90 degrees of yaw, which is 2 degrees per step.
        Steps(45);
        Assert.Equal(turned + 90f, shown.transform.eulerAngles.y, 0);

        // After the second press the earlier displayed copy no longer exists.
        PressShield();
        Assert.False(shown);
        // F5 is held for one step and then released, and two steps later the debug text is empty.
        Input.SetKey(KeyCode.F5, true);
        Steps(1);
        Input.SetKey(KeyCode.F5, false);
        Steps(2);
        Assert.Equal("", debug.text);
    }

    [Theory]
    [InlineData(typeof(RepelAbsorbController), 0, 0, 255)]
    [InlineData(typeof(SwapAbsorbController), 190, 35, 232)]
    [InlineData(typeof(JumpAbsorbController), 255, 255, 255)]
    public void J23_Aura_takes_the_colour_of_the_power_type(System.Type controller, byte r, byte g, byte b)
    {
        GameObject power = null, outline = null;
        Level(() =>
        {
            // The power is placed at z 30, out of range, so it is absorbed by broadcast.
            power = Power(controller, "Power", new Vector3(0, 1, 30));
            GameObject thinMan = Scenes.Make("ThinMan");
            Scenes.Make("Aura", thinMan.transform, typeof(ParticleSystem), typeof(ThinManAuraColor));
            outline = Scenes.Make("Outline", thinMan.transform, typeof(MeshRenderer));
        });
        Messenger.Broadcast("absorb power", power);
        Steps(1);
        // Color32 bytes convert by dividing each by 255, so for example 190 becomes about 0.745 in
        // the expected outline colour.
        Assert.Equal((Color)new Color32(r, g, b, 255), outline.renderer.material.GetColor("_OutlineColor"));
    }

    [Theory]
    [InlineData(typeof(AttractEffect), new[] { 0, 2 })]
    [InlineData(typeof(RepelEffect), new[] { 0, 2 })]
    [InlineData(typeof(SwapEffect), new[] { 0, 0 })]
    [InlineData(typeof(JumpEffect), new[] { 0 })]
    [InlineData(typeof(ColorEffect), new[] { 0 })]
    public void J24_Power_effect_homes_on_the_player_shrinking_and_vanishes(System.Type type, int[] path)
    {
        GameObject effect = null;
        Level(() =>
        {
            // The effect is a trigger with no gravity, starting at (0, 3, 8), with a tall 1 by 4
            // by 1 box.
            effect = Scenes.Make("Effect", null, typeof(Rigidbody), typeof(BoxCollider));
            effect.transform.position = new Vector3(0, 3, 8);
            effect.rigidbody.useGravity = false;
            effect.GetComponent<BoxCollider>().isTrigger = true;
            effect.GetComponent<BoxCollider>().size = new Vector3(1, 4, 1);
            GameObject first = Scenes.Make("First", effect.transform);
            for (int i = 0; i < 3; i++) Scenes.Make("Part" + i, first.transform);
            // The controller type is only known at run time, so sizeDiff is set through reflection
            // on the added component.
            type.GetField("sizeDiff").SetValue(effect.AddComponent(type), 0.05f);
        });
        Transform part = effect.transform;
        // The path chooses which transform must shrink to zero. [0, 2] reaches First/Part2, [0, 0]
        // reaches First/Part0, and [0] reaches First itself.
        foreach (int index in path) part = part.GetChild(index);
        Quaternion last = effect.transform.rotation;
        float largestTurn = 0f;
        bool shrunk = false;
        // The loop stops once the effect is destroyed or after 300 steps. Meanwhile it tracks the
        // largest rotation change in a single step and whether the chosen part ever reached zero
        // scale.
        for (int i = 0; i < 300 && effect; i++)
        {
            largestTurn = Mathf.Max(largestTurn, Quaternion.Angle(last, effect.transform.rotation));
            last = effect.transform.rotation;
            shrunk |= part.localScale == Vector3.zero;
            Engine.Step();
        }
        Assert.False(effect);
        Assert.True(shrunk);
        // The effect must turn by at least 1 degree in some step but never more than about 20, so
        // it steers instead of snapping.
        Assert.InRange(largestTurn, 1f, 20.01f);
    }

    [Fact]
    public void J24_Swap_effect_plays_its_systems_and_removes_itself_when_they_stop()
    {
        GameObject effect = null, playerEffect = null;
        // This test loads the level directly without Level, so no player, managers or ground
        // exist.
        Load("Level1", () =>
        {
            effect = Scenes.Make("SwapEffect");
            playerEffect = Scenes.Make("PlayerSwapEffect");
            foreach (GameObject owner in new[] { effect, playerEffect })
            {
                for (int i = 0; i < 2; i++)
                {
                    ParticleSystem system = Scenes.Make("System" + i, owner.transform, typeof(ParticleSystem)).particleSystem;
                    system.loop = false;
                    // Each owner gets two non-looping systems, one lasting 1 and one lasting 0.5.
                    system.duration = i == 0 ? 1f : 0.5f;
                }
            }
            effect.AddComponent<UseSwapEffect>();
            playerEffect.AddComponent<UseSwapEffect>().playerEffect = true;
        });
        Steps(1);
        Assert.True(effect.GetComponentsInChildren<ParticleSystem>()[0].isPlaying);
        // The plain effect plays by itself, while the effect flagged as the player's one waits for
        // PlayEffect.
        Assert.False(playerEffect.GetComponentsInChildren<ParticleSystem>()[0].isPlaying);
        playerEffect.GetComponent<UseSwapEffect>().PlayEffect();
        Assert.True(playerEffect.GetComponentsInChildren<ParticleSystem>()[1].isPlaying);
        Steps(30);
        Assert.True(effect); // its first system still plays
        // The plain effect still exists after 31 steps and is gone after 56. The player's effect
        // is still there at the end.
        Steps(25);
        Assert.False(effect);
        Assert.True(playerEffect);
    }
}
