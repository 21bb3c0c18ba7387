/*
 * Three global build switches, all true by default and writable.
 */
using UnityEngine;

public static class BuildSetting {
    public static bool ReleaseMode = true;
    public static bool EnableVersionUpdate = true;
    public static bool FirstRunCheckVersionUpdate = true;
}
