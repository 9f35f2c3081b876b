/*
 * These classes define the per-state behaviour of a PlayerController state machine, where each
 * state class overrides OnEnter, OnStay and OnExit, called on entry, on each update and on
 * leaving. Idle and Run start their clip on entry and restart it whenever it stops, so they loop.
 * Every Skill state plays one clip on entry, and once that clip is no longer playing it calls its
 * own OnExit to clear user.isAttack. States keep no fields of their own, so one instance can serve
 * whatever user is passed in.
 */
using UnityEngine;


public class Action_Audio
{

    public Action_Audio()
    {


    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



}


/// <summary>
/// Base for states of user type T; the hooks are empty virtuals, so a state overrides only those it
/// needs and calling base has no effect.
/// </summary>
public abstract class FSMAbstract<T>
{

    public virtual void OnEnter(T user) { }

    public virtual void OnStay(T user) { }

    public virtual void OnExit(T user) { }



}

/// <summary>
/// Idle state; every hook reads user.ani, so that field must be assigned before the state is
/// entered or updated.
/// </summary>
public class FSMIdleState : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        // CrossFade blends from whatever is playing into this clip rather than cutting to it.
        user.ani.CrossFade("Take 001");
        base.OnEnter(user);
    }
    public override void OnExit(PlayerController user)
    {

        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        // Restarts the idle clip whenever it has stopped, so idle keeps looping even if the clip
        // itself plays once; while it is playing nothing is done.
        if (!user.ani.IsPlaying("Take 001"))
        {
            user.ani.CrossFade("Take 001");
        }
        base.OnStay(user);
    }
}
/// <summary>
/// Run state: the same looping scheme as idle, with clip "Take 003", which Skill2 and Skill15 also
/// play.
/// </summary>
public class FSMRunState : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 003");
    }
    public override void OnExit(PlayerController user)
    {
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 003"))
        {
            user.ani.CrossFade("Take 003");
        }
        base.OnStay(user);
    }
}
/// <summary>
/// Skill10 through Skill14 differ only in how Skill12 starts its clip; all of them play "Take 008".
/// </summary>
public class FSMSkill10State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 008");
    }
    public override void OnExit(PlayerController user)
    {
        // Clearing isAttack is the only effect of leaving any skill state, and it runs both when
        // the manager switches away and when OnStay sees the clip end.
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        // When the clip has finished, OnExit is called directly; the manager still holds this
        // state as current, so isAttack is cleared again on every later update until another state
        // is set.
        if (!user.ani.IsPlaying("Take 008"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}

public class FSMSkill11State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 008");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 008"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}

public class FSMSkill12State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        // PlayQueued with QueueMode.PlayNow starts the clip at once without a cross-fade, unlike
        // the skills that use CrossFade.
        user.ani.PlayQueued("Take 008", QueueMode.PlayNow);
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 008"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}

public class FSMSkill13State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 008");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 008"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}

public class FSMSkill14State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 008");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 008"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
/// <summary>
/// Skill15 matches Skill2 and plays the run clip "Take 003", so this skill ends when that clip
/// stops.
/// </summary>
public class FSMSkill15State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 003");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 003"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
/// <summary>
/// Skill1 plays "Take 002"; Skill1 to Skill6 each map to a different clip, "Take 002" through "Take
/// 007".
/// </summary>
public class FSMSkill1State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        user.ani.CrossFade("Take 002");
        base.OnEnter(user);
    }

    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 002"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
/// <summary>
/// Skill2 plays "Take 003"; because Run uses the same clip, IsPlaying reports true for it in either
/// state.
/// </summary>
public class FSMSkill2State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 003");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 003"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
public class FSMSkill3State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 004");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 004"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
public class FSMSkill4State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        user.ani.CrossFade("Take 005");
        base.OnEnter(user);
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        // Same finish check as the other skills: once "Take 005" stops, OnExit clears isAttack.
        if (!user.ani.IsPlaying("Take 005"))
        {
            OnExit(user);
            base.OnStay(user);
        }

    }
}
public class FSMSkill5State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 006");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 006"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
public class FSMSkill6State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 007");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 007"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
public class FSMSkill7State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 008");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 008"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
public class FSMSkill8State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        // Skill8 also starts at once via PlayQueued, here with "Take 009", the clip FSMWeather
        // cross-fades to.
        user.ani.PlayQueued("Take 009", QueueMode.PlayNow);
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 009"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
/// <summary>
/// Skill9 is one of the seven skill states sharing "Take 008"; the manager tells them apart by the
/// FSMStateType key it stores each one under.
/// </summary>
public class FSMSkill9State : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 008");
    }
    public override void OnExit(PlayerController user)
    {
        user.isAttack = false;
        base.OnExit(user);
    }
    public override void OnStay(PlayerController user)
    {
        if (!user.ani.IsPlaying("Take 008"))
        {
            OnExit(user);
        }
        base.OnStay(user);
    }
}
