/*
 * Static helpers for the legacy Animation component and the Animator component on a GameObject.
 * Each helper looks up the component on go and returns a neutral value (0, false or null) when the
 * object, component or clip is missing. Legacy helpers pose the object on the clip's first frame
 * before playing and return the clip length. Animator helpers require an enabled Animator with a
 * controller, then jump to a state and evaluate it at once.
 */
using UnityEngine;

public class AnimationUtils
{
    /// <summary>
    /// 从Animation中获取指定的AnimationClip
    /// </summary>
    /// <param name="animation"></param>
    /// <param name="clipName"></param>
    /// <returns></returns>
    public static AnimationClip GetAnimationClip(Animation animation, string clipName)
    {
        // A null Animation or an empty name returns null without querying the component.
        if (animation == null || string.IsNullOrEmpty(clipName))
        {
            return null;
        }
        return animation.GetClip(clipName);
    }

    /// <summary>
    /// 播放动画，返回动画长度
    /// </summary>
    /// <param name="go"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static float PlayClipByName(GameObject go, string name)
    {
        if (go == null) return 0;
        Animation anim = go.GetComponent<Animation> ();
        if (anim == null) return 0;
        var clip = anim.GetClip(name);
        if (clip == null) return 0;
        // Sampling at time 0 poses the object on the clip's first frame before playback begins.
        clip.SampleAnimation (go, 0);
        anim.clip = clip;
        // Play() with no argument plays the default clip, which was just set; a failed start is
        // reported as length 0.
        if (anim.Play() == false) return 0;
        return clip.length;
    }

    public static float PlayClip(GameObject go, string clipName)
    {
        if (go == null) return 0;
        Animation anim = go.GetComponent<Animation> ();
        if (anim == null) return 0;
        var clip = GetAnimationClip (anim, clipName);
        if (clip == null) return 0;
        clip.SampleAnimation (go, 0);
        // Unlike PlayClipByName, this stops anything currently playing before the default clip is
        // replaced.
        anim.Stop ();
        anim.clip = clip;
        if (anim.Play() == false) return 0;
        return clip.length;
    }

	/// <summary>
	/// 播放Animator动画
	/// </summary>
	/// <param name="go"></param>
	/// <param name="stateName"></param>
	/// <returns></returns>
    public static bool Play(GameObject go, string stateName)
    {
        if (go == null) return false;
        Animator anim = go.GetComponent<Animator>();
        if (anim == null || !anim.enabled) return false;
        if(anim.runtimeAnimatorController == null)
        {
            Log.Error(go, "Animator动画组件没有设置Controller控制器(=null),场景路径:{0}", GameObjectHelper.GetFullPathName(go));
            return false;
        }
        // Layer -1 plays the first state with this name on any layer, and normalized time 0
        // restarts it. Update(0f) applies the pose now without advancing time.
        anim.Play(stateName, -1, 0);
        anim.Update(0f);
        return true;
    }

    public static bool PlayFromPoint(GameObject go, string stateName, float point)
    {
        if (go == null) return false;
        Animator anim = go.GetComponent<Animator>();
        if (anim == null || !anim.enabled) return false;
        if (anim.runtimeAnimatorController == null)
        {
            Log.Error(go, "Animator动画组件没有设置Controller控制器(=null),场景路径:{0}", GameObjectHelper.GetFullPathName(go));
            return false;
        }
        // point is normalized time; for example, 0.5 starts the state halfway through.
        anim.Play(stateName, -1, point);
        anim.Update(0f);
        return true;
    }

    public static bool PlayAnimation(GameObject go, string animation)
    {
		if (go == null) return false;
		Animation anim = go.GetComponent<Animation>();
		if (anim == null) return false;
		// PlayMode.StopAll stops every other animation on the component before this one plays.
		return anim.Play(animation, PlayMode.StopAll);
    }

    /// <summary>
    /// 获取当前动画时间
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static float GetCurrentAnimatorLength(GameObject go)
    {
        if (go == null) return 0.0f;
        Animator anim = go.GetComponent<Animator>();
        if (anim != null)
        {
            // Reads layer 0 only; the result is the current state's length in seconds.
            return anim.GetCurrentAnimatorStateInfo(0).length;
        }
        return 0.0f;
    }

    public static float GetAnimationLength(GameObject go, string animation)
    {
        if (go == null) return 0.0f;
        Animation anim = go.GetComponent<Animation>();
        if (anim == null) return 0.0f;
        // The indexer yields null for an unknown animation name, which gives a length of 0.
        AnimationState state = anim[animation];
        if (state == null) return 0.0f;
        return state.length;
    }

    /// <summary>
    /// 设置动画Active状态
    /// </summary>
    /// <param name="go"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool SetAnimatorActive(GameObject go, bool value)
    {
        if (go == null) return false;
        Animator anim = go.GetComponent<Animator>();
        if (anim == null) return false;
        anim.enabled = value;
        return true;
    }

    /// <summary>
    /// 设置GO动画为当前动画的首帧状态
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static bool SetSampleAnimation(GameObject go)
    {
        if (go == null) return false;
        Animator anim = go.GetComponent<Animator>();
        if (anim == null) return false;
        // Every clip active on layer 0, such as clips in a blend, is posed at its first frame.
        AnimatorClipInfo[] infos = anim.GetCurrentAnimatorClipInfo(0);
        foreach (var info in infos)
        {
            if (info.clip != null)
            {
                info.clip.SampleAnimation(go, 0);
            }
        }
        return true;
    }

    /// <summary>
    /// 是否动画已经启用
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static bool IsAnimatorInitialed(GameObject go)
    {
        if (go == null) return false;
        Animator anim = go.GetComponent<Animator>();
        if (anim == null) return false;
        // Reports whether the Animator has finished initialising, not whether it is enabled.
        return anim.isInitialized;
    }
}
