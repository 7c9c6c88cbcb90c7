using System;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;
using static SceneBuilder;
using Colour = InteractiveElement.InteractiveElementType;

// Each element working on a ball, in a small scene built as a level holds it, driven by the element controller.
public class ElementTests : World
{
    public ElementTests()
    {
        LoadSystems();
        Controller.InputLocked = false;
    }

    static InteractiveElementController Controller => GameController.Instance.InteractiveElementController;

    // An object with a mesh, the given parts and T, set up before it wakes, as a level scene holds it; an element is red.
    static T Part<T>(Action<T> setUp, params Type[] parts) where T : Component
    {
        T part = null;
        Engine.Build(() =>
        {
            GameObject go = Obj(typeof(T).Name, null, new[] { typeof(MeshFilter), typeof(MeshRenderer) }.Concat(parts).Append(typeof(T)).ToArray());
            go.GetComponent<MeshFilter>().sharedMesh = new Mesh();
            part = go.GetComponent<T>();
            if (part is InteractiveElement) Set(part, "m_elementType", Colour.Red);
            setUp?.Invoke(part);
        });
        Frames(1);
        return part;
    }

    static T Child<T>(GameObject parent, string name, Vector3 at, params Type[] more) where T : Component
    {
        GameObject child = Obj(name, parent.transform, more.Concat(new[] { typeof(MeshFilter), typeof(T) }).ToArray());
        child.GetComponent<MeshFilter>().sharedMesh = new Mesh();
        child.transform.localPosition = at;
        return child.GetComponent<T>();
    }

    static T Trigger<T>(GameObject go, Vector3 size) where T : Collider
    {
        T c = go.GetComponent<T>() ?? go.AddComponent<T>();
        c.isTrigger = true;
        if (c is BoxCollider box) box.size = size;
        if (c is SphereCollider sphere) sphere.radius = size.x;
        return c;
    }

    static Ball NewBall(Vector3 at, Vector3 velocity)
    {
        Ball ball = GameController.Instance.BallController.GetBall(Vector3.one);
        ball.Show(at, velocity, null, null, 1f);
        return ball;
    }

    static Material Mat(string name) => new Material((Shader)null) { name = name };

    // Light renderers under a part, for its charge or power lights.
    static System.Collections.Generic.List<MeshRenderer> Lights(GameObject parent, int n) =>
        Enumerable.Range(0, n).Select(i => Child<MeshRenderer>(parent, "Light" + i, Vector3.zero)).ToList();

    static int Lit(System.Collections.Generic.List<MeshRenderer> lights, string material) => lights.Count(l => l.sharedMaterial.name == material);

    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.5f, expected + 0.5f);

    // The change of a ball's (or body's) velocity over some seconds.
    static Vector3 Dv(Ball ball, float seconds) => Dv(seconds, ball.RigidBody)[0];

    static Vector3[] Dv(float seconds, params Rigidbody[] bodies)
    {
        Vector3[] before = bodies.Select(b => b.velocity).ToArray();
        Seconds(seconds);
        return bodies.Select((b, i) => b.velocity - before[i]).ToArray();
    }

    [Fact]
    public void FanPushesAlongItsAxisOnceTheRotorSpinsAndDampsTheSideways()
    {
        Part<Fan>(fan =>
        {
            Trigger<BoxCollider>(fan.gameObject, new Vector3(4, 60, 4)).center = new Vector3(0, 30, 0);
            Set(fan, "m_fanForce", 30f);
            Set(fan, "m_lateralVelocityDamping", 0.5f);
            Rotor rotor = Child<Rotor>(fan.gameObject, "Rotor", Vector3.zero, typeof(Rigidbody));
            rotor.GetComponent<Rigidbody>().useGravity = false;
            Set(rotor, "m_rotationForce", 100f);
            Set(rotor, "m_maxAngularVelocity", 20f);
        });
        Ball ball = NewBall(new Vector3(0, 1, 0), new Vector3(4, 0, 0));
        Controller.Pressed(Colour.Red);
        Seconds(0.5f);
        Assert.Equal(0f, ball.RigidBody.velocity.x, 2);
        Near((30 - 9.81f) * 0.5f, Dv(ball, 0.5f).y);
        Assert.Equal("FanSwoop", MasterAudio.LastSoundPlayed);

        Controller.Released(Colour.Red);
        Frames(2);
        Near(-9.81f * 0.5f, Dv(ball, 0.5f).y);
        NoExceptions();
    }

    [Fact]
    public void MagnetPullsABallToItsCentreExceptInsideABlocker()
    {
        Part<Magnet>(m => { Trigger<SphereCollider>(m.gameObject, Vector3.one * 3); Set(m, "m_maxForce", 90f); });
        Controller.Pressed(Colour.Red);
        Ball ball = NewBall(new Vector3(2, 0, 0), Vector3.zero);
        Frames(5);
        // 90 x (3 - 2) / 3 = 30 towards the centre.
        Near(-30 * 0.1f, Dv(ball, 0.1f).x);
        Assert.Equal("Magnet", MasterAudio.LastSoundPlayed);

        Part<MagnetBlocker>(b => Trigger<SphereCollider>(b.gameObject, Vector3.one * 5));
        Frames(3);
        ball.RigidBody.velocity = Vector3.zero;
        Assert.True(ball.IsInMagnetBlocker);
        Assert.Equal(0f, Dv(ball, 0.1f).x);
        NoExceptions();
    }

    [Fact]
    public void GravityFieldPushesWhileActiveInTheColourOfItsMaterials()
    {
        MeshRenderer glow = null;
        GravityField field = Part<GravityField>(f =>
        {
            Trigger<BoxCollider>(f.gameObject, Vector3.one * 40);
            Set(f, "m_force", new Vector3(0, 20, 0));
            Set(f, "m_useActivatedMaterial", true);
            Child<ParticleSystem>(f.gameObject, "Particles", Vector3.zero);
            glow = Child<MeshRenderer>(f.gameObject, "Glow", Vector3.zero);
            Set(f.gameObject.AddComponent<CustomInteractiveElementColourChange>(), "m_elementsToColour", new System.Collections.Generic.List<MeshRenderer> { glow });
        });
        ParticleSystem particles = field.GetComponentInChildren<ParticleSystem>();
        Ball ball = NewBall(Vector3.zero, Vector3.zero);
        Controller.Pressed(Colour.Red);
        Frames(2);
        Near((20 - 9.81f) * 0.5f, Dv(ball, 0.5f).y);
        Assert.Equal(4f, particles.forceOverLifetime.y.constant);
        Assert.Same(SRResources.Materials.RedInteractiveActive.Load(), glow.sharedMaterial);
        Assert.Equal(glow.sharedMaterial.color, particles.startColor);
        Assert.Null(field.GetComponent<MeshRenderer>().sharedMaterial);

        Controller.Released(Colour.Red);
        Frames(2);
        Near(-9.81f * 0.5f, Dv(ball, 0.5f).y);
        Assert.Equal(0f, particles.forceOverLifetime.y.constant);
        Assert.Same(SRResources.Materials.RedInteractive.Load(), glow.sharedMaterial);
        field.ToggleElementType();
        Assert.Equal(SRResources.Materials.BlueInteractive.Load().color, particles.startColor);
        NoExceptions();
    }

    [Fact]
    public void GravityTogglePortalTurnsABallsGravityUntilItsChargeRunsOut()
    {
        ChargeableLights charge = null;
        System.Collections.Generic.List<MeshRenderer> lights = null;
        GravityTogglePortal portal = Part<GravityTogglePortal>(p =>
        {
            Trigger<BoxCollider>(p.gameObject, Vector3.one * 2);
            charge = p.gameObject.AddComponent<ChargeableLights>();
            Set(charge, "m_lightMeshes", lights = Lights(p.gameObject, 4));
            Set(charge, "m_onMaterial", Mat("On"));
            Set(charge, "m_offMaterial", Mat("Off"));
            Set(p, "m_charger", charge);
        });
        Controller.Pressed(Colour.Red);
        Frames(1);
        Ball ball = NewBall(Vector3.zero, Vector3.zero);
        Frames(2);
        Assert.Equal("GravityPortal", MasterAudio.LastSoundPlayed);
        Near(9.81f * 0.5f, Dv(ball, 0.5f).y);
        Assert.Equal(3, Lit(lights, "On"));

        Seconds(2.5f);
        Assert.True(charge.IsEmpty);
        Assert.False(portal.Activated);
        Assert.Equal(0, Lit(lights, "On"));
        Ball late = NewBall(Vector3.zero, Vector3.zero);
        Frames(2);
        Near(-9.81f * 0.5f, Dv(late, 0.5f).y);

        Controller.Released(Colour.Red);
        Seconds(1.1f);
        Assert.Equal(4, Lit(lights, "On"));
        NoExceptions();
    }

    [Fact]
    public void PortalCarriesABallFromEntryToExitWhileChargedInItsColour()
    {
        ChargeableRedBlueLights[] sets = null;
        Portal portal = Part<Portal>(p =>
        {
            GameObject go = p.gameObject;
            PortalEntry entry = Child<PortalEntry>(go, "Entry", Vector3.zero);
            Trigger<BoxCollider>(entry.gameObject, Vector3.one * 2);
            PortalExit exit = Child<PortalExit>(go, "Exit", new Vector3(10, 0, 0));
            Set(p, "m_entry", entry);
            Set(p, "m_exit", exit);
            Set(p, "m_entryMesh", Child<MeshRenderer>(entry.gameObject, "Ring", Vector3.zero).gameObject);
            Set(p, "m_exitMesh", Child<MeshRenderer>(exit.gameObject, "Ring", Vector3.zero).gameObject);
            sets = new[] { go.AddComponent<ChargeableRedBlueLights>(), go.AddComponent<ChargeableRedBlueLights>() };
            foreach (ChargeableRedBlueLights set in sets)
            {
                Set(set, "m_lightMeshes", Lights(go, 2));
                foreach (string m in new[] { "m_onRedMaterial", "m_onBlueMaterial", "m_offMaterial" }) Set(set, m, Mat(m));
            }
            Set(p, "m_charger", go.AddComponent<ChargeableRedBlueLightsMulti>());
            Set(go.GetComponent<ChargeableRedBlueLightsMulti>(), "m_lights", sets.ToList());
        });
        System.Collections.Generic.List<MeshRenderer> lights = sets.SelectMany(s => (System.Collections.Generic.List<MeshRenderer>)typeof(ChargeableRedBlueLights)
            .GetField("m_lightMeshes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(s)).ToList();
        Controller.Pressed(Colour.Red);
        Frames(1);
        Ball ball = NewBall(new Vector3(0.5f, 0, 0), new Vector3(0, -3, 0));
        Frames(2);
        Assert.Equal("Portal", MasterAudio.LastSoundPlayed);
        Assert.InRange(ball.transform.position.x, 10.4f, 10.6f);
        Assert.InRange(ball.RigidBody.velocity.y, 2.5f, 3.5f);
        Assert.Equal(2, Lit(lights, "m_onRedMaterial"));

        Seconds(3f);
        Assert.False(portal.Activated);
        Assert.Equal(4, Lit(lights, "m_offMaterial"));
        Ball late = NewBall(new Vector3(0.5f, 0, 0), Vector3.zero);
        Frames(2);
        Assert.InRange(late.transform.position.x, 0.4f, 0.6f);

        Controller.Released(Colour.Red);
        portal.ToggleElementType();
        Seconds(1.1f);
        Assert.Equal(4, Lit(lights, "m_onBlueMaterial"));
        NoExceptions();
    }

    [Fact]
    public void SpeedUpPortalAndFrictionPadGiveABallTheirPhysicMaterial()
    {
        var bouncy = new PhysicMaterial { name = "Bouncy" };
        ApplyPhysicsMaterialPortal portal = Part<ApplyPhysicsMaterialPortal>(p =>
        {
            Trigger<BoxCollider>(p.gameObject, Vector3.one * 2);
            Set(p, "m_materialToApply", bouncy);
            p.GetComponent<Rigidbody>().useGravity = false;
        }, typeof(Rigidbody));
        Ball ball = NewBall(Vector3.zero, new Vector3(4, 0, 0));
        Frames(2);
        Assert.Equal(6f, ball.RigidBody.velocity.x, 2);
        Assert.Equal(0.01f, ball.RigidBody.drag);
        Assert.Same(bouncy, ball.Collider.sharedMaterial);
        Assert.Equal(12, GameController.Instance.BallController.GetComponentInChildren<ParticleSystem>().emitted);
        Assert.Equal("SpeedUpPortal", MasterAudio.LastSoundPlayed);
        // Held, the portal rises at 100; let go, it sinks at half that.
        Controller.Pressed(Colour.Red);
        Assert.Equal("ElementSlide", MasterAudio.LastSoundPlayed);
        Near(100 * 0.2f, Dv(0.2f, portal.GetComponent<Rigidbody>())[0].y);
        Controller.Released(Colour.Red);
        Frames(1);
        Near(-50 * 0.2f, Dv(0.2f, portal.GetComponent<Rigidbody>())[0].y);

        var grip = new PhysicMaterial { name = "Grip" };
        FrictionPad pad = Part<FrictionPad>(p => { Set(p, "m_activatedMaterial", grip); Set(p, "m_normalMaterial", bouncy); }, typeof(BoxCollider));
        // The stand-in has no solid collisions: the engine's contact message is sent as it would be.
        var contact = new Collision { collider = ball.Collider };
        Controller.Pressed(Colour.Red);
        Assert.Same(grip, pad.GetComponent<Collider>().sharedMaterial);
        pad.SendMessage("OnCollisionEnter", contact);
        Assert.Equal("BallOnFrictionPad", MasterAudio.LastSoundPlayed);
        Controller.Released(Colour.Red);
        Assert.Same(bouncy, pad.GetComponent<Collider>().sharedMaterial);
        pad.SendMessage("OnCollisionEnter", contact);
        Assert.Equal("ElementSlideBack", MasterAudio.LastSoundPlayed);
        NoExceptions();
    }

    [Fact]
    public void FlipperAndRotationComponentsTurnAboutZWhileHeldAndBackOnRelease()
    {
        Flipper flipper = Part<Flipper>(null, typeof(Rigidbody));
        RotationComponent hold = Part<RotationComponent>(null, typeof(Rigidbody));
        RotationComponent toggle = Part<RotationComponent>(r => Set(r, "m_type", InteractiveElement.InteractionType.Press), typeof(Rigidbody));
        RotationComponentGrab grab = Part<RotationComponentGrab>(null, typeof(Rigidbody));
        Func<Component, float> spin = c => c.GetComponent<Rigidbody>().angularVelocity.z;
        Frames(10);
        Assert.All(new Component[] { flipper, hold, toggle, grab }, c => Assert.True(spin(c) < 0));

        Controller.Pressed(Colour.Red);
        Assert.Equal("ElementRotate", MasterAudio.LastSoundPlayed);
        Frames(10);
        Assert.All(new Component[] { flipper, hold, toggle }, c => Assert.True(spin(c) > 0));
        Assert.True(spin(grab) < 0);

        Controller.Released(Colour.Red);
        Assert.Equal("ElementRotateBack", MasterAudio.LastSoundPlayed);
        Frames(10);
        Assert.True(spin(flipper) < 0 && spin(hold) < 0 && spin(toggle) > 0);
        Controller.Pressed(Colour.Red);
        Frames(10);
        Assert.True(spin(toggle) < 0);
        NoExceptions();
    }

    [Fact]
    public void SlidersMoveTowardsTheirTargetWhileHeldAndBackOnRelease()
    {
        SliderComponent slider = Part<SliderComponent>(e => e.GetComponent<Rigidbody>().useGravity = false, typeof(Rigidbody));
        SlidingElement sliding = Part<SlidingElement>(e => e.GetComponent<Rigidbody>().useGravity = false, typeof(Rigidbody));
        TransformTweenElement tween = Part<TransformTweenElement>(e =>
        {
            e.GetComponent<Rigidbody>().isKinematic = true;
            Set(e, "m_targetPosition", new Vector3(0, 5, 0));
        }, typeof(Rigidbody));
        Rigidbody[] bodies = { slider.GetComponent<Rigidbody>(), sliding.GetComponent<Rigidbody>() };
        Controller.Pressed(Colour.Red);
        Assert.Equal("ElementSlide", MasterAudio.LastSoundPlayed);
        Frames(1);
        Vector3[] dv = Dv(0.5f, bodies);
        Near(100 * 0.5f, dv[0].x);
        Near(100 * 0.5f, dv[1].y);
        Seconds(0.5f);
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
        System.Collections.Generic.List<MeshRenderer> meter = null;
        Cannon cannon = Part<Cannon>(c =>
        {
            GameObject go = c.gameObject;
            Set(c, "m_barrel", Child<MeshRenderer>(go, "Barrel", Vector3.zero).gameObject);
            Set(c, "m_muzzle", Child<MeshRenderer>(go, "Muzzle", new Vector3(0, 0, 2)).gameObject);
            TriggerVolume detector = Child<TriggerVolume>(go, "Detector", Vector3.zero);
            Trigger<BoxCollider>(detector.gameObject, Vector3.one * 2);
            Set(c, "m_loadedBallDetector", detector);
            Set(go.GetComponent<PowerMeter>(), "m_lightMeshes", meter = Lights(go, 4));
            Set(go.GetComponent<PowerMeter>(), "m_onMaterial", Mat("On"));
            Set(go.GetComponent<PowerMeter>(), "m_offMaterial", Mat("Off"));
        }, typeof(PowerMeter));
        Ball ball = NewBall(Vector3.zero, Vector3.zero);
        Frames(3);
        // Held a third of the 0.75 s: 2000 + 3000 / 3 = 3000, one physics step of it as velocity.
        Controller.Pressed(Colour.Red);
        Frames(15);
        Assert.Equal(1, Lit(meter, "On"));
        Controller.Released(Colour.Red);
        Assert.Equal("Cannon", MasterAudio.LastSoundPlayed);
        Assert.Equal(new Vector3(0, 0, 2), ball.transform.position);
        Frames(2);
        Assert.Equal(3000 * 0.02f, ball.RigidBody.velocity.z, 2);
        Assert.Equal(0, Lit(meter, "On"));

        // Unloaded, a hold fires nothing; a loaded ball held to full charge fires itself at 5000.
        Controller.Pressed(Colour.Red);
        Frames(50);
        Assert.Equal(4, Lit(meter, "On"));
        Ball next = NewBall(Vector3.zero, Vector3.zero);
        Frames(5);
        Assert.Equal(5000 * 0.02f, next.RigidBody.velocity.z, 2);
        NoExceptions();
    }

    [Fact]
    public void GoalSuckVolumeDrawsABallToItsTarget()
    {
        Part<BallGoalSuckVolume>(v =>
        {
            Trigger<BoxCollider>(v.gameObject, Vector3.one * 4);
            Set(v, "m_suckForce", 50f);
            Set(v, "m_lateralVelocityDamping", 0.5f);
        });
        // The target lies forward of the centre by half the height: (0, 0, 2).
        Ball ball = NewBall(new Vector3(0, 0, -1), new Vector3(3, 0, 0));
        Frames(8);
        Assert.InRange(ball.RigidBody.velocity.x, -0.2f, 0.2f);
        Near(50 * 0.2f, Dv(ball, 0.2f).z);
        NoExceptions();
    }

    [Fact]
    public void DecalControllerAddsADecalWhereAskedWhenDeviceQualityAllows()
    {
        DecalController decals = Part<DecalController>(null);
        GameController.Instance.DeviceQuality.DecalsEnabled = true;
        decals.Add(new Vector3(1, 2, 0), Vector3.up, Vector3.right, decals.gameObject);
        var decal = Find<ch.sycoforge.Decal.EasyDecal>();
        Assert.Equal(new Vector3(1, 2, 0), decal.transform.position);
        Assert.Equal(90f, decal.transform.eulerAngles.y, 1);

        GameController.Instance.DeviceQuality.DecalsEnabled = false;
        decals.Add(Vector3.zero, Vector3.up, Vector3.forward, null);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<ch.sycoforge.Decal.EasyDecal>());
        decals.Reset();
        Frames(1);
        Assert.Null(Find<ch.sycoforge.Decal.EasyDecal>());
        NoExceptions();
    }
}
