/*
 * Lives until RunDuration passes castTime plus the given duration; FxManager destroys it once
 * Update returns false.
 */
using UnityEngine;

public class TimeFx : FxBase
{
    protected float duration;

    public TimeFx()
    {

    }

    public void Init(int _priority, GameObject _effect, float _duration)
    {
        fxType = FxType.TimeFx;
        base.Init(_priority, _effect);
        duration = _duration;
    }

    // true:continue false:finish
    override public bool Update()
    {
        return TimeManager.Ins.RunDuration <= castTime + duration;
    }
}
