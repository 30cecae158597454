/*
 * Builds small scenes of level objects and checks them after stepping the engine frame by frame:
 * switches and gates, falling platforms, reset objects, tweens, tinted and moving scenery, the
 * info panel, volume sliders, the editor grid and the UI layout helpers. Each test builds its
 * scene inside the callback that Load runs and captures the objects it needs into locals from
 * there. It then steps and asserts on transforms, material colours, component flags and the
 * "Sound:" lines in the console log. A step is 0.02 s, as the rotation check in J28 works out (7.2
 * degrees a frame at 360 a second), so 50 frames make a second in the timings below.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// J25-J31, J33, J34: level objects, sound, the grid tool and layout.
public class LevelObjectTests : Game
{
    /// <summary>
    /// Gives the object a BoxCollider only when nothing Scenes.Make attached is already a Collider,
    /// so callers that pass no collider type still get a solid box.
    /// </summary>
    static GameObject Box(string name, Vector3 at, Vector3 scale, params System.Type[] components)
    {
        GameObject box = Scenes.Make(name, null, components);
        if (!box.GetComponent<Collider>()) box.AddComponent<BoxCollider>();
        box.transform.position = at;
        box.transform.localScale = scale;
        return box;
    }

    static GameObject AIObject(Vector3 at)
    {
        // Kinematic, so the crate stays wherever a test puts it instead of falling, and moves only
        // when its transform is set.
        GameObject box = Box("Crate", at, Vector3.one, typeof(Rigidbody));
        box.rigidbody.isKinematic = true;
        box.tag = Tags.aiObject;
        return box;
    }

    static ReceptacleController Switch(Vector3 at, GateController gate, SwitchLineManager line)
    {
        // The switch is a flat 2 x 0.5 x 2 box, so its top spans x and z from -1 to 1 around its
        // position.
        ReceptacleController receptacle = Box("Switch", at, new Vector3(2, 0.5f, 2), typeof(MeshRenderer)).AddComponent<ReceptacleController>();
        receptacle.gatesList.Add(gate);
        receptacle.distanceToFall = 0.5f;
        receptacle.activatedColor = Color.green;
        // With no line given, each switch gets its own new SwitchLineManager, so switches made
        // this way share no line.
        receptacle.switchManager = line ?? Scenes.Make("Line").AddComponent<SwitchLineManager>();
        return receptacle;
    }

    [Fact]
    public void J25_A_crate_on_the_switch_opens_the_gate_and_moving_it_off_closes_it()
    {
        ReceptacleController receptacle = null;
        GateController gate = null;
        GameObject crate = null;
        List<Renderer> segments = new List<Renderer>();
        // The gate slides 3 units down when open, the plate sinks 0.2, and the crate starts 1 unit
        // above the switch so that it drops onto it.
        Load("Level7", () =>
        {
            Scenes.Managers();
            GameObject gateObject = Scenes.Make("Gate");
            gateObject.transform.position = new Vector3(5, 1.5f, 0);
            gate = gateObject.AddComponent<GateController>();
            GateLogic logic = gateObject.AddComponent<GateLogic>();
            logic.animationTime = 0.5f;
            logic.dirDown = new Vector3(0, -3, 0);
            logic.dirUp = new Vector3(0, 3, 0);
            SwitchLineManager line = Scenes.Make("Line").AddComponent<SwitchLineManager>();
            // Segments are created in the order 2, 0, 1 so that the lit order has to come from
            // each SwitchLineController.index rather than from creation order; segments is then
            // filled in index order by name.
            foreach (int index in new[] { 2, 0, 1 })
                Scenes.Make("Segment" + index, line.transform, typeof(MeshRenderer), typeof(MeshCollider)).AddComponent<SwitchLineController>().index = index;
            for (int i = 0; i < 3; i++) segments.Add(GameObject.Find("Segment" + i).renderer);
            receptacle = Switch(new Vector3(0, 0.25f, 0), gate, line);
            PressurePlateSink plate = receptacle.gameObject.AddComponent<PressurePlateSink>();
            plate.animationTime = 0.2f;
            plate.dirDown = new Vector3(0, -0.2f, 0);
            plate.dirUp = new Vector3(0, 0.2f, 0);
            crate = AIObject(new Vector3(0, 1, 0));
        });
        List<Renderer> lit = new List<Renderer>();
        // Records each segment on the first frame its _TintColor turns green, so lit ends up in
        // the order the line lit them; 40 frames is 0.8 s.
        for (int i = 0; i < 40; i++)
        {
            Engine.Step();
            foreach (Renderer segment in segments)
                if (!lit.Contains(segment) && segment.material.GetColor("_TintColor") == Color.green) lit.Add(segment);
        }
        Assert.True(receptacle.isActivated);
        Assert.Equal(Color.green, receptacle.renderer.material.color);
        Assert.True(gate.isUnlocked);
        // Open gate: 1.5 plus the -3 of dirDown gives -1.5.
        Assert.Equal(new Vector3(5, -1.5f, 0), gate.transform.position);
        // Pressed plate: 0.25 plus the -0.2 of dirDown gives 0.05, compared to 3 decimals.
        Assert.Equal(0.05f, receptacle.transform.position.y, 3);
        Assert.Equal(segments, lit);
        Assert.Equal("Particles/Additive", segments[0].material.shader.name);
        string log = Log();
        Assert.Contains("Sound: SWITCHACTIVATED", log);
        Assert.Contains("Sound: GATEOPEN", log);

        // At x 3 the crate is off the switch, whose top ends at x 1.
        crate.transform.position = new Vector3(3, 1, 0);
        lit.Clear();
        for (int i = 0; i < 40; i++)
        {
            Engine.Step();
            foreach (Renderer segment in segments)
                if (!lit.Contains(segment) && segment.material.GetColor("_TintColor") == Color.red) lit.Add(segment);
        }
        Assert.False(receptacle.isActivated);
        Assert.False(gate.isUnlocked);
        Assert.Equal(new Vector3(5, 1.5f, 0), gate.transform.position);
        // The plate is back up by dirUp: 0.05 + 0.2 = 0.25.
        Assert.Equal(0.25f, receptacle.transform.position.y, 3);
        // Switching off runs the line the other way, so red shows in reverse index order; Reverse
        // changes segments in place, which is why it comes only after every earlier use of that
        // list.
        segments.Reverse();
        Assert.Equal(segments, lit);
        Assert.Contains("Sound: GATECLOSE", Log());
    }

    [Fact]
    public void J25_A_gate_with_two_switches_stays_shut_with_one_on()
    {
        GateController gate = null;
        // Both switches name the same gate in their gatesList; the gate is expected to count both
        // and to open only while each holds a crate.
        Load("Level7", () =>
        {
            Scenes.Managers();
            gate = Scenes.Make("Gate").AddComponent<GateController>();
            Switch(new Vector3(0, 0.25f, 0), gate, null);
            Switch(new Vector3(10, 0.25f, 0), gate, null);
            AIObject(new Vector3(0, 1, 0));
        });
        Steps(5);
        Assert.Equal(2, gate.switchesList.Count);
        Assert.False(gate.isUnlocked);
        // The second crate is made after the load, outside the build callback, and still lands on
        // the switch at x 10 within 5 frames.
        AIObject(new Vector3(10, 1, 0));
        Steps(5);
        Assert.True(gate.isUnlocked);
    }

    [Fact]
    public void J26_Falling_platform_shakes_blinks_falls_fades_and_respawns_carrying_what_stands_on_it()
    {
        GameObject platform = null, player = null, crate = null;
        Load("Level11", () =>
        {
            Scenes.Managers();
            player = Scenes.Player(new Vector3(0, 1, 0));
            platform = Box("Platform", new Vector3(0, -0.5f, 0), new Vector3(4, 1, 4), typeof(MeshRenderer));
            // A second, trigger collider on top; its 1 x 2 x 1 size is local, so with the 4 x 1 x
            // 4 scale it covers x and z from -2 to 2 and reaches the crate at 1.5.
            BoxCollider top = platform.AddComponent<BoxCollider>();
            top.isTrigger = true;
            top.size = new Vector3(1, 2, 1);
            FallingPlatformLogic logic = platform.AddComponent<FallingPlatformLogic>();
            logic.timeLimitToFall = 2;
            logic.vibrateLessMagnitude = 1;
            logic.vibrateMoreMagnitude = 2;
            logic.vibDir = new Vector3(0, 0, 0.02f);
            logic.fadeInTime = logic.fadeOutTime = 0.5f;
            logic.fallDirection = new Vector3(0, -5, 0);
            logic.fallTimeLimit = 0.5f;
            logic.afterFallDir = new Vector3(0, -2, 0);
            logic.blinkAlphaSlow = logic.blinkAlphaFast = 0.5f;
            logic.blinkAnimationTimeSlow = logic.blinkAnimationTimeFast = 0.25f;
            crate = AIObject(new Vector3(1.5f, 0.5f, 1.5f));
        });
        Material material = platform.renderer.material;
        Steps(40);
        // Standing on the platform parents both the player and the crate to it.
        Assert.Same(platform.transform, player.transform.parent);
        Assert.Same(platform.transform, crate.transform.parent);
        // After 0.8 s the tint is near yellow: high red and green, low blue.
        Assert.True(material.color.r > 0.9f && material.color.g > 0.8f && material.color.b < 0.3f);
        Steps(45);
        // At 85 frames (1.7 s) it has turned red but not moved, still short of the 2 s
        // timeLimitToFall.
        Assert.True(material.color.r > 0.9f && material.color.g < 0.3f);
        Assert.Equal(-0.5f, platform.transform.position.y, 3);
        Steps(45);
        // At 130 frames (2.6 s) it is below -4, so most of the -5 fallDirection has been applied
        // to its -0.5 start.
        Assert.True(platform.transform.position.y < -4f);
        Steps(20);
        Assert.True(material.color.a < 0.2f);
        Steps(40);
        // At 170 frames it is back at its start height with full alpha.
        Assert.Equal(-0.5f, platform.transform.position.y, 3);
        Assert.Equal(1f, material.color.a, 2);
    }

    [Fact]
    public void J27_A_reset_object_returns_after_its_delay_and_grows_back_with_physics_frozen()
    {
        GameObject crate = null;
        Load("Level5", () =>
        {
            crate = Scenes.Make("Crate", null, typeof(Rigidbody), typeof(MyItweenScale));
            crate.transform.position = new Vector3(2, 1, 3);
            crate.rigidbody.useGravity = false;
            crate.GetComponent<MyItweenScale>().amount = Vector3.one;
            crate.GetComponent<MyItweenScale>().time = 0.5f;
            Scenes.Make("SpawnParticle", crate.transform, typeof(ParticleSystem));
            crate.AddComponent<ResetPosition>().spawnDelay = 1;
        });
        // One step first so that the components have run their start-up before Reset is called.
        Steps(1);
        crate.GetComponent<ResetPosition>().Reset();
        Assert.Equal(10000f, crate.transform.position.y);
        // 45 frames is 0.9 s, still inside the 1 s spawnDelay, so the crate is still parked at
        // 10000.
        Steps(45);
        Assert.Equal(10000f, crate.transform.position.y);
        // Steps at most 10 more frames until the crate leaves the parked height, so the check does
        // not hang on the exact frame the delay ends.
        for (int i = 0; i < 10 && crate.transform.position.y > 100; i++) Engine.Step();
        Assert.Equal(new Vector3(2, 1, 3), crate.transform.position);
        Assert.True(crate.transform.FindChild("SpawnParticle").particleSystem.isPlaying);
        // Physics stays frozen while MyItweenScale grows the crate back over 0.5 s; 5 frames (0.1
        // s) in, its x scale lies between 0.1 and 0.9.
        Assert.True(crate.rigidbody.isKinematic);
        Steps(5);
        Assert.InRange(crate.transform.localScale.x, 0.1f, 0.9f);
        Assert.True(crate.rigidbody.isKinematic);
        Steps(30);
        // After 35 more frames (0.7 s) the 0.5 s scale tween has finished and the Rigidbody is no
        // longer kinematic.
        Assert.Equal(Vector3.one, crate.transform.localScale);
        Assert.False(crate.rigidbody.isKinematic);
    }

    [Fact]
    public void J28_Tweened_scenery_runs_its_loops()
    {
        GameObject spin = null, slide = null, fader = null, cycle = null, spring = null, clone = null, manual = null, automatic = null;
        // One scene holds one object per tween or fade component, and the asserts below are set at
        // chosen frame counts within each one's loop.
        Load("Level9", () =>
        {
            Scenes.Managers();
            spin = Scenes.Make("Spin");
            MyItweenRotate rotate = spin.AddComponent<MyItweenRotate>();
            rotate.amount = new Vector3(0, 1, 0);
            rotate.time = 1;
            slide = Scenes.Make("Slide");
            MyItweenTranslate translate = slide.AddComponent<MyItweenTranslate>();
            translate.dir = new Vector3(2, 0, 0);
            translate.animationTime = 1;
            translate.myObject = slide;
            fader = Scenes.Make("Fader", null, typeof(MeshRenderer));
            MyItweenFader fade = fader.AddComponent<MyItweenFader>();
            fade.targetAlpha = 0.5f;
            fade.delay = 1;
            fade.animationTime = 0.2f;
            cycle = Scenes.Make("Cycle", null, typeof(MeshRenderer));
            MyItweenTransFade transFade = cycle.AddComponent<MyItweenTransFade>();
            transFade.dir = new Vector3(0, 2, 0);
            transFade.fadeTime = 0.2f;
            transFade.transTime = 0.5f;
            spring = Scenes.Make("Spring", null, typeof(Rigidbody));
            spring.rigidbody.useGravity = false;
            ItweenJumpSpring jump = spring.AddComponent<ItweenJumpSpring>();
            jump.scaleDownAmount = new Vector3(1, 0.5f, 1);
            jump.jumpAmount = new Vector3(0, 1, 0);
            jump.jumpTime = jump.ScaleDownAndTranslateTime = 0.3f;
            GameObject parent = Scenes.Make("Thinman");
            parent.transform.position = new Vector3(3, 0, 0);
            clone = Scenes.Make("Clone", parent.transform, typeof(MeshRenderer), typeof(ThinmanCloneFader));
            clone.GetComponent<ThinmanCloneFader>().fadeInTimer = 0.5f;
            manual = Scenes.Make("Manual", null, typeof(MeshRenderer));
            manual.AddComponent<AppearAndDisappear>().fadeInOutTimerLimit2 = 0.2f;
            automatic = Scenes.Make("Automatic", null, typeof(MeshRenderer));
            AppearAndDisappear appear = automatic.AddComponent<AppearAndDisappear>();
            appear.automatic = true;
            appear.fadeInOutTimerLimit2 = 0.2f;
            appear.initialDelay = 0.5f;
            appear.delayBetweenFading = 1;
        });
        // The automatic fader starts fully transparent, set after the load but before the first
        // step.
        automatic.renderer.material.color = new Color(1, 1, 1, 0);
        Steps(1);
        // The clone is moved away before fadeIn; the assert after 12 frames shows it back at its
        // parent's (3, 0, 0).
        clone.transform.position = new Vector3(9, 9, 9);
        clone.GetComponent<ThinmanCloneFader>().fadeIn();
        manual.GetComponent<AppearAndDisappear>().fadeIn();
        Steps(12);
        Assert.Equal(0.5f, fader.renderer.material.color.a, 2);
        Assert.Equal(1f, cycle.renderer.material.color.a, 2);
        Assert.InRange(manual.renderer.material.color.a, 0.8f, 0.85f);
        Assert.Equal(new Vector3(3, 0, 0), clone.transform.position);
        Steps(14);
        // 360 degrees a second from the frame after Start: 26 frames of 7.2 degrees.
        Assert.Equal(26 * 7.2f, spin.transform.eulerAngles.y, 0);
        Assert.Equal(0f, clone.renderer.material.color.a);
        manual.GetComponent<AppearAndDisappear>().fadeOut();
        Steps(13);
        Assert.InRange(manual.renderer.material.color.a, 0f, 0.1f);
        Assert.Equal(2f, cycle.transform.position.y, 2);
        Assert.InRange(automatic.renderer.material.color.a, 0.7f, 0.8f);
        // Partway down toward the 0.5 y of scaleDownAmount, 40 frames in.
        Assert.True(spring.transform.localScale.y < 0.8f);
        Steps(11);
        // 51 frames (1.02 s) in, the slide has covered its dir of 2 along x in its 1 s
        // animationTime.
        Assert.Equal(2f, slide.transform.position.x, 2);
        Assert.Equal(0f, cycle.transform.position.y);
        Steps(5);
        // At 56 frames the spring has risen by its jumpAmount of 1 and played the JUMP sound.
        Assert.Equal(1f, spring.transform.position.y, 1);
        Assert.Contains("Sound: JUMP", Log());
        Steps(46);
        // At 102 frames (2.04 s) the slide is back at 0, so the translation runs there and back.
        Assert.Equal(0f, slide.transform.position.x, 1);
        Assert.Equal(0f, fader.renderer.material.color.a, 2);
        Assert.InRange(automatic.renderer.material.color.a, 0f, 0.1f);
    }

    [Fact]
    public void J28_Automatic_fades_wait_for_the_initial_delay()
    {
        AppearAndDisappear appear = null;
        Load("Level9", () =>
        {
            appear = Scenes.Make("Automatic", null, typeof(MeshRenderer)).AddComponent<AppearAndDisappear>();
            appear.automatic = true;
            appear.fadeInOutTimerLimit2 = 0.2f;
            appear.initialDelay = 1;
            appear.delayBetweenFading = 0.3f;
        });
        appear.renderer.material.color = new Color(1, 1, 1, 0);
        // With initialDelay 1, alpha is still 0 after 45 frames (0.9 s).
        Steps(45);
        Assert.Equal(0f, appear.renderer.material.color.a);
        // At 60 frames (1.2 s) the 0.2 s fade has started, so alpha is strictly between the ends.
        Steps(15);
        Assert.InRange(appear.renderer.material.color.a, 0.1f, 0.8f);
    }

    [Fact]
    public void J29_Moving_and_tinted_scenery()
    {
        GameObject hover = null, swap = null, red = null, blue = null, field = null, opacity = null, star = null, faint = null, tiles = null, bucket = null, grid = null, a = null, b = null, carrier = null, player = null;
        Load("Level9", () =>
        {
            player = Scenes.Player(new Vector3(0, 0.5f, 20));
            Scenes.Managers();
            hover = Scenes.Make("Hover");
            // The hover object rises 0.5 in local y; the asserts find it at 0.5 after 50 frames (1
            // s) and at 0 after 100 (2 s).
            hover.AddComponent<HoveringMovement>().amount = 0.5f;
            swap = Scenes.Make("SwapModel", null, typeof(SwapRotationController));
            // Two magnets, one per controller type, each with three Light children and a model
            // under the first Light; the attract model is expected red and the repel model blue
            // after one step.
            foreach (System.Type controller in new[] { typeof(AttractAbsorbController), typeof(RepelAbsorbController) })
            {
                GameObject magnet = Scenes.Make("Magnet");
                magnet.transform.position = new Vector3(0, 0, 50);
                Scenes.Make("Light", magnet.transform, typeof(Light));
                Scenes.Make("Light", magnet.transform, typeof(Light));
                Scenes.Make("Light", magnet.transform, typeof(Light));
                magnet.AddComponent<MeshRenderer>();
                magnet.AddComponent(controller);
                GameObject model = Scenes.Make("Model", magnet.transform.GetChild(0), typeof(MeshRenderer), typeof(MagnetColorController));
                if (controller == typeof(AttractAbsorbController)) red = model; else blue = model;
            }
            field = Scenes.Make("Field", null, typeof(Animator));
            opacity = Scenes.Make("Ring", field.transform, typeof(MeshRenderer), typeof(MagnetOpacityController));
            star = Scenes.Make("Star", null, typeof(ParticleSystem), typeof(Rigidbody), typeof(ShootingStar));
            star.rigidbody.useGravity = false;
            star.GetComponent<ShootingStar>().settime = 0.5f;
            faint = Scenes.Make("Faint", null, typeof(MeshRenderer), typeof(ReduceAlpha));
            faint.GetComponent<ReduceAlpha>().targetAlpha = 0.3f;
            tiles = Scenes.Make("Tiles", null, typeof(MeshRenderer));
            SetTiles setTiles = tiles.AddComponent<SetTiles>();
            setTiles.TileX = 2;
            setTiles.TileY = 3;
            bucket = Scenes.Make("Bucket", null, typeof(MeshRenderer), typeof(BucketColor));
            grid = Box("GridGround", new Vector3(0, 7, 0), Vector3.one, typeof(MeshRenderer), typeof(GridGroundController));
            a = Box("A", new Vector3(-10, 0, 0), Vector3.one, typeof(Rigidbody), typeof(MeshRenderer));
            a.rigidbody.isKinematic = true;
            // B rests half a unit above A, with a CollisionExclusion pointing at A; though B
            // carries the AI object tag, A's receptacle is expected to stay off.
            b = Box("B", new Vector3(-10, 0.5f, 0), Vector3.one);
            b.AddComponent<CollisionExclusion>().targetObject = a.transform;
            ReceptacleController receptacle = a.AddComponent<ReceptacleController>();
            receptacle.switchManager = Scenes.Make("Line").AddComponent<SwitchLineManager>();
            receptacle.distanceToFall = 1;
            b.tag = Tags.aiObject;
            // A 2 x 2 x 2 trigger around the player's start, which the player is expected to be
            // parented to within 10 frames.
            carrier = Box("ThinMan", new Vector3(0, 0.5f, 20), new Vector3(2, 2, 2), typeof(PlayerOnThinManOnPlatform));
            carrier.GetComponent<Collider>().isTrigger = true;
        });
        // The Pulse animation and the ring's transparent start are set before the first step; the
        // ring's alpha is expected above 0.9 at 10 frames and below 0.1 at 50.
        field.GetComponent<Animator>().Play("Pulse");
        opacity.renderer.material.color = new Color(1, 1, 1, 0);
        Steps(1);
        Assert.Equal(Color.red, red.renderer.material.color);
        Assert.Equal(Color.blue, blue.renderer.material.color);
        Assert.Equal(0.3f, faint.renderer.material.color.a, 3);
        Assert.Equal(new Vector2(2, 3), tiles.renderer.material.mainTextureScale);
        Assert.Equal(Color.green, bucket.renderer.material.color);
        Assert.Equal((Color)new Color32(255, 255, 255, 25), grid.renderer.material.color);
        Assert.False(grid.GetComponent<Collider>().enabled);
        // One step parks the star at height 100.
        Assert.Equal(100, star.transform.position.y);
        Steps(9);
        Assert.Same(carrier.transform, player.transform.parent);
        Assert.True(opacity.renderer.material.color.a > 0.9f);
        // SwapModel tilts -20 degrees about x, which eulerAngles reports as 340, hence 360 minus
        // it.
        Assert.Equal(20f, 360f - swap.transform.eulerAngles.x, 0);
        Assert.Equal(20f, red.transform.eulerAngles.z, 0);
        Assert.False(a.GetComponent<ReceptacleController>().isActivated);
        Steps(40);
        Assert.Equal(0.5f, hover.transform.localPosition.y, 2);
        Assert.True(opacity.renderer.material.color.a < 0.1f);
        Assert.True(star.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(star.rigidbody.velocity.y < 0);
        // parked turns true only on a frame where the star goes from at or below -90 straight back
        // to 100, so it is reset to its start height after falling rather than drifting there.
        bool parked = false;
        for (int i = 0; i < 50; i++)
        {
            float before = star.transform.position.y;
            Engine.Step();
            parked |= before <= -90f && star.transform.position.y == 100f;
        }
        Assert.True(parked);
        Assert.Equal(0f, hover.transform.localPosition.y, 2);
    }

    [Fact]
    public void J30_Info_panel_shows_when_the_player_is_near_behind_it()
    {
        ShowUI panel = null;
        GameObject player = null;
        Text text = null;
        Animator board = null;
        Load("Level2", () =>
        {
            Scenes.Managers();
            // The player starts 10 units from the panel, beyond minDist 3, so the board stays
            // hidden at first.
            player = Scenes.Player(new Vector3(0, 0.5f, -10));
            panel = Scenes.Make("InfoPanel").AddComponent<ShowUI>();
            board = Scenes.Make("Board", panel.transform, typeof(Animator)).GetComponent<Animator>();
            text = Scenes.Make("Text", board.transform, typeof(Text)).GetComponent<Text>();
            panel.textObj = text.gameObject;
            panel.minDist = 3;
            panel.xboxForm = "Press A";
            panel.normalForm = "Press Space";
        });
        Steps(1);
        Assert.False(board.gameObject.activeSelf);
        Assert.Equal("Press Space", text.text);
        // Any joystick name switches the prompt to xboxForm on the next step; clearing the names
        // switches it back to normalForm.
        Input.SetJoystickNames("Pad");
        Steps(1);
        Assert.Equal("Press A", text.text);
        Input.SetJoystickNames();
        Steps(1);
        Assert.Equal("Press Space", text.text);
        // At z -2 the player is 2 units away, within minDist 3, on the negative z side; the board
        // turns on with its Shown flag set and the appear sound plays.
        player.transform.position = new Vector3(0, 0.5f, -2);
        Steps(1);
        Assert.True(board.gameObject.activeSelf);
        Assert.True(board.GetBool("Shown"));
        Assert.Contains("Sound: INFOBOXAPPEAR", Log());
        // At z 2 the distance is still 2 but the player is on the other side, so only the side
        // changes and the board hides.
        player.transform.position = new Vector3(0, 0.5f, 2);
        Steps(1);
        Assert.False(board.GetBool("Shown"));
        Assert.Contains("Sound: INFOBOXDISAPPEAR", Log());
    }

    [Fact]
    public void J31_Sliders_show_and_set_the_volumes_and_releasing_the_thumb_plays_a_sound()
    {
        Dictionary<string, UISlider> sliders = new Dictionary<string, UISlider>();
        Load("MainMenu", () =>
        {
            Scenes.MainMenu();
            foreach (string name in new[] { "Master", "Effect", "Music" })
                sliders[name] = Scenes.Make(name, null, typeof(UISlider), typeof(SliderHandler), typeof(SliderThumb)).GetComponent<UISlider>();
        });
        // Set before the first step; after one step the Effect slider shows that 0.5.
        SoundManager.instance.sfxVolume = 0.5f;
        Steps(1);
        Assert.Equal(0.5f, sliders["Effect"].sliderValue);
        sliders["Master"].sliderValue = 0.5f;
        sliders["Music"].sliderValue = 0.6f;
        // Moving a slider writes straight through to SoundManager, with no step in between.
        Assert.Equal(0.5f, SoundManager.instance.masterVolume);
        Assert.Equal(0.6f, SoundManager.instance.bgmVolume);
        AudioSource music = System.Array.Find(GameObject.Find(RequiredObj.Sound).GetComponents<AudioSource>(), s => s.isPlaying);
        // The playing music source runs at master 0.5 times music 0.6 = 0.3.
        Assert.Equal(0.3f, music.volume, 4);
        // Clears the log so the checks below see only what the press and release write.
        Log();
        sliders["Effect"].SendMessage("OnPress", true);
        Assert.DoesNotContain("Sound:", Log());
        sliders["Effect"].SendMessage("OnPress", false);
        // Only the release plays a sound: JUMP at master 0.5 times effect 0.5 = 0.25.
        Assert.Contains("Sound: JUMP at volume 0.25", Log());
    }

    [Fact]
    public void J33_Grid_builds_its_mesh_loads_the_prefab_folders_in_order_and_rebuilds_on_change()
    {
        string[] folders = { "Prefabs/Uility", "Prefabs/Objects/Static", "Prefabs/Character", "Prefabs/Objects/Absorbable Objects/Master", "Prefabs/Objects/Environmental" };
        // One prefab per folder, named after the last part of the path, such as Master for the
        // Absorbable Objects folder.
        foreach (string folder in folders) Resources.Add(folder + "/" + folder.Substring(folder.LastIndexOf('/') + 1), new GameObject(folder.Substring(folder.LastIndexOf('/') + 1)));
        Grid grid = new GameObject("Grid").AddComponent<Grid>();
        Steps(1);
        Mesh mesh = grid.GetComponent<MeshFilter>().mesh;
        // 121 vertices and 600 triangle indices fit a 10 x 10 grid: 11 x 11 corner points, and 100
        // cells of two triangles of three indices each.
        Assert.Equal(121, mesh.vertices.Length);
        Assert.Equal(600, mesh.triangles.Length);
        Assert.Same(mesh, grid.GetComponent<MeshCollider>().sharedMesh);
        // Expected order differs from the order the folders were registered in.
        Assert.Equal(new[] { "Master", "Character", "Environmental", "Static", "Uility" }, System.Array.ConvertAll(grid.prefab, p => p.name));

        grid.gridSize = 4;
        grid.gridHeight = 2;
        // The message is sent by hand; with gridSize 4 the mesh is rebuilt to 5 x 5 = 25 vertices
        // and the grid object moves to y gridHeight.
        grid.SendMessage("OnDrawGizmos");
        Assert.Equal(25, grid.GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.Equal(new Vector3(0, 2, 0), grid.transform.position);
    }

    [Fact]
    public void J34_UI_layout_helpers_size_cells_logo_and_viewport()
    {
        Screen.width = 1000;
        Screen.height = 500;
        GameObject panel = new GameObject("Panel", typeof(RectTransform), typeof(GridLayoutGroup));
        ((RectTransform)panel.transform).sizeDelta = new Vector2(400, 500);
        panel.GetComponent<GridLayoutGroup>().constraintCount = 5;
        panel.AddComponent<GridLayoutCellResizer>();
        GameObject logo = new GameObject("Logo", typeof(UISprite));
        logo.transform.localScale = new Vector3(200, 100, 1);
        logo.AddComponent<LogoResize>();
        Camera source = new GameObject("Source", typeof(Camera)).GetComponent<Camera>();
        GameObject topLeft = new GameObject("TopLeft"), bottomRight = new GameObject("BottomRight");
        // Both corners sit 10 units along rays from the source camera, so they project back to the
        // screen points (100, 400) and (600, 150).
        topLeft.transform.position = source.ScreenPointToRay(new Vector3(100, 400)).GetPoint(10);
        bottomRight.transform.position = source.ScreenPointToRay(new Vector3(600, 150)).GetPoint(10);
        UIViewport viewport = new GameObject("Viewport", typeof(Camera)).AddComponent<UIViewport>();
        viewport.sourceCamera = source;
        viewport.topLeft = topLeft.transform;
        viewport.bottomRight = bottomRight.transform;
        viewport.fullSize = 2;
        Steps(2);
        Assert.Equal(new Vector2(80, 80), panel.GetComponent<GridLayoutGroup>().cellSize);
        Assert.Equal(new Vector2(32, 32), panel.GetComponent<GridLayoutGroup>().spacing);
        Assert.Equal(new Vector3(100, 50, 1), logo.transform.localScale);
        Rect rect = viewport.camera.rect;
        // From the corners on a 1000 x 500 screen: x 100 / 1000 = 0.1, y 150 / 500 = 0.3, width
        // 500 / 1000 = 0.5, height 250 / 500 = 0.5.
        Assert.Equal(0.1f, rect.x, 3);
        Assert.Equal(0.3f, rect.y, 3);
        Assert.Equal(0.5f, rect.width, 3);
        Assert.Equal(0.5f, rect.height, 3);
        // fullSize 2 scaled by the 0.5 height gives an orthographic size of 1.
        Assert.Equal(1f, viewport.camera.orthographicSize, 3);
        Assert.Equal(UISlicedSprite.Type.Tiled, new GameObject("Tiles").AddComponent<UITiledSprite>().type);
    }
}
