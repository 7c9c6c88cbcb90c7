/*
 * Tests each interactive element's effect on balls and on itself. Parts are built through Part and
 * Make, either into a bare scene or, through PlayLevel, into a real level scene played to the end
 * of its countdown. Most tests then press or release red on the shared element controller, advance
 * time with Frames or Seconds, and check velocities, lit lights, materials and the last sound
 * played. Velocity checks measure a change over a set time with Dv and compare it within 0.5 using
 * Near, so an expected value is an acceleration times the seconds measured. Each test ends with
 * NoExceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static SceneBuilder;
using Colour = InteractiveElement.InteractiveElementType;

// Each element working on a ball, in a small scene built as a level holds it, driven by the element controller.
public class ElementTests : World
{
    /// <summary>
    /// The tests press colours on the controller outside of any level countdown, so its input lock
    /// is cleared once the systems are loaded.
    /// </summary>
    public ElementTests()
    {
        LoadSystems();
        Controller.InputLocked = false;
    }

    /// <summary>
    /// Shortcuts to the single game controller and its element controller, on which the tests press
    /// and release colours.
    /// </summary>
    static GameController Game => GameController.Instance;
    static InteractiveElementController Controller => Game.InteractiveElementController;

    // Builds parts as a scene holds them, then wakes them.
    static T Part<T>(Func<T> make)
    {
        // part stays default until Engine.Build runs make and the closure stores its result, so it
        // can only be returned after the build.
        T part = default;
        Engine.Build(() => part = make());
        Frames(1);
        return part;
    }

    // An object with a mesh, the given parts and T, set up before it wakes; an element is red.
    static T Make<T>(Action<T> setUp, params Type[] parts) where T : Component
    {
        // T is listed after the mesh components and the extra parts its set-up reads, such as a
        // Rigidbody or PowerMeter, and each part is given an empty mesh so its filter is never
        // without one.
        GameObject go = Obj(typeof(T).Name, null, new[] { typeof(MeshFilter), typeof(MeshRenderer) }.Concat(parts).Append(typeof(T)).ToArray());
        go.GetComponent<MeshFilter>().sharedMesh = new Mesh();
        T part = go.GetComponent<T>();
        // Any element is given the red type so that pressing red acts on it; setUp runs afterwards
        // and may override this, as the blue magnet in the HUD test does.
        if (part is InteractiveElement) Set(part, "m_elementType", Colour.Red);
        // setUp may be null, as for the decal controller, and then the part is returned as built.
        setUp?.Invoke(part);
        return part;
    }

    static T Child<T>(Component parent, string name, Vector3 at) where T : Component
    {
        // Children get a mesh filter and an empty mesh like top-level parts, but no renderer
        // unless T is one.
        GameObject child = Obj(name, parent.transform, typeof(MeshFilter), typeof(T));
        child.GetComponent<MeshFilter>().sharedMesh = new Mesh();
        // Local to the parent: the portal's exit sits at (10, 0, 0) and the cannon's muzzle at (0,
        // 0, 2).
        child.transform.localPosition = at;
        return child.GetComponent<T>();
    }

    static T Trigger<T>(Component part, float size) where T : Collider
    {
        // An existing collider of type T is reused, so calling this on a part that already has one
        // does not add a second.
        T c = part.GetComponent<T>() ?? part.gameObject.AddComponent<T>();
        c.isTrigger = true;
        // size is a box's edge length but a sphere's radius: the magnet's 3 gives a sphere of
        // radius 3, the gravity field's 40 a 40-unit cube.
        if (c is BoxCollider box) box.size = Vector3.one * size;
        if (c is SphereCollider sphere) sphere.radius = size;
        return c;
    }

    /// <summary>
    /// A material with only a name and no shader; Lit compares materials by this name.
    /// </summary>
    static Material Mat(string name) => new Material((Shader)null) { name = name };

    // Light renderers under a part, for its charge or power lights, and how many show a material.
    static List<MeshRenderer> Lights(Component parent, int n) => Enumerable.Range(0, n).Select(i => Child<MeshRenderer>(parent, "Light" + i, Vector3.zero)).ToList();
    /// <summary>
    /// Counts every child renderer whose name starts with Light and whose material name matches,
    /// across all light sets; the portal's two sets both name theirs Light0 and Light1, so up to
    /// four are counted there.
    /// </summary>
    static int Lit(Component part, string material) => part.GetComponentsInChildren<MeshRenderer>().Count(l => l.name.StartsWith("Light") && l.sharedMaterial.name == material);

    static Ball NewBall(Vector3 at, Vector3 velocity)
    {
        // The ball comes from the ball controller and is shown at the given position and velocity;
        // tests read its motion through ball.RigidBody.
        Ball ball = Game.BallController.GetBall(Vector3.one);
        ball.Show(at, velocity, null, null, 1f);
        return ball;
    }

    /// <summary>
    /// A tolerance of 0.5 either side: Near(4.9f, x) passes for x from 4.4 to 5.4.
    /// </summary>
    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.5f, expected + 0.5f);

    // The change of a ball's (or bodies') velocity over some seconds.
    static Vector3 Dv(Ball ball, float seconds) => Dv(seconds, ball.RigidBody)[0];

    static Vector3[] Dv(float seconds, params Rigidbody[] bodies)
    {
        // Velocities are read before the wait and subtracted after, body by body, so any starting
        // velocity cancels; a body falling freely for 0.5 s gives about -4.9 in y.
        Vector3[] before = bodies.Select(b => b.velocity).ToArray();
        Seconds(seconds);
        return bodies.Select((b, i) => b.velocity - before[i]).ToArray();
    }

    // A level of the first area without a tutorial, in the host's level scene with the given parts added, played from its
    // intro's start button to the end of the countdown.
    static Level PlayLevel(Action build = null)
    {
        // Level index 5 of area 0; its scene name is the key under which the build callback is
        // registered.
        LevelData data = Game.GameData.Areas[0].Levels[5];
        string scene = data.SceneData.Scene.Name;
        // With a build, the level's scene is registered to run Scenes.BuildLevel and then the
        // given parts, so they exist in the scene the level loads; without one, nothing is
        // registered here.
        if (build != null) SceneManager.RegisterScene(scene, SceneReference.SceneIndexFromName(scene), () => { Scenes.BuildLevel(); build(); });
        Game.SetLevel(data);
        Game.UIController.ShowScreen(UIController.ScreenType.LevelIntro);
        // One second lets the intro show before its start button is tapped; the 4.5 s after it
        // cover the countdown, so the level is running when this returns.
        Seconds(1f);
        Tap("StartLevel");
        Seconds(4.5f);
        return Game.CurrentLevel;
    }

    static void Touch(Component element)
    {
        // The element's centre is turned into a screen point by the main camera, so the element
        // has to be in view, as the HUD test places its magnet 10 in front of the camera.
        Input.AddTouch(Camera.main.WorldToScreenPoint(element.transform.position));
        Frames(1);
    }

    /// <summary>
    /// Trigger radius 3 and maximum force 90, the figures from which the magnet test's expected
    /// pull is worked.
    /// </summary>
    static Magnet NewMagnet() => Make<Magnet>(m => { Trigger<SphereCollider>(m, 3); Set(m, "m_maxForce", 90f); });

    /// <summary>
    /// A 40-unit trigger pushing up with 20, with particles and a Glow renderer that
    /// CustomInteractiveElementColourChange recolours; the field's own renderer is left without a
    /// material, as the gravity field test checks.
    /// </summary>
    static GravityField NewGravityField() => Make<GravityField>(f =>
    {
        Trigger<BoxCollider>(f, 40);
        Set(f, "m_force", new Vector3(0, 20, 0));
        Set(f, "m_useActivatedMaterial", true);
        Child<ParticleSystem>(f, "Particles", Vector3.zero);
        Set(f.gameObject.AddComponent<CustomInteractiveElementColourChange>(), "m_elementsToColour", new List<MeshRenderer> { Child<MeshRenderer>(f, "Glow", Vector3.zero) });
    });

    /// <summary>
    /// The charge is a ChargeableLights with four lights using the On and Off materials, set as the
    /// portal's m_charger.
    /// </summary>
    static GravityTogglePortal NewGravityTogglePortal() => Make<GravityTogglePortal>(p =>
    {
        Trigger<BoxCollider>(p, 2);
        ChargeableLights charge = p.gameObject.AddComponent<ChargeableLights>();
        Set(charge, "m_lightMeshes", Lights(p, 4));
        Set(charge, "m_onMaterial", Mat("On"));
        Set(charge, "m_offMaterial", Mat("Off"));
        Set(p, "m_charger", charge);
    });

    // Entry at the origin, exit 10 along x; two sets of red and blue charge lights drain together.
    static Portal NewPortal() => Make<Portal>(p =>
    {
        PortalEntry entry = Child<PortalEntry>(p, "Entry", Vector3.zero);
        Trigger<BoxCollider>(entry, 2);
        PortalExit exit = Child<PortalExit>(p, "Exit", new Vector3(10, 0, 0));
        Set(p, "m_entry", entry);
        Set(p, "m_exit", exit);
        Set(p, "m_entryMesh", Child<MeshRenderer>(entry, "Ring", Vector3.zero).gameObject);
        Set(p, "m_exitMesh", Child<MeshRenderer>(exit, "Ring", Vector3.zero).gameObject);
        // Both light sets sit on the portal itself and are handed to one
        // ChargeableRedBlueLightsMulti, the portal's charger; each set's materials are named after
        // their field names, which the portal test's Lit calls look for.
        var sets = new[] { p.gameObject.AddComponent<ChargeableRedBlueLights>(), p.gameObject.AddComponent<ChargeableRedBlueLights>() };
        foreach (ChargeableRedBlueLights set in sets)
        {
            Set(set, "m_lightMeshes", Lights(p, 2));
            foreach (string m in new[] { "m_onRedMaterial", "m_onBlueMaterial", "m_offMaterial" }) Set(set, m, Mat(m));
        }
        Set(p, "m_charger", p.gameObject.AddComponent<ChargeableRedBlueLightsMulti>());
        Set(p.GetComponent<ChargeableRedBlueLightsMulti>(), "m_lights", sets.ToList());
    });

    /// <summary>
    /// Gravity is off on the portal's own body, so its velocity changes in the speed-up test come
    /// from the element alone.
    /// </summary>
    static ApplyPhysicsMaterialPortal NewSpeedUpPortal() => Make<ApplyPhysicsMaterialPortal>(p =>
    {
        Trigger<BoxCollider>(p, 2);
        Set(p, "m_materialToApply", new PhysicMaterial { name = "Bouncy" });
        p.GetComponent<Rigidbody>().useGravity = false;
    }, typeof(Rigidbody));

    /// <summary>
    /// Two named materials let the test tell which one the pad's collider holds: Grip while held,
    /// Slip otherwise.
    /// </summary>
    static FrictionPad NewFrictionPad() => Make<FrictionPad>(p =>
    {
        Set(p, "m_activatedMaterial", new PhysicMaterial { name = "Grip" });
        Set(p, "m_normalMaterial", new PhysicMaterial { name = "Slip" });
    }, typeof(BoxCollider));

    /// <summary>
    /// A Rigidbody is listed before T and its gravity is turned off, so any velocity the body gains
    /// comes from the element; setUp runs after that.
    /// </summary>
    static T NewBody<T>(Action<T> setUp = null) where T : Component => Make<T>(e => { e.GetComponent<Rigidbody>().useGravity = false; setUp?.Invoke(e); }, typeof(Rigidbody));

    /// <summary>
    /// Kinematic, so the tween is checked by its exact position, with (0, 5, 0) as its target.
    /// </summary>
    static TransformTweenElement NewTween() => NewBody<TransformTweenElement>(e => { e.GetComponent<Rigidbody>().isKinematic = true; Set(e, "m_targetPosition", new Vector3(0, 5, 0)); });

    // A cannon whose muzzle points along z 2 in front of it, a loaded-ball detector round it and 4 power lights.
    static Cannon NewCannon() => Make<Cannon>(c =>
    {
        Set(c, "m_barrel", Child<MeshRenderer>(c, "Barrel", Vector3.zero).gameObject);
        Set(c, "m_muzzle", Child<MeshRenderer>(c, "Muzzle", new Vector3(0, 0, 2)).gameObject);
        // The detector is a 2-unit box trigger at the cannon's centre, so a ball shown at the
        // origin counts as loaded.
        TriggerVolume detector = Child<TriggerVolume>(c, "Detector", Vector3.zero);
        Trigger<BoxCollider>(detector, 2);
        Set(c, "m_loadedBallDetector", detector);
        // The power meter's four lights show the charge: one On at a third and all four at full,
        // in the cannon test.
        Set(c.GetComponent<PowerMeter>(), "m_lightMeshes", Lights(c, 4));
        Set(c.GetComponent<PowerMeter>(), "m_onMaterial", Mat("On"));
        Set(c.GetComponent<PowerMeter>(), "m_offMaterial", Mat("Off"));
    }, typeof(PowerMeter));

    [Fact]
    public void HudButtonsAndTouchesPressTheirColourAndInputLocksOnPauseFailAndLevelEnd()
    {
        // The emitter stays off until the level is to be won.
        BallEmitter emitter = null;
        // Disabling the emitter inside the build callback keeps balls out from the level's start;
        // it is turned back on near the end so the level can be completed.
        Level level = PlayLevel(() => (emitter = Find<BallEmitter>()).gameObject.SetActive(false));
        Fan fan = Find<Fan>();
        // Placed 10 along the camera's forward axis so its screen point is in view for Touch;
        // being blue, it is not activated by red.
        Magnet magnet = Part(() => Make<Magnet>(m => { Set(m, "m_elementType", Colour.Blue); m.transform.position = Camera.main.transform.TransformPoint(new Vector3(0, 0, 10)); }));
        // Red pressed through the HUD command activates the level's red fan but not the blue
        // magnet.
        Commands.Press("RedButton", true);
        Assert.True(fan.Activated);
        Assert.False(magnet.Activated);
        // A touch on the blue magnet turns it red, and so pressed while red is held.
        Touch(magnet);
        Assert.Equal(Colour.Red, magnet.ElementType);
        Assert.True(magnet.Activated);
        // The red fan touched turns blue, let go; touched again, red and held.
        Touch(fan);
        Assert.False(fan.Activated);
        Touch(fan);
        Assert.True(fan.Activated);
        Commands.Press("RedButton", false);
        Assert.False(fan.Activated || magnet.Activated);

        // Paused, touches do nothing; resumed, every held element is let go.
        Commands.Press("RedButton", true);
        Tap("Pause");
        Touch(magnet);
        Assert.Equal(Colour.Red, magnet.ElementType);
        Seconds(1f);
        Tap("ResumeLevel");
        Seconds(1.5f);
        Assert.False(fan.Activated || magnet.Activated || Controller.InputLocked);

        // The time runs out with red held: all let go and locked, until a continue's countdown.
        Commands.Press("RedButton", true);
        // Waiting out the level's remaining time plus 2 s lets it run out and the failed screen
        // show.
        Seconds(level.TimeLeft + 2f);
        Assert.IsType<LevelFailedScreen>(ActiveScreen);
        Assert.True(Controller.InputLocked);
        Assert.False(fan.Activated || magnet.Activated);
        Tap("Continue");
        // Continue's countdown is the same 4.5 s that PlayLevel waits, after which input is
        // unlocked again.
        Seconds(4.5f);
        Assert.False(Controller.InputLocked);
        emitter.gameObject.SetActive(true);
        Commands.Press("RedButton", true);
        // With the emitter on and red held, 8 s are enough here for the level to be completed.
        Seconds(8f);
        Assert.IsType<LevelCompleteScreen>(ActiveScreen);
        Assert.True(Controller.InputLocked);
        Assert.False(fan.Activated || magnet.Activated);
        NoExceptions();
    }

    [Fact]
    public void LevelMakesItsElementsSoundGroupsAndARestartPutsThemBack()
    {
        Component[] parts = null;
        PlayLevel(() =>
        {
            // One of each element, built into the level scene; the last part carries a Ball as
            // well as a ResetABall whose gravity multiplier is 2.
            parts = new Component[] { NewMagnet(), NewGravityField(), NewGravityTogglePortal(), NewPortal(), NewSpeedUpPortal(), NewFrictionPad(),
                NewBody<Flipper>(), NewBody<RotationComponent>(), NewBody<SliderComponent>(), NewTween(), NewCannon(),
                Make<ResetABall>(r => Set(r, "m_gravityMultiplier", 2f), typeof(Ball)) };
            // Away from the balls' path.
            foreach (Component part in parts) part.transform.position = new Vector3(-20, 5, 0);
        });
        var groups = Find<DynamicSoundGroupCreator>().CreatedGroups;
        // Names are compared sorted, so creation order does not matter; FanSwoop is listed though
        // no fan is built here, which fits the fan the level scene holds and the HUD test finds.
        Assert.Equal(new[] { "BallOnFrictionPad", "Cannon", "ElementRotate", "ElementRotateBack", "ElementSlide", "ElementSlideBack", "FanSwoop",
            "Flipper", "GravityPortal", "Magnet", "Portal", "SpeedUpPortal" }, groups.OrderBy(g => g));

        Ball placed = parts.Last().GetComponent<Ball>();
        InteractiveElement magnet = (InteractiveElement)parts[0];
        // Turned blue so the restart can be seen to put its colour back to red.
        magnet.ToggleElementType();
        Controller.Pressed(Colour.Red);
        // 3.5 s held is longer than the 3 s charges seen in the portal tests, so both charges
        // empty, the slider moves, the rotation turns and the placed ball falls below 0.
        Seconds(3.5f);
        Assert.True(parts[2].GetComponent<ChargeableLights>().IsEmpty && parts[3].GetComponent<ChargeableRedBlueLightsMulti>().IsEmpty);
        Assert.NotEqual(new Vector3(-20, 5, 0), parts[8].transform.position);
        Assert.NotEqual(Quaternion.identity, parts[7].transform.rotation);
        Assert.True(placed.transform.position.y < 0);

        // No frame passes between the restart and these checks, so the reset of colour, charge,
        // positions and ball velocity happens within the call.
        Game.RestartLevel();
        Assert.Equal(Colour.Red, magnet.ElementType);
        Assert.False(parts[2].GetComponent<ChargeableLights>().IsEmpty || parts[3].GetComponent<ChargeableRedBlueLightsMulti>().IsEmpty);
        Assert.Equal(new Vector3(-20, 5, 0), parts[8].transform.position);
        Assert.Equal(Quaternion.identity, parts[7].transform.rotation);
        Assert.Equal(new Vector3(-20, 5, 0), placed.transform.position);
        Assert.Equal(Vector3.zero, placed.RigidBody.velocity);
        // Its gravity doubled, the placed ball falls from there at 2 g.
        Frames(2);
        // -2 x 9.81 x 0.5 = -9.81: twice gravity over the 0.5 s measured.
        Near(-2 * 9.81f * 0.5f, Dv(placed, 0.5f).y);
        NoExceptions();
    }

    [Fact]
    public void FanPushesAlongItsAxisOnceTheRotorSpinsAndDampsTheSideways()
    {
        // A fan at the origin from Scenes.BuildFan; the ball starts 1 above it, moving sideways at
        // 4.
        Part(() => Scenes.BuildFan(null, Vector3.zero));
        Ball ball = NewBall(new Vector3(0, 1, 0), new Vector3(4, 0, 0));
        Controller.Pressed(Colour.Red);
        Seconds(0.5f);
        // After 0.5 s of red held, the sideways 4 is damped to 0 to two decimals.
        Assert.Equal(0f, ball.RigidBody.velocity.x, 2);
        // (30 - 9.81) x 0.5 = about 10.1: the fan's upward 30 less gravity over 0.5 s.
        Near((30 - 9.81f) * 0.5f, Dv(ball, 0.5f).y);
        Assert.Equal("FanSwoop", MasterAudio.LastSoundPlayed);

        Controller.Released(Colour.Red);
        // Two frames after release only gravity acts: -9.81 x 0.5 = about -4.9.
        Frames(2);
        Near(-9.81f * 0.5f, Dv(ball, 0.5f).y);
        NoExceptions();
    }

    [Fact]
    public void MagnetPullsABallToItsCentreExceptInsideABlocker()
    {
        Part(NewMagnet);
        Controller.Pressed(Colour.Red);
        // The ball starts 2 from the centre, inside the radius-3 trigger.
        Ball ball = NewBall(new Vector3(2, 0, 0), Vector3.zero);
        Frames(5);
        // 90 x (3 - 2) / 3 = 30 towards the centre.
        Near(-30 * 0.1f, Dv(ball, 0.1f).x);
        Assert.Equal("Magnet", MasterAudio.LastSoundPlayed);
        // A ball whose centre is just beyond the radius, its collider still in the trigger, is neither pulled nor pushed.
        Ball outside = NewBall(new Vector3(3.2f, 0, 0), Vector3.zero);
        Frames(1);
        // Were the pull applied past the radius, 90 x (3 - 3.2) / 3 = -6 would push the ball
        // outward; the zero change shows nothing acts.
        Assert.Equal(0f, Dv(outside, 0.1f).x, 2);

        // A blocker of radius 5 at the same centre covers the ball, which then reports
        // IsInMagnetBlocker and gains exactly no velocity over 0.1 s.
        Part(() => Make<MagnetBlocker>(b => Trigger<SphereCollider>(b, 5)));
        Frames(3);
        ball.RigidBody.velocity = Vector3.zero;
        Assert.True(ball.IsInMagnetBlocker);
        Assert.Equal(0f, Dv(ball, 0.1f).x);
        NoExceptions();
    }

    [Fact]
    public void GravityFieldPushesWhileActiveInTheColourOfItsMaterials()
    {
        GravityField field = Part(NewGravityField);
        ParticleSystem particles = field.GetComponentInChildren<ParticleSystem>();
        MeshRenderer glow = field.transform.Find("Glow").GetComponent<MeshRenderer>();
        Ball ball = NewBall(Vector3.zero, Vector3.zero);
        Controller.Pressed(Colour.Red);
        Frames(2);
        // (20 - 9.81) x 0.5 = about 5.1 upward from the field's force of 20.
        Near((20 - 9.81f) * 0.5f, Dv(ball, 0.5f).y);
        // The particles' y force is 4 while active and 0 after release, and their start colour
        // matches the glow's active material.
        Assert.Equal(4f, particles.forceOverLifetime.y.constant);
        Assert.Equal("RedInteractiveActive", glow.sharedMaterial.name);
        Assert.Equal(glow.sharedMaterial.color, particles.startColor);
        Assert.Null(field.GetComponent<MeshRenderer>().sharedMaterial);

        Controller.Released(Colour.Red);
        Frames(2);
        Near(-9.81f * 0.5f, Dv(ball, 0.5f).y);
        Assert.Equal(0f, particles.forceOverLifetime.y.constant);
        Assert.Equal("RedInteractive", glow.sharedMaterial.name);
        // Toggled to blue while released, the particle start colour follows the blue interactive
        // material's colour.
        field.ToggleElementType();
        Assert.Equal(SRResources.Materials.BlueInteractive.Load().color, particles.startColor);
        NoExceptions();
    }

    [Fact]
    public void GravityTogglePortalTurnsABallsGravityUntilItsChargeRunsOut()
    {
        GravityTogglePortal portal = Part(NewGravityTogglePortal);
        Controller.Pressed(Colour.Red);
        Frames(1);
        // The ball is shown at the portal's centre once red is already held.
        Ball ball = NewBall(Vector3.zero, Vector3.zero);
        Frames(2);
        Assert.Equal("GravityPortal", MasterAudio.LastSoundPlayed);
        // +9.81 x 0.5 = about 4.9: gravity acts upward on this ball.
        Near(9.81f * 0.5f, Dv(ball, 0.5f).y);
        // 0.55 s of the 3 s charge used: 3 of 4 lights.
        Assert.Equal(3, Lit(portal, "On"));

        // 2.5 s more makes about 3.05 s, past the 3 s charge: the portal empties, deactivates and
        // all 4 lights turn Off.
        Seconds(2.5f);
        Assert.True(portal.GetComponent<ChargeableLights>().IsEmpty);
        Assert.False(portal.Activated);
        Assert.Equal(4, Lit(portal, "Off"));
        Ball late = NewBall(Vector3.zero, Vector3.zero);
        Frames(2);
        // A ball entering now keeps normal gravity, about -4.9 over 0.5 s.
        Near(-9.81f * 0.5f, Dv(late, 0.5f).y);

        Controller.Released(Colour.Red);
        // With red released, 1.1 s refills the charge, and all 4 lights are On again.
        Seconds(1.1f);
        Assert.Equal(4, Lit(portal, "On"));
        NoExceptions();
    }

    [Fact]
    public void PortalCarriesABallFromEntryToExitWhileChargedInItsColour()
    {
        Portal portal = Part(NewPortal);
        Controller.Pressed(Colour.Red);
        Frames(1);
        // The ball enters 0.5 along x, falling at 3; it comes out at the exit, 10 along x, so x
        // lands near 10.5 and its y velocity near +3.
        Ball ball = NewBall(new Vector3(0.5f, 0, 0), new Vector3(0, -3, 0));
        Frames(2);
        Assert.Equal("Portal", MasterAudio.LastSoundPlayed);
        Assert.InRange(ball.transform.position.x, 10.4f, 10.6f);
        Assert.InRange(ball.RigidBody.velocity.y, 2.5f, 3.5f);
        // 2 of the 4 lights show the red on material after one pass.
        Assert.Equal(2, Lit(portal, "m_onRedMaterial"));

        // After 3 s the charge has run out: the portal is inactive, all 4 lights are off and a new
        // ball stays near x 0.5.
        Seconds(3f);
        Assert.False(portal.Activated);
        Assert.Equal(4, Lit(portal, "m_offMaterial"));
        Ball late = NewBall(new Vector3(0.5f, 0, 0), Vector3.zero);
        Frames(2);
        Assert.InRange(late.transform.position.x, 0.4f, 0.6f);

        Controller.Released(Colour.Red);
        // Turned blue while released, the recharged lights show the blue on material after 1.1 s.
        portal.ToggleElementType();
        Seconds(1.1f);
        Assert.Equal(4, Lit(portal, "m_onBlueMaterial"));
        NoExceptions();
    }

    [Fact]
    public void SpeedUpPortalAndFrictionPadGiveABallTheirPhysicMaterial()
    {
        ApplyPhysicsMaterialPortal portal = Part(NewSpeedUpPortal);
        Ball ball = NewBall(Vector3.zero, new Vector3(4, 0, 0));
        Frames(2);
        // From 4 to 6 in x to two decimals, with drag 0.01, the Bouncy material and 12 particles
        // emitted by the ball controller's system.
        Assert.Equal(6f, ball.RigidBody.velocity.x, 2);
        Assert.Equal(0.01f, ball.RigidBody.drag);
        Assert.Equal("Bouncy", ball.Collider.sharedMaterial.name);
        Assert.Equal(12, Game.BallController.GetComponentInChildren<ParticleSystem>().emitted);
        Assert.Equal("SpeedUpPortal", MasterAudio.LastSoundPlayed);
        // Held, the portal rises at 100; let go, it sinks at half that.
        Controller.Pressed(Colour.Red);
        Assert.Equal("ElementSlide", MasterAudio.LastSoundPlayed);
        // 100 x 0.2 = 20 up over 0.2 s while held; after release -50 x 0.2 = -10.
        Near(100 * 0.2f, Dv(0.2f, portal.GetComponent<Rigidbody>())[0].y);
        Controller.Released(Colour.Red);
        Frames(1);
        Near(-50 * 0.2f, Dv(0.2f, portal.GetComponent<Rigidbody>())[0].y);

        FrictionPad pad = Part(NewFrictionPad);
        // The stand-in has no solid collisions: the engine's contact message is sent as it would be.
        var contact = new Collision { collider = ball.Collider };
        Controller.Pressed(Colour.Red);
        Assert.Equal("Grip", pad.GetComponent<Collider>().sharedMaterial.name);
        // While held, the contact plays BallOnFrictionPad; after release the same contact leaves
        // ElementSlideBack as the last sound.
        pad.SendMessage("OnCollisionEnter", contact);
        Assert.Equal("BallOnFrictionPad", MasterAudio.LastSoundPlayed);
        Controller.Released(Colour.Red);
        Assert.Equal("Slip", pad.GetComponent<Collider>().sharedMaterial.name);
        pad.SendMessage("OnCollisionEnter", contact);
        Assert.Equal("ElementSlideBack", MasterAudio.LastSoundPlayed);
        NoExceptions();
    }

    [Fact]
    public void FlipperAndRotationComponentsTurnAboutTheirAxisWhileHeldAndBackOnRelease()
    {
        Flipper flipper = Part(() => NewBody<Flipper>());
        RotationComponent hold = Part(() => NewBody<RotationComponent>());
        // toggle uses the Press interaction type, so a press flips its direction and a release
        // leaves it.
        RotationComponent toggle = Part(() => NewBody<RotationComponent>(r => Set(r, "m_type", InteractiveElement.InteractionType.Press)));
        RotationComponentGrab grab = Part(() => NewBody<RotationComponentGrab>());
        // yaw turns about y instead of z.
        RotationComponent yaw = Part(() => NewBody<RotationComponent>(r => Set(r, "m_rotationAxis", ElementAxis.Axis.YAxis)));
        Func<Component, float> spin = c => c.GetComponent<Rigidbody>().angularVelocity.z;
        Frames(10);
        // Before any press, every z-axis part spins negative, and yaw spins negative about y only.
        Assert.All(new Component[] { flipper, hold, toggle, grab }, c => Assert.True(spin(c) < 0));
        Assert.True(spin(yaw) == 0 && yaw.GetComponent<Rigidbody>().angularVelocity.y < 0);

        Controller.Pressed(Colour.Red);
        Assert.Equal("ElementRotate", MasterAudio.LastSoundPlayed);
        Frames(10);
        Assert.All(new Component[] { flipper, hold, toggle }, c => Assert.True(spin(c) > 0));
        // The grab variant does not turn on a press: its spin stays negative.
        Assert.True(spin(grab) < 0);

        Controller.Released(Colour.Red);
        Assert.Equal("ElementRotateBack", MasterAudio.LastSoundPlayed);
        Frames(10);
        // After release the held ones turn back negative, but the Press-type toggle keeps turning
        // positive until the next press reverses it.
        Assert.True(spin(flipper) < 0 && spin(hold) < 0 && spin(toggle) > 0);
        Controller.Pressed(Colour.Red);
        Frames(10);
        Assert.True(spin(toggle) < 0);
        NoExceptions();
    }

    [Fact]
    public void SlidersMoveTowardsTheirTargetWhileHeldAndBackOnRelease()
    {
        // SliderComponent moves along x and SlidingElement along y; both are measured over the
        // same 0.5 s.
        Rigidbody[] bodies = { Part(() => NewBody<SliderComponent>()).GetComponent<Rigidbody>(), Part(() => NewBody<SlidingElement>()).GetComponent<Rigidbody>() };
        TransformTweenElement tween = Part(NewTween);
        Controller.Pressed(Colour.Red);
        Assert.Equal("ElementSlide", MasterAudio.LastSoundPlayed);
        Frames(1);
        Vector3[] dv = Dv(0.5f, bodies);
        // 100 x 0.5 = 50 each while held; on release the slider returns at -100 x 0.5 = -50 and
        // the sliding element at -50 x 0.5 = -25.
        Near(100 * 0.5f, dv[0].x);
        Near(100 * 0.5f, dv[1].y);
        Seconds(0.5f);
        // Within a second of the press the tween sits exactly at its target, and it is back at the
        // origin a second after release.
        Assert.Equal(new Vector3(0, 5, 0), tween.transform.position);

        Controller.Released(Colour.Red);
        Assert.Equal("ElementSlideBack", MasterAudio.LastSoundPlayed);
        Frames(1);
        dv = Dv(0.5f, bodies);
        Near(-100 * 0.5f, dv[0].x);
        Near(-50 * 0.5f, dv[1].y);
        Seconds(0.5f);
        Assert.Equal(Vector3.zero, tween.transform.position);
        NoExceptions();
    }

    [Fact]
    public void CannonFiresTheLoadedBallWithTheForceItsHoldCharged()
    {
        Cannon cannon = Part(NewCannon);
        Ball ball = NewBall(Vector3.zero, Vector3.zero);
        // Three frames let the detector register the ball at the origin as loaded.
        Frames(3);
        // Held a third of the 0.75 s: 2000 + 3000 / 3 = 3000, one physics step of it as velocity.
        Controller.Pressed(Colour.Red);
        // The 15 frames are that third of 0.75 s, so one of the 4 lights is On.
        Frames(15);
        Assert.Equal(1, Lit(cannon, "On"));
        Controller.Released(Colour.Red);
        Assert.Equal("Cannon", MasterAudio.LastSoundPlayed);
        // On release the loaded ball is moved to the muzzle, 2 along z.
        Assert.Equal(new Vector3(0, 0, 2), ball.transform.position);
        Frames(2);
        // 3000 x 0.02 = 60 along z, and the lights are back to none after firing.
        Assert.Equal(3000 * 0.02f, ball.RigidBody.velocity.z, 2);
        Assert.Equal(0, Lit(cannon, "On"));

        // Unloaded, a hold fires nothing; a ball loaded while held at full charge is fired at 5000.
        Controller.Pressed(Colour.Red);
        // 50 frames held fill the charge, lighting all 4, with no ball loaded, so nothing is
        // fired; the ball loaded afterwards gets 5000 x 0.02 = 100.
        Frames(50);
        Assert.Equal(4, Lit(cannon, "On"));
        Ball next = NewBall(Vector3.zero, Vector3.zero);
        Frames(5);
        Assert.Equal(5000 * 0.02f, next.RigidBody.velocity.z, 2);
        NoExceptions();
    }

    [Fact]
    public void GoalSuckVolumeDrawsABallToItsTarget()
    {
        Part(() => Make<BallGoalSuckVolume>(v => { Trigger<BoxCollider>(v, 4); Set(v, "m_suckForce", 50f); Set(v, "m_lateralVelocityDamping", 0.5f); }));
        // The target lies forward of the centre by half the height: (0, 0, 2).
        Ball ball = NewBall(new Vector3(0, 0, -1), new Vector3(3, 0, 0));
        // After 8 frames the sideways 3 is damped to within 0.2, and z then gains about 50 x 0.2 =
        // 10 in 0.2 s towards the target.
        Frames(8);
        Assert.InRange(ball.RigidBody.velocity.x, -0.2f, 0.2f);
        Near(50 * 0.2f, Dv(ball, 0.2f).z);
        NoExceptions();
    }

    [Fact]
    public void DecalControllerAddsADecalWhereAskedWhenDeviceQualityAllows()
    {
        DecalController decals = Part(() => Make<DecalController>(null));
        Game.DeviceQuality.DecalsEnabled = true;
        // Forward along +x with the normal up gives a yaw of 90 degrees, at the position asked
        // for.
        decals.Add(new Vector3(1, 2, 0), Vector3.up, Vector3.right, decals.gameObject);
        var decal = Find<ch.sycoforge.Decal.EasyDecal>();
        Assert.Equal(new Vector3(1, 2, 0), decal.transform.position);
        Assert.Equal(90f, decal.transform.eulerAngles.y, 1);

        Game.DeviceQuality.DecalsEnabled = false;
        // With decals off the call adds nothing, leaving one decal.
        decals.Add(Vector3.zero, Vector3.up, Vector3.forward, null);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<ch.sycoforge.Decal.EasyDecal>());
        // Reset removes the decal by the next frame.
        decals.Reset();
        Frames(1);
        Assert.Null(Find<ch.sycoforge.Decal.EasyDecal>());
        NoExceptions();
    }
}
