/*
 * Reads the platform-specific install URL from the install child of the given element. It then
 * fires VersionNeedInstallNewBinary with that URL, which AutoPatchUI stores for its install
 * button. The URL can be empty.
 */
using System.Security;
using UnityEngine;

public static class InstallBinRedirect
{
    public static void SetEnv(SecurityElement root)
    {
        string url = string.Empty;

        // root是checkversion节点
        SecurityElement localnode = XmlReadHandle.FindChildByName(root, "install");
        if (localnode != null)
        {
            url = XmlReadHandle.GetAttribute(localnode, GetPlatformString());
            if (string.IsNullOrEmpty(url)) Log.Error("install url is empty!");
        }

        Eventer.Fire("VersionNeedInstallNewBinary", url);
    }

    /// <summary>
    /// 读取当前平台的字符串
    /// </summary>
    /// <returns></returns>
    public static string GetPlatformString()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return "android";
        }
        else
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return "ios";
        }
        else
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            return "win32";
        }
        // Any other platform gets this attribute name, so the lookup is unlikely to find a URL.
        return "(unknow)";
    }

}
