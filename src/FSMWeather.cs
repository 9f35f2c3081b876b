/*
 * A state like the skill states: it cross-fades to "Take 009" on entry and, once that clip stops,
 * calls its own OnExit, which clears isAttack.
 */
using UnityEngine;
public class FSMWeather : FSMAbstract<PlayerController>
{
    public override void OnEnter(PlayerController user)
    {
        base.OnEnter(user);
        user.ani.CrossFade("Take 009");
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
