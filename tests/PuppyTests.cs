using System;
using Briteto;
using Briteto.ContentLibrary;
using UnityEngine;
using Flags = Briteto.PPActorBodyCharacterPuppy.CharacterActionFlags;
using Goal = Briteto.ContentLibrary.BritetoActorBrain.GoalState;

public class PuppyTests : Scene
{
    private readonly PPActorCharacterPuppy puppy;
    private readonly PPActorBodyCharacterPuppy body;
    private readonly GameObject backpack;
    private readonly GameObject model;

    /// <summary>
    /// A puppy as a scene builds it: brain and body beside it, a backpack for Ability1 and a model.
    /// </summary>
    public PuppyTests()
    {
        GameObject gameObject = Inactive("puppy");
        gameObject.AddComponent<PPActorBrainCharacterPuppy>();
        body = gameObject.AddComponent<PPActorBodyCharacterPuppy>();
        puppy = gameObject.AddComponent<PPActorCharacterPuppy>();
        backpack = Inactive("backpack", gameObject);
        model = new GameObject("model");
        EngineLoop.SetField(body, "backpackMeshObjectsAbility1", new[] { backpack });
        EngineLoop.SetField(body, "defaultMeshObjects", new[] { model });
        EngineLoop.SetField(body, "abilityChoice", PuppyAbilityChoice.Ability2);
        gameObject.SetActive(true);
        Run(1);
    }

    private float HighestJump()
    {
        float highest = 0f;
        body.Jump();
        for (int i = 0; i < 150; i++)
        {
            Run(1, 0.01f);
            if (!puppy.IsCharacterPuppyGrounded())
            {
                // Ignored: only a jump from the ground counts.
                body.Jump();
            }
            highest = Math.Max(highest, puppy.transform.position.y);
        }
        return highest;
    }

    [Fact]
    public void EveryCallOfThePuppyReachesItsBrainOrBody()
    {
        PPActorBrainCharacterPuppy brain = puppy.GetComponent<PPActorBrainCharacterPuppy>();
        GameObject target = new GameObject("target");
        puppy.SetFollowTarget(target);
        puppy.AddGoalState(Goal.Follow);
        puppy.AddGoalState(Goal.Follow);
        puppy.RemoveGoalState(Goal.Rest);
        Assert.Equal((target, true), (puppy.GetFollowTarget(), brain.HasGoalState(Goal.Follow)));
        puppy.RemoveGoalState(Goal.Follow);
        puppy.SetCanPerformAbility();
        Assert.Equal((false, true, PuppyAbilityChoice.Ability2), (brain.HasGoalState(Goal.Follow), brain.CanPerformAbility, puppy.AbilityChoice));

        puppy.SetCustomVelocity(2f);
        Run(4);
        Assert.Equal((2f, true, false, 0f), (puppy.transform.position.x, puppy.IsCharacterPuppyGrounded(), puppy.IsCharacterPhysicsIdle(), puppy.InactivityTimer));
        puppy.SetCustomVelocity(Vector3.zero);
        Run(2);
        Assert.Equal((true, 0.5f), (puppy.IsCharacterPhysicsIdle(), puppy.InactivityTimer));
        puppy.SetCharacterBehaviour(PPActorBodyCharacterPuppy.CharacterBehaviour.Disabled);
        Assert.True(puppy.IsCharacterPhysicsDisabled());

        puppy.SetAnimEvent("Bark");
        puppy.SetBackpackMeshObjectsEnabled(PuppyAbilityChoice.Ability1, true);
        puppy.SetDefaultMeshObjectsEnabled(false);
        Assert.Equal((true, true, false), (puppy.GetComponent<Animator>().GetBool("Bark"), backpack.activeSelf, model.activeSelf));

        BritetoActor victim = new GameObject("victim").AddComponent<BritetoActor>();
        DamageModule damage = victim.gameObject.AddComponent<DamageModule>();
        body.DoDamage(1, victim, 25f, new DamageModule.UserDamageData());
        body.DoDamage(1, new GameObject("rock").AddComponent<BritetoActor>(), 25f, null);
        Assert.Equal((75f, puppy), (damage.Health, damage.LastAttacker));

        puppy.ActivePuppyAbilityActor = new GameObject("ability").AddComponent<PPActorPuppyAbility>();
        puppy.ActiveTrampoline = new GameObject("trampoline").AddComponent<PPActorTrampoline>();
        puppy.ClearActiveAbilities();
        Assert.Equal((null, null), (puppy.ActivePuppyAbilityActor, puppy.ActiveTrampoline));
    }

    [Fact]
    public void ActionFlagsSetAppendClearAndResetToTheDefault()
    {
        puppy.SetCharacterActionFlags(0);
        Assert.False(puppy.IsCharacterActionEnabled(Flags.Jump));
        puppy.AppendCharacterActionFlags((int)Flags.Jump);
        Assert.True(puppy.IsCharacterActionEnabled(Flags.Jump));
        puppy.ClearCharacterActionFlags((int)Flags.Jump);
        Assert.False(puppy.IsCharacterActionEnabled(Flags.Jump));
        puppy.ResetCharacterActionFlagsToDefault();
        Assert.True(puppy.IsCharacterActionEnabled(Flags.Jump));
    }

    [Fact]
    public void JumpAddsTheCustomHeightOnlyFromTheGroundWhileEnabled()
    {
        puppy.SetCustomJumpHeight(0.5f);
        Assert.InRange(HighestJump(), 1.45f, 1.6f);

        puppy.ClearCharacterActionFlags((int)Flags.Jump);
        Assert.Equal(0f, HighestJump());
    }

    [Fact]
    public void WaterKeepsTheBodyUpAndDisabledKeepsItStill()
    {
        puppy.transform.position = new Vector3(0f, 5f, 0f);
        puppy.SetIsInWater(true);
        Run(4);
        Assert.Equal(5f, puppy.transform.position.y);
        puppy.SetIsInWater(false);
        Run(1);
        Assert.True(puppy.transform.position.y < 5f);

        puppy.SetCharacterBehaviour(PPActorBodyCharacterPuppy.CharacterBehaviour.Disabled);
        Vector3 held = puppy.transform.position;
        puppy.SetCustomVelocity(2f);
        Run(4);
        Assert.Equal(held, puppy.transform.position);
    }
}
