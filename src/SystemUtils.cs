/*
 * Static helpers over Unity and Android platform calls: screen sleep, network reachability,
 * quality levels and a stored update delta cap, plus material and texture swaps on a GameObject's
 * Renderer. The by-path variants load the asset through ResourceMgr and hand off to the by-object
 * variants, which do the null and Renderer checks. The quit, restart and clipboard calls reach
 * Java through JNI and only work on Android.
 */
using UnityEngine;
using UnityEngine.Rendering;

public static class SystemUtils
{
    // 调整更新频率
    private static float maxUpdateDeltaTime = 0.033333335f;

    /// <summary>
    /// Java class holding static clipboard methods, reached through AndroidJavaClass.
    /// </summary>
    private const string JAVA_UTILS_NAME = "com.obvivo.android.Utils";
    /// <summary>
    /// Unity's player class; its static currentActivity field gives the running activity for
    /// quitApp and restartApp.
    /// </summary>
    private const string JAVA_SDK_MGR_NAME = "com.unity3d.player.UnityPlayer";

    public static void SetNeverSleep(bool bNeverSleep)
    {
        if (bNeverSleep)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    /// <summary>
    /// Null counts as 0; Length counts UTF-16 code units, so an emoji outside the Basic
    /// Multilingual Plane counts 2.
    /// </summary>
    public static int GetStringLength(string text)
    {
        if (text == null)
            return 0;
        return text.Length;
    }

    /// <summary>
    /// Returns false when go is null or the material fails to load; otherwise returns the result of
    /// ChangeMat2.
    /// </summary>
    public static bool ChangeMat(GameObject go, string matPath)
    {
        if (go == null)
        {
            return false;
        }
        Material mat = ResourceMgr.Load<Material>(matPath);
        if (mat == null)
        {
            Log.Error("ChangeMat failed matPath = " + matPath);
            return false;
        }
        return ChangeMat2(go, mat);
    }

    public static bool ChangeMat2(GameObject go, Material mat)
    {
        if (go == null || mat == null)
        {
            Log.Error("ChangeMat2 is failed");
            return false;
        }
        // Only a Renderer on go itself is used, not one on its children.
        Renderer render = go.GetComponent<Renderer>();
        if (render == null)
        {
            Log.Error("ChangeMat2 is failed Renderer is null");
            return false;
        }
        // Assigning render.material changes this renderer only; other renderers using the old
        // material keep it.
        render.material = mat;
        return true;
    }

    public static bool ChangeMatMainTexture(GameObject go, string texturePath)
    {
        if (go == null)
        {
            return false;
        }
        Texture2D texture = ResourceMgr.Load<Texture2D>(texturePath);
        if (texture == null)
        {
            Log.Error("ChangeMatMainTexture failed texturePath = " + texturePath);
            return false;
        }
        return ChangeMatMainTexture2d(go, texture);
    }

    public static bool ChangeMatMainTexture2d(GameObject go, Texture2D texture)
    {
        if (go == null || texture == null)
        {
            Log.Error("ChangeMatMainTexture is failed");
            return false;
        }
        Renderer render = go.GetComponent<Renderer>();
        if (render == null)
        {
            Log.Error("ChangeMatMainTexture is failed Renderer is null");
            return false;
        }
        // Reading render.material gives this renderer its own material instance, so the texture
        // change does not reach other objects sharing the material.
        render.material.mainTexture = texture;
        return true;
    }

    public static float GetMaxUpdateDeltaTime()
    {
        return maxUpdateDeltaTime;
    }

    /// <summary>
    /// Stored as given, with no range check.
    /// </summary>
    public static void SetMaxUpdateDeltaTime(float f)
    {
        maxUpdateDeltaTime = f;
    }
    /// <summary>
    /// 是否网络可用
    /// </summary>
    /// <returns>网络可用返回true，网络不可用返回false</returns>
    public static bool IsNetworkEnable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static bool IsWifiEnable()
    {
        // LAN reachability covers both Wi-Fi and wired connections, and both are reported as true
        // here.
        return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static float GetRealtimeSinceStartup()
    {
        return Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Valid levels for SetQualityLevel run from 0 to this count minus 1.
    /// </summary>
    public static int GetQualityLevelCount()
    {
        return QualitySettings.names.Length;
    }
    public static int GetCurrentQualityLevel()
    {
        return QualitySettings.GetQualityLevel();
    }
    public static void SetQualityLevel(int level)
    {
        QualitySettings.SetQualityLevel(level);
    }
    public static void QuitApp()
    {
        // The using blocks release the JNI references after the call; the activity class must
        // define quitApp.
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass(JAVA_SDK_MGR_NAME))
        {
            using (AndroidJavaObject activity =
                        unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("quitApp");
            }
        }
    }
    public static void RestartApp()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass(JAVA_SDK_MGR_NAME))
        {
            using (AndroidJavaObject activity =
                        unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("restartApp");
            }
        }
    }

    public static string GetClipBoardString()
    {
        using (AndroidJavaClass javaUtils = new AndroidJavaClass(JAVA_UTILS_NAME))
        {
            return javaUtils.CallStatic<string>("getClipboardString");
        }
    }

    public static void SetClipBoardString(string content)
    {
        using (AndroidJavaClass javaUtils = new AndroidJavaClass(JAVA_UTILS_NAME))
        {
            javaUtils.CallStatic("setClipboardString", content);
        }
    }
}
