using System.Collections.Generic;
using Briteto;
using Briteto.ContentLibrary;
using UnityEngine;

public class FrameworkTests : Scene
{
    private class Probe : BritetoBehaviour
    {
        public static readonly List<string> Updated = new List<string>();

        public override void UpdateScript()
        {
            Updated.Add(gameObject.name);
        }
    }

    private static Probe Register(string name, System.Action<Probe> addUpdate)
    {
        Probe probe = new GameObject(name).AddComponent<Probe>();
        addUpdate(probe);
        return probe;
    }

    private static string[] UpdatedInOneFrame()
    {
        Probe.Updated.Clear();
        Run(1);
        return Probe.Updated.ToArray();
    }

    [Fact]
    public void ManagerUpdatesLowerOrderFirstAndOnlyLiveEnabledBehaviours()
    {
        Probe late = Register("late", p => BritetoBehaviourManager.AddUpdate(p, 1000));
        Probe general = Register("general", p => BritetoBehaviourManager.AddUpdate(p, BritetoBehaviourManager.UpdateLayer.General));
        Probe ignore = Register("ignore", p => BritetoBehaviourManager.AddUpdate(p, BritetoBehaviourManager.UpdateLayer.Ignore));
        Assert.Equal(new[] { "general", "ignore", "late" }, UpdatedInOneFrame());

        Object.Destroy(general);
        ignore.enabled = false;
        Assert.Equal(new[] { "late" }, UpdatedInOneFrame());
        late.gameObject.SetActive(false);
        Assert.Empty(UpdatedInOneFrame());
    }

    [Fact]
    public void PauseSkipsGeneralBehavioursAndStillRunsIgnoreOnes()
    {
        Probe general = Register("general", p => BritetoBehaviourManager.AddUpdate(p, BritetoBehaviourManager.UpdateLayer.General));
        Probe ignore = Register("ignore", p => BritetoBehaviourManager.AddUpdate(p, BritetoBehaviourManager.UpdateLayer.Ignore));
        BritetoBehaviourManager.IsGamePaused = true;

        Assert.Equal(new[] { "ignore" }, UpdatedInOneFrame());
        Assert.True(general.IsPaused());
        Assert.False(ignore.IsPaused());
    }

    [Fact]
    public void RangeNoRepeatNeverRepeatsWhileTheRangeHoldsAnother()
    {
        HashSet<int> afterOne = new HashSet<int>();
        HashSet<int> afterOutside = new HashSet<int>();
        for (int i = 0; i < 200; i++)
        {
            afterOne.Add(UtilityRandom.RangeNoRepeat(0, 3, 1));
            afterOutside.Add(UtilityRandom.RangeNoRepeat(0, 3, 7));
        }

        Assert.Equal(new HashSet<int> { 0, 2 }, afterOne);
        Assert.Equal(new HashSet<int> { 0, 1, 2 }, afterOutside);
        Assert.Equal(4, UtilityRandom.RangeNoRepeat(4, 5, 4));
    }

    [Fact]
    public void StateMachinePassesItselfOnEachChange()
    {
        PPStateMachine stateMachine = new PPStateMachine();
        List<int> changes = new List<int>();
        stateMachine.OnStateChange += machine =>
        {
            Assert.Same(stateMachine, machine);
            changes.Add(machine.CurrentState);
        };

        stateMachine.SetState(2);
        stateMachine.SetState(2);
        stateMachine.SetState(1);
        Assert.Equal(new[] { 2, 1 }, changes);
    }
}
