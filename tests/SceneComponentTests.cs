using System.IO;
using Briteto;
using Briteto.ContentLibrary;
using UnityEngine;

public class SceneComponentTests : Scene
{
    private static readonly Color Black = new Color(0f, 0f, 0f, 1f);
    private static readonly Color Red = new Color(1f, 0f, 0f, 1f);
    private static readonly Color Blue = new Color(0f, 0f, 1f, 1f);

    private static void AssertTurnedTo(float y, Transform transform)
    {
        Assert.Equal(y, transform.eulerAngles.y, 2);
    }

    private static Transform RandomRotator(bool isExplictRotation)
    {
        GameObject gameObject = Inactive("rotator");
        AutoRotate autoRotate = gameObject.AddComponent<AutoRotate>();
        EngineLoop.SetField(autoRotate, "isConstantRotation", false);
        EngineLoop.SetField(autoRotate, "isExplictRotation", isExplictRotation);
        EngineLoop.SetField(autoRotate, "minRandomRotationRate", new Vector3(0f, 90f, 0f));
        EngineLoop.SetField(autoRotate, "maxRandomRotationRate", new Vector3(0f, 90f, 0f));
        EngineLoop.SetField(autoRotate, "randomRotationDuration", new Vector2(1f, 1f));
        EngineLoop.SetField(autoRotate, "randomIdleDuration", new Vector2(0.5f, 0.5f));
        gameObject.SetActive(true);
        return gameObject.transform;
    }

    /// <summary>
    /// Rig A is on with a red light, rig B is off with a blue one; the fade takes one second.
    /// </summary>
    private static (LightManager, GameObject, Light, GameObject, Light) Lights()
    {
        GameObject rigA = new GameObject("A");
        Light lightA = Inactive("lightA", rigA).AddComponent<Light>();
        lightA.color = Red;
        GameObject rigB = Inactive("B");
        Light lightB = Inactive("lightB", rigB).AddComponent<Light>();
        lightB.color = Blue;
        GameObject gameObject = Inactive("lights");
        LightManager manager = gameObject.AddComponent<LightManager>();
        EngineLoop.SetField(manager, "lightSetupA", rigA);
        EngineLoop.SetField(manager, "lightSetupB", rigB);
        EngineLoop.SetField(manager, "fadeTime", 1f);
        gameObject.SetActive(true);
        return (manager, rigA, lightA, rigB, lightB);
    }

    private static GameObject Player()
    {
        GameObject player = new GameObject("player");
        player.AddComponent<Collider>();
        player.AddComponent<InteractableUser>();
        return player;
    }

    [Fact]
    public void ConstantRotationTurnsAQuarterTurnPerSecondAndAZeroRateNever()
    {
        GameObject spinner = Inactive("spinner");
        EngineLoop.SetField(spinner.AddComponent<AutoRotate>(), "constantRotationRate", new Vector3(0f, 90f, 0f));
        spinner.SetActive(true);
        GameObject still = new GameObject("still");
        still.AddComponent<AutoRotate>();
        Run(1);
        float start = spinner.transform.eulerAngles.y;

        Run(4);
        Assert.Equal(start + 90f, spinner.transform.eulerAngles.y, 2);
        Assert.Equal(Quaternion.identity, still.transform.rotation);
    }

    [Fact]
    public void RandomRotationTurnsIdlesAndGoesOnButHoldsStillWhilePaused()
    {
        Transform offset = RandomRotator(false);
        Transform absolute = RandomRotator(true);
        Run(3);
        AssertTurnedTo(45f, offset);

        BritetoBehaviourManager.IsGamePaused = true;
        Run(4);
        AssertTurnedTo(45f, offset);
        BritetoBehaviourManager.IsGamePaused = false;
        Run(2);
        AssertTurnedTo(90f, offset);
        AssertTurnedTo(90f, absolute);

        // Half a second idle, then the next turn of one second.
        Run(6);
        AssertTurnedTo(180f, offset);
        AssertTurnedTo(90f, absolute);
    }

    [Fact]
    public void ToggleFadesBetweenTheRigsAndIgnoresAToggleDuringAFade()
    {
        (LightManager manager, GameObject rigA, Light lightA, GameObject rigB, Light lightB) = Lights();
        RenderSettings.ambientSkyColor = new Color(0.5f, 0.5f, 0.5f, 1f);

        manager.Toggle();
        Assert.True(rigB.activeSelf);
        Run(2);
        manager.Toggle();
        Run(4);
        Assert.Equal((Black, Black, Blue, false), (RenderSettings.ambientSkyColor, lightA.color, lightB.color, rigA.activeSelf));

        manager.Toggle();
        Run(6);
        Assert.Equal((new Color(0.5f, 0.5f, 0.5f, 1f), Red, Black, true, false),
            (RenderSettings.ambientSkyColor, lightA.color, lightB.color, rigA.activeSelf, rigB.activeSelf));
    }

    [Fact]
    public void ManagerWithoutBothRigsRemovesItself()
    {
        GameObject gameObject = Inactive("lights");
        LightManager manager = gameObject.AddComponent<LightManager>();
        EngineLoop.SetField(manager, "lightSetupA", new GameObject("A"));
        gameObject.SetActive(true);

        Assert.Null(gameObject.GetComponent<LightManager>());
        Assert.False(LightManager.Get());
    }

    [Fact]
    public void TriggerTogglesOnceForTheFirstInteractableUser()
    {
        (LightManager _, GameObject rigA, Light _, GameObject rigB, Light _) = Lights();
        GameObject trigger = new GameObject("trigger");
        trigger.AddComponent<LightTrigger>();

        trigger.SendMessage("OnTriggerEnter", new GameObject("ball").AddComponent<Collider>());
        Assert.False(rigB.activeSelf);
        trigger.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        Assert.True(rigB.activeSelf);
        Run(6);
        trigger.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        Assert.False(rigA.activeSelf);
    }

    [Fact]
    public void TriggerWithoutAManagerWarnsAndStillLatches()
    {
        GameObject trigger = new GameObject("trigger");
        trigger.AddComponent<LightTrigger>();
        StringWriter log = new StringWriter();
        TextWriter error = System.Console.Error;
        System.Console.SetError(log);
        trigger.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        System.Console.SetError(error);
        Assert.Contains("Please place a light manager in the scene", log.ToString());

        (LightManager _, GameObject _, Light _, GameObject rigB, Light _) = Lights();
        trigger.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        Assert.False(rigB.activeSelf);
    }

    [Fact]
    public void RyderTalksSwitchesViewsAndReleasesItsTextures()
    {
        GameObject gameObject = Inactive("ryder");
        PPActorCharacterPupPadRyder ryder = gameObject.AddComponent<PPActorCharacterPupPadRyder>();
        Camera camera = new GameObject("camera").AddComponent<Camera>();
        Light light = new GameObject("light").AddComponent<Light>();
        Animator[] animators = { new GameObject("a").AddComponent<Animator>(), new GameObject("b").AddComponent<Animator>() };
        RenderTexture large = new RenderTexture(512, 512, 16);
        RenderTexture small = new RenderTexture(256, 256, 16);
        EngineLoop.SetField(ryder, "customCamera", camera);
        EngineLoop.SetField(ryder, "customLight", light);
        EngineLoop.SetField(ryder, "ryderAnimators", animators);
        EngineLoop.SetField(ryder, "renderTextureLarge", large);
        EngineLoop.SetField(ryder, "renderTextureSmall", small);
        gameObject.SetActive(true);
        Assert.True(large.IsCreated() && small.IsCreated());
        Run(1);
        Assert.False(camera.enabled || light.enabled);
        PPActorCharacterPupPadRyder.SetAsActive(true);
        Assert.True(camera.enabled && light.enabled);

        ryder.ToggleRenderTexture(false);
        Assert.Equal((small, 1.5f), (camera.targetTexture, camera.aspect));
        ryder.SetTalkState(true);
        int id = animators[0].GetInteger("TalkAnimID");
        foreach (Animator animator in animators)
        {
            Assert.Equal((true, id, true), (animator.GetBool("IsTalking"), animator.GetInteger("TalkAnimID"), animator.GetBool("CanTalk")));
            animator.ResetTrigger("CanTalk");
            animator.Play("ryder_talking_idle");
        }
        Run(1);
        Assert.False(animators[0].GetBool("CanTalk"));
        for (int round = 0; round < 5; round++)
        {
            foreach (Animator animator in animators)
            {
                animator.Play("ryder_talking");
            }
            Run(1);
            foreach (Animator animator in animators)
            {
                animator.Play("ryder_talking_idle");
            }
            Run(1);
            Assert.NotEqual(id, animators[0].GetInteger("TalkAnimID"));
            id = animators[0].GetInteger("TalkAnimID");
            Assert.Equal((id, true), (animators[1].GetInteger("TalkAnimID"), animators[1].GetBool("CanTalk")));
        }

        ryder.ToggleRenderTexture(true);
        ryder.SetTalkState(true);
        Assert.Equal((large, 0), (camera.targetTexture, animators[1].GetInteger("TalkAnimID")));
        Object.Destroy(gameObject);
        Assert.False(large.IsCreated() || small.IsCreated());
        Assert.Null(PPActorCharacterPupPadRyder.Instance);
    }

    [Fact]
    public void ParticleCollisionReachesTheSubscriber()
    {
        PPActorCharacterPuppyAttachmentParticles particles = new GameObject("bubbles").AddComponent<PPActorCharacterPuppyAttachmentParticles>();
        GameObject crate = new GameObject("crate");
        particles.gameObject.SendMessage("OnParticleCollision", crate);

        GameObject hit = null;
        particles.OnParticleCollided += other => hit = other;
        particles.gameObject.SendMessage("OnParticleCollision", crate);
        Assert.Same(crate, hit);
    }
}
