/*
 * Checks FSMStateManager: a Recorder state writes its enter and exit calls to a shared list to
 * prove call order, SetCurrentState is tried on managers with and without added states, and the
 * skill state is run in the real scene to see isAttack cleared once its clip stops.
 */
using System.Collections.Generic;
using Xunit;

public class StateMachineTests
{
    /// <summary>
    /// Both Recorders share one list, so the log shows the order of calls across states.
    /// </summary>
    class Recorder : FSMAbstract<PlayerController>
    {
        public string label;
        public List<string> log;
        public override void OnEnter(PlayerController user) { log.Add("enter " + label); }
        public override void OnExit(PlayerController user) { log.Add("exit " + label); }
    }

    [Fact]
    public void ChangeStateExitsTheOldStateBeforeEnteringTheNew()
    {
        List<string> log = new List<string>();
        FSMStateManager<PlayerController> machine = new FSMStateManager<PlayerController>(null);
        machine.m_staticDic[FSMStateType.Idle] = new Recorder { label = "idle", log = log };
        machine.m_staticDic[FSMStateType.Run] = new Recorder { label = "run", log = log };

        machine.ChangeState(FSMStateType.Idle);
        machine.ChangeState(FSMStateType.Run);

        // The first ChangeState has no old state, so it logs only an enter.
        Assert.Equal(new[] { "enter idle", "exit idle", "enter run" }, log);
    }

    [Fact]
    public void SkillStateClearsIsAttackOnceItsClipHasStopped()
    {
        Scene.Play("send Main Camera|ClickButton|Skill2");
        PlayerController controller = Scene.Get<PlayerController>("Main Camera");
        Assert.True(controller.isAttack);
        Assert.Contains("animation: FBX plays Take 003", Scene.Run("wait 0.5"));
        // Half a second in, the clip still plays and isAttack stays set.
        Assert.True(controller.isAttack);

        Scene.Run("wait 0.6");
        // By 1.1 s the clip has stopped and isAttack is cleared.
        Assert.False(controller.isAttack);
    }

    [Fact]
    public void SetCurrentStateWorksBeforeAndAfterStatesWereAdded()
    {
        FSMStateManager<PlayerController> fresh = new FSMStateManager<PlayerController>(null);
        // Idle was never added, yet the manager still yields an FSMIdleState.
        fresh.SetCurrentState(FSMStateType.Idle);
        Assert.IsType<FSMIdleState>(fresh.m_CurrentState);

        FSMStateManager<PlayerController> added = new FSMStateManager<PlayerController>(null);
        added.AddState(FSMStateType.Run);
        added.SetCurrentState(FSMStateType.Idle);
        Assert.IsType<FSMIdleState>(added.m_CurrentState);
        added.SetCurrentState(FSMStateType.Run);
        // A state added earlier is reused as the same instance, not rebuilt.
        Assert.Same(added.m_staticDic[FSMStateType.Run], added.m_CurrentState);
    }
}
