/*
 * Pairs an integer uid with a float volume.
 */
using UnityEngine;

public struct UidVolume {
    public int uid;
    public float volume;
}
