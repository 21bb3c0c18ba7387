/*
 * Indexes the effect kinds; FXMAX follows the last kind, so its value equals their count.
 */
using UnityEngine;

public enum FxType : int
{
    TimeFx = 0,
    SlotGiftFx = 1,
    FXMAX
}
