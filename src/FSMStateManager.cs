/*
 * Runs a state machine for one user, creating state objects lazily, one per FSMStateType, and
 * caching them in m_staticDic. AddState only registers a state, and SetCurrentState registers it
 * if needed and selects it silently. ChangeState runs the old state's OnExit and the new state's
 * OnEnter as it switches, and FSMUpdateState forwards to the current state's OnStay. A state must
 * be registered by AddState or SetCurrentState before ChangeState can use it.
 */
using System.Collections.Generic;
using UnityEngine;


public class FSMStateManager<T>
{
    /// <summary>
    /// Cache of state instances keyed by type; it is typed to PlayerController whatever T is, and
    /// each entry is cast to FSMAbstract&lt;T&gt; when read, which yields null for any other T.
    /// </summary>
    public Dictionary<FSMStateType, FSMAbstract<PlayerController>> m_staticDic = new Dictionary<FSMStateType, FSMAbstract<PlayerController>>();
    public FSMAbstract<T> m_CurrentState;
    /// <summary>
    /// Holds the state that was current before the last ChangeState; SetCurrentState leaves it
    /// unchanged.
    /// </summary>
    public FSMAbstract<T> m_PreviousState;
    public T m_User;
    /// <summary>
    /// Starts with no current state, so FSMUpdateState does nothing and ChangeState skips OnExit
    /// until a state is selected.
    /// </summary>
    public FSMStateManager(T user)
    {
        this.m_CurrentState = null;
        this.m_PreviousState = null;
        this.m_User = user;
    }

    /// <summary>
    /// Registers the state for a type without selecting it; a second call for the same type returns
    /// early and keeps the first instance.
    /// </summary>
    public void AddState(FSMStateType stateType)
    {
        if (this.m_staticDic.ContainsKey(stateType))
            return;

        switch (stateType)
        {
            // None registers nothing, so a later indexer lookup of None throws
            // KeyNotFoundException.
            case FSMStateType.None:
                break;
            case FSMStateType.Idle:
                this.m_staticDic.Add(FSMStateType.Idle, new FSMIdleState());
                break;
            case FSMStateType.Run:
                this.m_staticDic.Add(FSMStateType.Run, new FSMRunState());
                break;
            case FSMStateType.Skill1:
                this.m_staticDic.Add(FSMStateType.Skill1, new FSMSkill1State());
                break;
            case FSMStateType.Skill2:
                this.m_staticDic.Add(FSMStateType.Skill2, new FSMSkill2State());
                break;
            case FSMStateType.Skill3:
                this.m_staticDic.Add(FSMStateType.Skill3, new FSMSkill3State());
                break;
            case FSMStateType.Skill4:
                this.m_staticDic.Add(FSMStateType.Skill4, new FSMSkill4State());
                break;
            case FSMStateType.Skill5:
                this.m_staticDic.Add(FSMStateType.Skill5, new FSMSkill5State());
                break;
            case FSMStateType.Skill6:
                this.m_staticDic.Add(FSMStateType.Skill6, new FSMSkill6State());
                break;
            case FSMStateType.Skill7:
                this.m_staticDic.Add(FSMStateType.Skill7, new FSMSkill7State());
                break;
            case FSMStateType.Skill8:
                this.m_staticDic.Add(FSMStateType.Skill8, new FSMSkill8State());
                break;
            case FSMStateType.Skill9:
                this.m_staticDic.Add(FSMStateType.Skill9, new FSMSkill9State());
                break;
            case FSMStateType.Skill10:
                this.m_staticDic.Add(FSMStateType.Skill10, new FSMSkill10State());
                break;
            case FSMStateType.Skill11:
                this.m_staticDic.Add(FSMStateType.Skill11, new FSMSkill11State());
                break;
            case FSMStateType.Skill12:
                this.m_staticDic.Add(FSMStateType.Skill12, new FSMSkill12State());
                break;
            case FSMStateType.Skill13:
                this.m_staticDic.Add(FSMStateType.Skill13, new FSMSkill13State());
                break;
            case FSMStateType.Skill14:
                this.m_staticDic.Add(FSMStateType.Skill14, new FSMSkill14State());
                break;
            case FSMStateType.Skill15:
                this.m_staticDic.Add(FSMStateType.Skill15, new FSMSkill15State());
                break;
            case FSMStateType.Weather:
                this.m_staticDic.Add(FSMStateType.Weather, new FSMWeather());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Selects a state directly, without calling OnExit on the old state or OnEnter on the new one,
    /// and without touching m_PreviousState.
    /// </summary>
    public void SetCurrentState(FSMStateType stateType)
    {
        // A type already registered keeps its instance and becomes the current state.
        if (m_staticDic.ContainsKey(stateType))
        {
            this.m_CurrentState = this.m_staticDic[stateType] as FSMAbstract<T>;
            return;
        }

        // Same registration switch as AddState, so both paths create the same state class for each
        // key.
        switch (stateType)
        {
            case FSMStateType.None:
                break;
            case FSMStateType.Idle:
                this.m_staticDic.Add(FSMStateType.Idle, new FSMIdleState());
                break;
            case FSMStateType.Run:
                this.m_staticDic.Add(FSMStateType.Run, new FSMRunState());
                break;
            case FSMStateType.Skill1:
                this.m_staticDic.Add(FSMStateType.Skill1, new FSMSkill1State());
                break;
            case FSMStateType.Skill2:
                this.m_staticDic.Add(FSMStateType.Skill2, new FSMSkill2State());
                break;
            case FSMStateType.Skill3:
                this.m_staticDic.Add(FSMStateType.Skill3, new FSMSkill3State());
                break;
            case FSMStateType.Skill4:
                this.m_staticDic.Add(FSMStateType.Skill4, new FSMSkill4State());
                break;
            case FSMStateType.Skill5:
                this.m_staticDic.Add(FSMStateType.Skill5, new FSMSkill5State());
                break;
            case FSMStateType.Skill6:
                this.m_staticDic.Add(FSMStateType.Skill6, new FSMSkill6State());
                break;
            case FSMStateType.Skill7:
                this.m_staticDic.Add(FSMStateType.Skill7, new FSMSkill7State());
                break;
            case FSMStateType.Skill8:
                this.m_staticDic.Add(FSMStateType.Skill8, new FSMSkill8State());
                break;
            case FSMStateType.Skill9:
                this.m_staticDic.Add(FSMStateType.Skill9, new FSMSkill9State());
                break;
            case FSMStateType.Skill10:
                this.m_staticDic.Add(FSMStateType.Skill10, new FSMSkill10State());
                break;
            case FSMStateType.Skill11:
                this.m_staticDic.Add(FSMStateType.Skill11, new FSMSkill11State());
                break;
            case FSMStateType.Skill12:
                this.m_staticDic.Add(FSMStateType.Skill12, new FSMSkill12State());
                break;
            case FSMStateType.Skill13:
                this.m_staticDic.Add(FSMStateType.Skill13, new FSMSkill13State());
                break;
            case FSMStateType.Skill14:
                this.m_staticDic.Add(FSMStateType.Skill14, new FSMSkill14State());
                break;
            case FSMStateType.Skill15:
                this.m_staticDic.Add(FSMStateType.Skill15, new FSMSkill15State());
                break;
            case FSMStateType.Weather:
                this.m_staticDic.Add(FSMStateType.Weather, new FSMWeather());
                break;
            default:
                break;
        }

        // After the switch an entry exists for every type except None; for None this indexer
        // throws.
        this.m_CurrentState = this.m_staticDic[stateType] as FSMAbstract<T>;
    }

    /// <summary>
    /// Switches state with full callbacks; the type must already be registered, because the indexer
    /// throws for a missing key instead of returning null.
    /// </summary>
    public void ChangeState(FSMStateType stateType)
    {
        FSMAbstract<T> m_NewState = this.m_staticDic[stateType] as FSMAbstract<T>;
        // Null only when the stored state is not an FSMAbstract<T>, that is when T is not
        // PlayerController; in that case nothing changes.
        if (m_NewState == null)
            return;

        //离开当前状态
        if (this.m_CurrentState != null)
            this.m_CurrentState.OnExit(this.m_User);

        //进入新状态
        this.m_PreviousState = this.m_CurrentState;
        // Example: going from Idle to Skill1, Idle.OnExit runs first, m_PreviousState becomes
        // Idle, then Skill1.OnEnter cross-fades to "Take 002". Changing to the current state exits
        // and re-enters the same instance.
        this.m_CurrentState = m_NewState;
        this.m_CurrentState.OnEnter(this.m_User);
    }

    /// <summary>
    /// Runs the current state's OnStay once per call; skill states rely on this call to notice that
    /// their clip has ended.
    /// </summary>
    public void FSMUpdateState()
    {
        if (this.m_CurrentState != null)
            this.m_CurrentState.OnStay(this.m_User);
    }
}
