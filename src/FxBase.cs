/*
 * Abstract base for a managed effect that holds its GameObject, a priority, and the run time when
 * Init was called. Subclasses supply Update. CompareTo sorts by ascending priority first, then by
 * earlier cast time, so equal-priority effects are ordered oldest first.
 */
using System;
using UnityEngine;

//统一处理特效数据。（播放数量表现和回收。）
public abstract class FxBase : IComparable<FxBase>
{
    protected GameObject effect;

    protected float castTime;   //播放时间
    protected int priority; //优先级

    protected FxType fxType = FxType.FXMAX;
    public FxType Type { get { return fxType; } }
    public GameObject Effect { get { return effect; } }
    public int Priority { get { return priority; } }
    public float CastTime { get { return castTime; } }

    public virtual void Init(int _priority, GameObject _effect)
    {
        priority = _priority;
        effect = _effect;
        castTime = TimeManager.Ins.RunDuration;
    }

    public virtual void Destroy()
    {
        GameObject effectObj = this.Effect;
        // Unity's bool conversion is false for a destroyed object, so an already destroyed effect
        // is skipped.
        if (effectObj)
        {
            GameObjectHelper.DestroyGameObject(effectObj);
        }
    }

    public abstract bool Update();

    public int CompareTo(FxBase other)
    {
        if (priority != other.priority)
        {
            // Only the sign is used: priority 2 against 5 gives -3, which places the first effect
            // earlier.
            return priority - other.priority;
        }
        // Math.Sign turns a float gap such as 0.3 into 1, because CompareTo must return an int.
        return Math.Sign(castTime - other.castTime);
    }
}
