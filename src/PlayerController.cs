/*
 * Drives an on-screen character's animations and spoken replies from fields on a shared `test`
 * component (`dg`), which other code writes. Every frame, `Update` reads `dg.m` and either resets
 * everything through `Destory` or starts a fresh instance of one of four playback routines. Each
 * routine instance adds one frame's time to `kkl`, maps `dg.i` to an animation state and a reply
 * index, and sets `dg.m` back to 0 once that reply's duration has passed, which hands control to
 * `Destory` on the next frame. Most cases use `AudioPlayFlag` so a reply is requested only once
 * per round, and `Destory` clears it together with `kkl`. Replies and a face trigger go to the
 * current Android activity through Unity's Java bridge. `Start` must build the state machine
 * before the first `Update`, because `Update` calls it unconditionally.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI ;

public class PlayerController : MonoBehaviour {

	[HideInInspector]
	public Camera cam;

	public Animation ani;

	public CharacterController con;

	public float moveSpeed;

	public bool isGrounded;

	/// <summary>
	/// Filled in `Start` with the name of every clip in `ani`; `initState` then uses these names to
	/// look up each clip and set its wrap mode.
	/// </summary>
	public List<string> animationList = new List<string>();
    /// <summary>
    /// Takes the list `p` from the `Txtread` component on the object named "FBX`. `move` reads
    /// entries 1 and 2, so the list needs at least three items when those checks run, or the list
    /// indexer throws `ArgumentOutOfRangeException`.
    /// </summary>
    public List<string> d = new List<string>();
	public bool isAttack;			//防止多次按下攻击键 判断是否正在攻击状态

	/// <summary>
	/// Built in `initState`. `Update` calls `FSMUpdateState` on it every frame, so it has to exist
	/// before the first `Update`.
	/// </summary>
	public FSMStateManager<PlayerController> m_StateMachine;
	public bool AudioPlayFlag;		//算子播放标志

	/// <summary>
	/// Seconds elapsed in the current round of a playback routine. Each routine instance adds one
	/// frame's `deltaTime` before doing anything else, and the reply cases compare it with their
	/// durations. It is zeroed by `Destory`, by a routine's reset branch, or by a routine's guard
	/// when `dg.i` matches none of its cases.
	/// </summary>
	public float kkl;
	/// <summary>
	/// Grows only while `dg.content` is non-null and `dg.i` falls into a routine's guard. Once it
	/// passes 3, `dg.content` and `dg.i` are cleared and it restarts at 0.
	/// </summary>
	public float kkm;				//四人状态保持时间参数
	public float m;					//八个状态结束事件
    public float j;					//五个状态的参数
    public int i;		    		//五个状态保存
    public GameObject kl;			//引用Main Camera
    public switchaudio dl;			//switchaudio脚本
    public GuiCameraController GuiCamCtel;
    public GameObject go;			//对话框
    public float ii;	            //对话时间计数器
    public Text test1;              //对话计数
    public test dg;
    /// <summary>
    /// Advanced every frame in `Update`. `Destory` returns to Idle only once it reaches 3 and then
    /// zeroes it, so during a long reset Idle is re-entered about every 3 seconds.
    /// </summary>
    public float mll;	            //门开合时间计数器
    //公司防盗
    public GameObject warning_light;//警报
    public GameObject Light_w;      //灯
    public GameObject Light_w1;
    public GameObject Light_w2;
    /// <summary>
    /// Total accumulated by `Warning_Light`; its flashing loop stops once this goes above 10.
    /// </summary>
    public float ml;
     public float mltime = 4f;
     public bool lightset;
     /// <summary>
     /// Advanced every frame in `Update`. `Warning_Light` switches the lights off once it is above
     /// 0.1 and sets it back to 0 once it is above 0.5.
     /// </summary>
     public float mml;
     //测试
     public float test_time;
 
	/// <summary>
	/// Looks up scene objects by name with `GameObject.Find`, which returns null when no object has
	/// that name. A missing object makes the following `GetComponent` call throw, so all of these
	/// names must exist in the scene.
	/// </summary>
	void Start () {
	    badui_f = false;	//坏词
		moveSpeed = 3f;
		AudioPlayFlag = false;
		isGrounded = false;
        kkm = 0;

        GameObject fbx = GameObject.Find("FBX");

        d = fbx.GetComponent<Txtread>().p;

        GuiCamCtel = GameObject.Find("TextureGUI").GetComponent<GuiCameraController>();	//引用全局摄像机
        //获得Main Camera脚本
        kl = GameObject.Find("Main Camera");

        dl = kl.GetComponent<switchaudio>();

		// Enumerating an `Animation` yields one `AnimationState` per clip, so every clip gets
		// normal speed and its name recorded.
		foreach (AnimationState state in ani) {
		    state.speed = 1f;	//动画播放速度
		    animationList.Add (state.name);
		}

		// `StartCoroutine` runs `initState` at once up to its first `yield`, so `m_StateMachine`
		// is created and all clips are set to play once before `Start` returns.
		StartCoroutine (initState ());


        go = GameObject.Find("Dailog");
		// The child named "Text" of the dialog object; `UITextshow` writes the dialog lines into
		// this component.
		test1 = go.transform.Find ("Text").transform.GetComponent<Text> ();
        dg = GameObject.Find("Main Camera").GetComponent<test>();
        //公司报警
        warning_light = GameObject.Find("warning_light");
        Light_w = GameObject.Find("Circle683 m");
        Light_w1 = GameObject.Find("Circle683 j");
        Light_w2 = GameObject.Find("Circle683 r");
	}

	/// <summary>
	/// Idle is set as the current state, then the others are added. Every clip is set to
	/// WrapMode.Once, so an animation plays one time and does not loop.
	/// </summary>
	private IEnumerator initState () {

		m_StateMachine = new FSMStateManager<PlayerController> (this);

		m_StateMachine.SetCurrentState (FSMStateType.Idle);
		m_StateMachine.AddState (FSMStateType.Run);
		m_StateMachine.AddState (FSMStateType.Skill1);
		m_StateMachine.AddState (FSMStateType.Skill2);
		m_StateMachine.AddState (FSMStateType.Skill3);
		m_StateMachine.AddState (FSMStateType.Skill4);
		m_StateMachine.AddState (FSMStateType.Skill5);
		m_StateMachine.AddState (FSMStateType.Skill6);
		m_StateMachine.AddState (FSMStateType.Skill7);
		m_StateMachine.AddState (FSMStateType.Skill8);
		m_StateMachine.AddState (FSMStateType.Skill9);
		m_StateMachine.AddState (FSMStateType.Skill10);
		m_StateMachine.AddState (FSMStateType.Skill11);
		m_StateMachine.AddState (FSMStateType.Skill12);
		m_StateMachine.AddState (FSMStateType.Skill13);
		m_StateMachine.AddState (FSMStateType.Skill14);
		m_StateMachine.AddState (FSMStateType.Skill15);
        m_StateMachine.AddState(FSMStateType.Weather);
		foreach (string name in animationList) {            
		    ani [name].wrapMode = WrapMode.Once;
		}

        // The whole setup above finishes on the first pass; this `yield` only ends the coroutine
        // after one frame.
        yield return 0;
	}

    void LateUpdate()
    {
    }

    /// <summary>
    /// Only the names "Skill1" to "Skill3" select a state. Any other name leaves the type as
    /// `None`, which is still passed to `ChangeState` if no attack is in progress.
    /// </summary>
    public void ClickButton(GameObject obj) {		//SKill1 是正常  SKill2  是早到  Skill3 是迟到 Skill4 是下班

		Debug.Log(obj.name);
		
		FSMStateType type = FSMStateType.None;

		switch (obj.name) {
		case "Skill1":
			type = FSMStateType.Skill1;
			break;
		case "Skill2":
			type = FSMStateType.Skill2;
			break;
		case "Skill3":
			type = FSMStateType.Skill3;
			break;
		}
		//防止正在执行的状态可以二次触发
		if (isAttack) {
			return;
		}

		// After one accepted click, `isAttack` stays true, so further clicks are ignored until
		// something clears it (`move` does this in its first branch).
		m_StateMachine.ChangeState (type);
		isAttack = true;
	}
    public bool badui_f;
	/// <summary>
	/// Order per frame: reset flag, timers, state machine update, then dispatch on `dg.m`. The
	/// timers advance before the dispatched routine reads them.
	/// </summary>
	void Update () {


        if (GuiCamCtel.firstp1)     //检测重置标志
        {
            dg.firstp = false;       //guiCameralCtel 是控制是否软件初始化清空界面参数
        }

        mll = mll + Time.deltaTime;

        mml += Time.deltaTime;

        // `test_time` only counts while `dg.test_TimeM` is set; `Destory` clears the `GOTB` text
        // once it reaches 6 seconds.
        if (dg.test_TimeM)
        {
            test_time += Time.deltaTime;
        }

		m_StateMachine.FSMUpdateState ();
        // Cases 1 to 4 start a new coroutine instance on every frame while `dg.m` keeps that
        // value, so several instances can be running together; they share `kkl` and
        // `AudioPlayFlag`. Case 5 does nothing, and any value outside 0 to 5 forces `Skill2` each
        // frame.
        switch (dg.m)
        {
            case 0:
                // Runs every frame for as long as `dg.m` stays 0, which is the resting value that
                // routines set when a round ends.
                Destory();
                break;
            case 1:
                StartCoroutine(playanim());
                break;
            case 2:
                StartCoroutine(companyplayainm());
                break;
            case 3:
                StartCoroutine(blackplayainm());
                break;
            case 4:
                StartCoroutine(Vipplayaninm());
                break;
            case 5:
                break;
            default:
                m_StateMachine.ChangeState(FSMStateType.Skill2);
                break;
        }
    }

    //全体清空

    protected void Destory()
    {
        // Hides all five weather icons on every reset frame, so an icon shown by `Weater_Prefab`
        // disappears as soon as a round ends.
        MDisable();

        // Example: at 60 frames per second, `mll` passes 3 after about 180 frames. Idle is then
        // requested once and the timer starts over.
        if (mll >= 3f)		//延时做门关闭动作
        {
            m_StateMachine.ChangeState(FSMStateType.Idle);
            mll = 0;
        }
        // Clears the shared command fields so the next value written to `dg.m` or `dg.i` starts a
        // fresh round.
        badui_f = true;
        dg.i = 0;
        dg.m = 0;
        dg.firstp = false;
        dg.content = null;
        dg.shurukuang.text = null;
        if (test_time >= 6f)
        {
            dg.GOTB.GetComponent<Text>().text = null;
            test_time = 0;
        }
        // Zeroing `kkl` and `AudioPlayFlag` together lets the next round replay its animation and
        // reply from the beginning.
        kkl = 0;
        AudioPlayFlag = false;

    }

	/// <summary>
	/// Alternates between a one-step forward move with Run and a timed sequence driven by `j`,
	/// which counts seconds since the move.
	/// </summary>
	void move () {			//控制Demo动画播放流程
		Vector3 velocity = Vector3.zero;

		// Taken when `isAttack` is set and `m` is below 3. It moves one frame's distance forward,
		// restarts `j`, and clears `isAttack` so the following calls run the timed sequence.
		if (m < 3f && isAttack) {
			velocity = transform.TransformDirection (Vector3.forward);
			con.Move (velocity * moveSpeed * Time.deltaTime);
			m_StateMachine.ChangeState (FSMStateType.Run);

			j = 0;
			isAttack = false;
		} else {
			// Example: at `j` = 10 only the `Skill2` window matches. At `j` = 15 both `Skill2` and
			// `Skill6` match and `Skill6` is requested last in the same call. Once `j` is past 18,
			// `isAttack` is set again.
			j = j + Time.deltaTime;
			if (!isAttack) {
				// `d[1]` is read on every call in this branch. `d[2]` is read only when `j` is
				// between 5.5 and 7.7, because the `&&` stops evaluation earlier otherwise.
				if (d[1] == "你好" && j < 5.5)
				{
					m_StateMachine.ChangeState (FSMStateType.Idle); 
				}
				if( j > 5.5 && j < 7.7 && d[2] == "hello")
				{
					m_StateMachine.ChangeState (FSMStateType.Skill1);
				}
				if( j > 7.7 && j < 16.9)
				{
					m_StateMachine.ChangeState (FSMStateType.Skill2);
				}
				if( j > 12 && j < 18)
				{
					m_StateMachine.ChangeState (FSMStateType.Skill6);
				}
				if( j > 18)
				{
					isAttack = true;
				}
			} else {
				Debug.Log ("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa"); 
				m = 0;
			}
		}

		if (isGrounded) {
			velocity += Vector3.down * 9.8f;
		}
		// Refreshed after the gravity check above, so that check always sees the value from the
		// previous call.
		isGrounded = con.isGrounded;
	}

	/// <summary>
	/// Each instance is started from `Update` while `dg.m` is 1. Reply cases keep their animation
	/// and reply for a fixed time in `kkl`, then end the round by setting `dg.m` to 0 and calling
	/// `Kdt_Message`.
	/// </summary>
	IEnumerator playanim()			//公司VIPVIP  访问
    {

        kkl = kkl + Time.deltaTime;

		// The guard is entered when `dg.i` is outside 0 to 15 and outside the listed extra codes,
		// and no `bl` flag is set. Example: `dg.i` = 1000 enters the guard, goes Idle, zeroes
		// `kkl`, waits one second, and then still runs case 1000 below.
		if ((dg.i != 0) & (dg.i != 1) &(dg.i != 2) &(dg.i != 3) &(dg.i != 3) &(dg.i != 4) &(dg.i != 5) &(dg.i != 6) &(dg.i != 7) &(dg.i != 8) &(dg.i != 9) &(dg.i != 10) &(dg.i != 11) &(dg.i != 12)&(dg.i != 13) &(dg.i != 14) &(dg.i != 15) && dg.bl != true && dg.bl1 != true && dg.bl2 != true && dg.i != 100 && dg.i != 101 && dg.i != 102 && dg.i != 103 && dg.i != 104 && dg.i != 1000000) 
        {
            Debug.Log("添加状态这里也需要添加");
            m_StateMachine.ChangeState(FSMStateType.Idle);
            if (dg.content != null)
                kkm = kkm + Time.deltaTime;
            if (kkm > 3)
            {
                dg.content = null;
                dg.i = 0;
                kkm = 0;
            }
            kkl = 0;
            // The rest of this instance runs one second later, after the guard has zeroed `kkl`.
            // Meanwhile `Update` keeps starting new instances each frame.
            yield return new WaitForSeconds(1.0f);
        }

        // Any round that passes the 100000-second limit falls to the reset branch at the end
        // instead of the switch.
        if (kkl <= 100000) { 
            switch (dg.i)
            {
                // No reply here; once 3 seconds pass, `dg.m` goes to 0 and `Destory` takes over on
                // the next frame.
                case 0:  
                    {
                        if (kkl < 3) {
                        } else { 
                            dg.m = 0; 
                        }
                    }
                    break;
                case 1:
                    {
                        // Pattern for cases 1 to 6: the first instance that finds `AudioPlayFlag`
                        // clear starts the animation and the reply, and later instances do nothing
                        // until the time runs out. Example: case 2 runs `Skill3` for 4.36 seconds,
                        // about 262 frames at 60 per second.
                        if (kkl <= 3) {
                            if (!AudioPlayFlag) {
                                m_StateMachine.ChangeState(FSMStateType.Skill1);
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }else { 
                            dg.m = 0;
                            Kdt_Message();
                        }
                    }
                    break;
                case 2:
                    {
                        if (kkl <= 4.36)
                        {
                            if (!AudioPlayFlag)
                            {
                                m_StateMachine.ChangeState(FSMStateType.Skill3);
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        } else { 
                            dg.m = 0;
                            Kdt_Message();
                        }
                        
                    }
                    break;
                case 3:
                    {
                        if (kkl <= 6) {
                            if (!AudioPlayFlag) {
                                m_StateMachine.ChangeState(FSMStateType.Skill4);
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                            
                        }else{ 
                            dg.m = 0;
                            Kdt_Message();
                        }
                    }
                    break;
                case 4:
                    {
                        if (kkl <= 5)
                        {
                            if (!AudioPlayFlag)
                            {
                                m_StateMachine.ChangeState(FSMStateType.Skill5);
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                case 5:
                    {
                        if (kkl <= 3.72)
                        {
                            if (!AudioPlayFlag)
                            {
                                m_StateMachine.ChangeState(FSMStateType.Skill15);
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        } else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                case 6:
                    {
                        if (kkl <= 2.88) {
                            if (!AudioPlayFlag) {
                                m_StateMachine.ChangeState(FSMStateType.Skill6);
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                case 7:                         //天气查询

                    {
                        // Unlike cases 1 to 6, the state change here sits outside the flag check,
                        // so it is requested on every frame of the 33.28-second window.
                        if (kkl <= 33.28)
                        {
                            m_StateMachine.ChangeState(FSMStateType.Skill7);
                            if (!AudioPlayFlag)
                            {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }else { 
                            dg.m = 0; 
                            Kdt_Message();  
                        }
                    }
                    break;
                case 8:                           //天气查询故障
                    {
                        if(kkl <= 37)
                        {
                            m_StateMachine.ChangeState(FSMStateType.Weather);
                            if (!AudioPlayFlag)
                            {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }
                        else { 
                            // Also stops the audio started through `switchaudio` for the same
                            // index before the round ends.
                            StartCoroutine(STndowm(dg.ia)); 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                case 9:                          //天气查询
                    {
                        if (kkl <= 5.32)
                        {
                            m_StateMachine.ChangeState(FSMStateType.Weather);
                            if (!AudioPlayFlag)
                            {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }
                        else { StartCoroutine(STndowm(dg.ia)); dg.m = 0; Kdt_Message();}
                    }
                    break;
                case 100:
                    {
                        if (kkl <= 5.32) {
                            m_StateMachine.ChangeState(FSMStateType.Weather);
                            if (!AudioPlayFlag)
                            {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                case 101:
                    {
                        if (kkl <= 4.76) {
                            m_StateMachine.ChangeState(FSMStateType.Weather);
                            if (!AudioPlayFlag) {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }
                        else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                // Codes 102 to 104 are rewritten to 101. They are excluded from the guard, so
                // `kkl` keeps running, and the next instance plays case 101 within its 4.76-second
                // window.
                case 102:
                    dg.i = 101;
                    break;                  //再次较少一半
                case 103:
                    dg.i = 101;
                    break;                  //车上查询时间
                case 104:
                    dg.i = 101;
                    break;                 //车上显示天气接为
                // No time limit. It keeps `Skill4` and reply 0 until other code changes `dg.m` or
                // `dg.i`.
                case 1000:
                    {
                        m_StateMachine.ChangeState(FSMStateType.Skill4);
                        if (!AudioPlayFlag)
                        {
                            StartCoroutine(Tndown_Android(0));
                            AudioPlayFlag = true;
                        }    
                    }
                    break;
                case 1000000:
                    {
                        // Compares `dg.k` with the text "true". On a match, `dg.m` stays 1 so the
                        // routine keeps running; otherwise the round ends at once.
                        if ( dg.k == "true")
                        {
                            m_StateMachine.ChangeState(FSMStateType.Weather);
                            dg.m = 1;
                            Debug.Log("Untiy        true");
                        } else { 
                            dg.m = 0;
                            Kdt_Message();
                            Debug.Log("Untiy        false");
                        }
                    }
                    break;
                case 10000:
                    {

                    }
                    break;
                // Reached by codes the guard lets through, for example 16. The guard first goes
                // Idle and zeroes `kkl`, then this case writes the prompt text, switches to
                // `Skill4` and requests reply 0.
                default:
                    {
                        dg.shurukuang.text = "您说得话未录入语音库";
                        m_StateMachine.ChangeState(FSMStateType.Skill4);
                        if (!AudioPlayFlag)
                        {
                            StartCoroutine(Tndown_Android(0));
                            AudioPlayFlag = true;
                        }    
                    }
                    break;
            }

            if (dg.bl)
            {
            }
            if (dg.bl1)
            {
            }
            // Only `bl2` has an effect: it requests `Skill6` and plays index 4 through
            // `switchaudio`, not through the Android activity.
            if (dg.bl2)
            {
                m_StateMachine.ChangeState(FSMStateType.Skill6);
                if (!AudioPlayFlag)
                {
                    StartCoroutine(Tndown(4));    //会话挂掉结束截自动；语    
                    AudioPlayFlag = true;
                }
            }
        }
        else
        {
            // Clears every shared field, including the three `bl` flags, and the round state.
            dg.i = 0;
            dg.bl = false;
            dg.bl1 = false;
            dg.bl2 = false;
            dg.m = 0;
            dg.content = null;
            dg.shurukuang.text = null;
            kkl = 0;
            AudioPlayFlag = false;
        }
        yield return new WaitForFixedUpdate();
		
	}

    /// <summary>
    /// Runs while `dg.m` is 2. It accepts only codes 1 to 4; each one writes a status word to
    /// `shurukuang`, plays a state and a reply, and ends its round after its own duration.
    /// </summary>
    IEnumerator companyplayainm()   //公司打卡

    {
        kkl = kkl + Time.deltaTime;

        // Codes other than 1 to 4 go Idle and zero `kkl`, and after 3 seconds of held content they
        // clear `dg.i`. The rest of the instance runs at the end of the frame.
        if ((dg.i != 1) & (dg.i != 2) &(dg.i != 3) &(dg.i != 4) )
        {
            m_StateMachine.ChangeState(FSMStateType.Idle);
            if (dg.content != null)
                kkm = kkm + Time.deltaTime;
            if (kkm > 3)
            {
                dg.content = null;
                dg.i = 0;
                kkm = 0;
            }
            kkl = 0;
            yield return new WaitForEndOfFrame();
        }

        if (kkl <= 10) { 
            switch (dg.i)
            {
                case 0:
                    {
                    }
                    break;
                case 1:
                    {
                        // Example: `dg.i` = 3 shows its status text and plays `Skill5` for up to
                        // 4.36 seconds, then sets `dg.m` to 0.
                        if (kkl <= 3.5) {
                            dg.shurukuang.text = "早到";
                            m_StateMachine.ChangeState(FSMStateType.Skill3);
                            if (!AudioPlayFlag)
                            {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }
                        else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                case 2:
                    {
                        if (kkl <= 2.92) {
                            dg.shurukuang.text = "正常到";
                            m_StateMachine.ChangeState(FSMStateType.Skill1);
                            if (!AudioPlayFlag) {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }
                        else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                case 3:
                    {
                        if (kkl <= 4.36) {
                            dg.shurukuang.text = "迟到";
                            m_StateMachine.ChangeState(FSMStateType.Skill5);
                            if (!AudioPlayFlag) {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }
                        else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                case 4:
                    {
                        if (kkl <= 3.84) {
                            dg.shurukuang.text = "下班";
                            m_StateMachine.ChangeState(FSMStateType.Skill4);
                            if (!AudioPlayFlag) {
                                StartCoroutine(Tndown_Android(dg.ia));
                                AudioPlayFlag = true;
                            }
                        }
                        else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }
                    break;
                // Reached after the guard for codes outside 0 to 4. It stays Idle, shows
                // placeholder text, and logs the code.
                default:
                    m_StateMachine.ChangeState(FSMStateType.Idle);
                    Debug.Log("aaaaaaaaaaaaa");
                    dg.shurukuang.text = ".....";

                    Debug.Log("dg.i:"+dg.i);
                    break;
            }
        }
        else
        {
            // Reset branch used once `kkl` passes 10 seconds.
            dg.i = 0;
            dg.content = null;
            dg.m = 0;
            dg.shurukuang.text = null;
            kkl = 0;
            AudioPlayFlag = false;
        }
        yield return new WaitForFixedUpdate();
		
	}

    /// <summary>
    /// Runs while `dg.m` is 3. Only code 2000 acts: it plays an audio index once and flashes the
    /// lights until `kkl` passes 10 seconds.
    /// </summary>
    IEnumerator blackplayainm()      //公司防盗
    {
        kkl = kkl + Time.deltaTime;

        if (kkl <= 10) { 
            switch (dg.i)
            {
                case 2000:
                    {
                        if(kkl <= 10)
                        {
                            if (!AudioPlayFlag)
                            {
                                StartCoroutine(Tndown(dg.ia));
                                AudioPlayFlag = true;
                            }
                            // Starts another `Warning_Light` instance on every frame of the
                            // window, outside the flag check.
                            StartCoroutine(Warning_Light());
                        }else { 
                            dg.m = 0; 
                            Kdt_Message();
                        }
                    }break;
                    
            }
        }
        else
        {
            // After 10 seconds, clears the round and leaves the warning light off and the three
            // lamp meshes visible.
            dg.i = 0;
            dg.m = 0;
            dg.shurukuang.text = null;
            dg.content = null;
            kkl = 0;
            AudioPlayFlag = false;
            warning_light.GetComponent<Light>().enabled = false;
            Light_w.GetComponent<MeshRenderer>().enabled = true;
            Light_w1.GetComponent<MeshRenderer>().enabled = true;
            Light_w2.GetComponent<MeshRenderer>().enabled = true;
        }
        yield return new WaitForFixedUpdate();
    
    }

	/// <summary>
	/// Runs while `dg.m` is 4. Codes 1 and 2 both play `Skill6` with reply 3; other codes write a
	/// fixed text. There is no reset branch inside it.
	/// </summary>
	IEnumerator Vipplayaninm()
    {
		kkl = kkl + Time.deltaTime;

		// Unlike the other routines, this guard does not `yield`, so the switch runs in the same
		// frame after `kkl` is zeroed.
		if ((dg.i != 1)&(dg.i != 2)&(dg.i != 3) )
        {
			m_StateMachine.ChangeState(FSMStateType.Idle);
			if (dg.content != null)
				kkm = kkm + Time.deltaTime;
			if (kkm > 3)
            {
				dg.content = null;
				dg.i = 0;
				kkm = 0;	
			}
			kkl = 0;
		}
		
		if (kkl < 100) {
			switch (dg.i) {
				case 1: {
                    m_StateMachine.ChangeState(FSMStateType.Skill6);
                    if (!AudioPlayFlag)
                    {
                        StartCoroutine(Tndown_Android(3));    //请坐请坐，待会他就出来接待您你
                        AudioPlayFlag = true;
                    }   
				}
					break;
				case 2: {
                    m_StateMachine.ChangeState(FSMStateType.Skill6);
                    if (!AudioPlayFlag)
                    {
                        StartCoroutine(Tndown_Android(3));    //请坐请坐，待会他就出来接待您你
                        AudioPlayFlag = true;
                    }   
				}
					break;
					default:
					dg.shurukuang.text = "sdadsa";
					break;
			}
		}
		yield return new WaitForFixedUpdate();
	}

	/// <summary>
	/// Odd values 1, 3 and 5 hide the dialog object, and 2 and 4 show it with a fixed line; any
	/// other value changes nothing.
	/// </summary>
	IEnumerator UITextshow(int m) {		//输出对话
        if (m == 1)
        {
            go.SetActive(false);
            Debug.Log("a");
        }
        if (m == 2)
        {
            go.SetActive(true);
            test1.text = "你好，请问你找谁";   
        }
        if (m == 3)
        {
            go.SetActive(false);
            Debug.Log("b");
        }
        if (m == 4)
        {
            go.SetActive(true);
            test1.text = "再见";
            Debug.Log("~~~~~~~~~~~~test:" + test1.text);
        }
        if (m == 5)
        {
            go.SetActive(false);
        }
        yield return new WaitForFixedUpdate();
	}

    /// <summary>
    /// Maps an index from 0 to 17 to a fixed reply text and sends it to `Audio_Play`. Any other
    /// index sends nothing.
    /// </summary>
    IEnumerator Tndown_Android(int a) {		//语言知识库回答



        switch (a)
        {
            case 0:
                {
                    StartCoroutine(Audio_Play("你好，请问您找谁"));
                }
                break;
            case 1:
                {
                    StartCoroutine(Audio_Play("您好，有什么可以帮助您的呢"));
                }
                break;
            case 2:
                {
                    StartCoroutine(Audio_Play("一日之际在于晨，要努力的工作喔"));
                }
                break;
            case 3:
                {
                    StartCoroutine(Audio_Play("好的，去请这边休息一下，他马上就来"));
                }
                break;
            case 4:
                {
                    StartCoroutine(Audio_Play("好的，请这边稍等一下"));
                }
                break;
            case 5:
                {
                    StartCoroutine(Audio_Play("好吧，我不知道你说的是什么意思"));
                }
                break;
            case 6:
                {
                    StartCoroutine(Audio_Play("您说的我不知道耶"));
                }
                break;
            case 7:
                {
                    StartCoroutine(Audio_Play("抱歉请您再说一遍，好吗"));
                }
                break;
            case 8:
                {
                    StartCoroutine(Audio_Play("您确定您没找错人"));
                }
                break;
            case 9:
                {
                    StartCoroutine(Audio_Play("很遗憾我们公司并没有您要找的人"));
                }
                break;
            case 10:
                {
                    StartCoroutine(Audio_Play("非常遗憾，您上班迟到了，要加油喔"));
                }
                break;
            case 11:
                {
                    StartCoroutine(Audio_Play("你迟到了,要把握好时间"));
                }
                break;
            case 12:
                {
                    StartCoroutine(Audio_Play("ss"));
                }
                break;
            case 13:
                {
                    StartCoroutine(Audio_Play("再见，欢迎下次再来"));
                }
                break;
            case 14:
                {
                    StartCoroutine(Audio_Play("拜拜"));
                }
                break;
            case 15:
                {
                    StartCoroutine(Audio_Play("再见喔，明天要继续努力"));
                }
                break;
            case 16:
                {
                    StartCoroutine(Audio_Play("ss"));
                }
                break;
            case 17:
                {
                    StartCoroutine(Audio_Play("ss"));
                }
                break;
        }
        yield return new WaitForEndOfFrame();
    }

    IEnumerator Audio_Play(string a)
    {
        // Gets the current activity from Unity's `UnityPlayer` class and calls its Java method
        // `Audio_Play` with the reply text.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Audio_Play", a);
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Delegates to `Playaudiom` on the `switchaudio` component found in `Start`.
    /// </summary>
    IEnumerator Tndown(int i)			//音频播放控制方法    switchaudio 脚本里 定义 i=0 // 公司访问语音库 ； i=1全体打卡语音库 ；
    {
        dl.Playaudiom(i);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Delegates to `Stopaudiom` on the same `switchaudio` component.
    /// </summary>
    IEnumerator STndowm(int i)	//音频关闭方法
    {
        dl.Stopaudiom(i);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Turns the warning light and the three lamp meshes on, then off again once `mml` is above
    /// 0.1. It resets `mml` once it is above 0.5, and leaves the loop once `ml` passes 10.
    /// </summary>
    IEnumerator Warning_Light()  //灯光闪烁
    {
        bool tflingt = true;
        while (tflingt)
        {
            ml += Time.deltaTime;
            lightset = true;
            warning_light.GetComponent<Light>().enabled = lightset;
            Light_w.GetComponent<MeshRenderer>().enabled = lightset;
            Light_w1.GetComponent<MeshRenderer>().enabled = lightset;
            Light_w2.GetComponent<MeshRenderer>().enabled = lightset;
            if (mml > 0.1)
            {
            lightset = false;
            warning_light.GetComponent<Light>().enabled = lightset;
            Light_w.GetComponent<MeshRenderer>().enabled = lightset;
            Light_w1.GetComponent<MeshRenderer>().enabled = lightset;
            Light_w2.GetComponent<MeshRenderer>().enabled = lightset;
            }
            if (mml > 0.5f)
            {
                mml = 0;
            }
            if (ml > 10)
            {
                tflingt = false;
            }
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Calls the Java method `Kdt_tFace` on the current activity, with no arguments. Every routine
    /// calls this when a timed reply round ends.
    /// </summary>
    protected void Kdt_Message()	//发送消息到activity
    {
        //发送消息到屏幕中心式触发机器人
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Kdt_tFace");
    }

    /// <summary>
    /// Enables the icon whose name matches the given value; an unmatched value changes nothing. It
    /// never hides the other icons, and `MDisable` clears them all on reset.
    /// </summary>
    public void Weater_Prefab(string weather)	//在天气查询的时候调出天气预报符号
        {
             if(weather == "fine")
            {
                Transform player = GameObject.Find("Weather_pos").transform;
                player.Find("Weather_Logfine").GetComponent<Image>().enabled = true;
            }
            if (weather == "rain")
            {
                Transform player = GameObject.Find("Weather_pos").transform;
                player.Find("Weather_Lograin").GetComponent<Image>().enabled = true;
            }
            if (weather == "cloudy")
            {
                Transform player = GameObject.Find("Weather_pos").transform;
                player.Find("Weather_Logcloudy").GetComponent<Image>().enabled = true;
            }
            if (weather == "snow")
            {
                Transform player = GameObject.Find("Weather_pos").transform;
                player.Find("Weather_Logsnow").GetComponent<Image>().enabled = true;
            }
           if (weather == "sleet")
            {
                Transform player = GameObject.Find("Weather_pos").transform;
                player.Find("Weather_Logsleet").GetComponent<Image>().enabled = true;
            }
    }

    /// <summary>
    /// Hides all five weather icons. The children are looked up by name, so each one must exist
    /// under "Weather_pos".
    /// </summary>
    public void MDisable() {
        Transform player = GameObject.Find("Weather_pos").transform; 
         player.Find("Weather_Lograin").GetComponent<Image>().enabled = false;
         player.Find("Weather_Logfine").GetComponent<Image>().enabled = false;
         player.Find("Weather_Logcloudy").GetComponent<Image>().enabled = false;
         player.Find("Weather_Logsnow").GetComponent<Image>().enabled = false;
         player.Find("Weather_Logsleet").GetComponent<Image>().enabled = false;
    }
    /// <summary>
    /// Destroys every child of "Weather_pos". After that, the named icons are gone, so `MDisable`
    /// and `Weater_Prefab` cannot find them until they are created again.
    /// </summary>
    public void MDestroy() {
        foreach (Transform test in GameObject.Find("Weather_pos").transform)
        {           
          Destroy(test.gameObject);
        }
    }
}
