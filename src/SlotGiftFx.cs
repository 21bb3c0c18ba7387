/*
 * Flies an effect from a source UI node to a target UI node at a fixed speed on TimeManager's
 * RunDuration clock. On arrival it plays the hit animation, then keeps running for the given
 * duration before reporting finished. It goes invalid and finishes right away if the source is
 * missing at Init or the target is missing on any Update.
 */
using UnityEngine;

public enum SlotGiftPhase
{
    PhaseInvalid = 0,
    PhaseMoving,
    PhaseWaiting,
    PhaseCount
};


public class SlotGiftFx : FxBase
{
    static public float MOVE_SPEED = 60.0f;
    static public int HIT_ANIMATION_NAME = Animator.StringToHash("ThrowGift_hit");

    protected float duration;
    protected GameObject sourceTagObject;
    protected GameObject targetTagObject;

    protected Animator effectAnimator;
    protected float lastTime;
    protected float movingTime;
    protected SlotGiftPhase phase;

    public SlotGiftFx()
    {

    }

    /// <summary>
    /// Both clocks start at castTime, so the first step covers the time since casting; with no
    /// source, the effect is hidden and marked invalid.
    /// </summary>
    public void Init(int _priority, GameObject _effect, string sourceTagName, string targetTagName, float _duration = 0)
    {
        fxType = FxType.SlotGiftFx;
        base.Init(_priority, _effect);
        duration = _duration;
        sourceTagObject = FxManager.Ins.FindInUIRoot(sourceTagName);
        targetTagObject = FxManager.Ins.FindInUIRoot(targetTagName);
        effectAnimator = _effect.GetComponent<Animator>();
        movingTime = lastTime = castTime;
        phase = SlotGiftPhase.PhaseMoving;
        if(sourceTagObject == null)
        {
            _effect.SetActive(false);
            phase = SlotGiftPhase.PhaseInvalid;
        }
        else
        {
            _effect.transform.position = sourceTagObject.transform.position;
            _effect.SetActive(true);
        }
    }

    // true:continue false:finish
    override public bool Update()
    {
        if(targetTagObject == null)
        {
            phase = SlotGiftPhase.PhaseInvalid;
        }
        // lastTime advances even in the invalid phase, so each step uses only the time since the
        // previous Update.
        float current = TimeManager.Ins.RunDuration;
        float deltaTime = current - lastTime;
        lastTime = current;
        if(phase == SlotGiftPhase.PhaseInvalid)
        {
            return false;
        }
        if(phase == SlotGiftPhase.PhaseMoving)
        {
            Vector3 source = effect.transform.position;
            Vector3 target = targetTagObject.transform.position;
            Vector3 delta = target - source;
            // Squared lengths are compared to avoid a square root. Example: deltaTime 0.5 gives a
            // 30-unit step; a gap of 30 or less snaps to the target and starts waiting, otherwise
            // the effect moves 30 units toward it.
            float needMove = MOVE_SPEED * deltaTime;
            if (delta.sqrMagnitude <= needMove * needMove)
            {
                phase = SlotGiftPhase.PhaseWaiting;
                effect.transform.position = target;
                movingTime = current;
                if (effectAnimator != null)
                {
                    effectAnimator.Play(HIT_ANIMATION_NAME);
                }
            }
            else
            {
                delta = delta.normalized * needMove;
                effect.transform.position = source + delta;
            }
            return true;
        }
        else if(phase == SlotGiftPhase.PhaseWaiting)
        {
            return current <= movingTime + duration;
        }
        return false;
    }
}
