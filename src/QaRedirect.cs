/*
 * Picks the dispatch server for the running binary from the qa entries. The first child whose bin
 * attribute parses and equals GlobeVar.binaryVersion sets the server. Unparsable or non-matching
 * entries are skipped. An empty server attribute stops the search.
 */
using System.Security;

/// <summary>
/// 乱斗西游QA 线上的大版本版本和移动版本的文件并不是一一对应的 所以需要配置从大版本到移动版本的对应关系
/// </summary>
public static class QaRedirect
{
    public static QaRedirectCode SetQaDispatch(SecurityElement root)
    {
        SecurityElement qanode = XmlReadHandle.FindChildByName(root, "qa");

        if (qanode == null)
            return QaRedirectCode.XmlQaNodeNotConfig;

        //遍历查找code
        foreach (SecurityElement dispatch in qanode.Children)
        {
            string xbin = XmlReadHandle.GetAttribute(dispatch, "bin");
            VersionData vd = new VersionData(0, 0, 0, 0);
            if (vd.Load(xbin) == false)
                continue;

            if (GlobeVar.binaryVersion.Equal(vd) == false)
                continue;
            string qaServer = XmlReadHandle.GetAttribute(dispatch, "dispatchServer");

            if (string.IsNullOrEmpty(qaServer)) return QaRedirectCode.DispatchServerIpInvalid;

            GlobeVar.dispatchServer = qaServer;

            // The port is read from the root element rather than the matching entry, and it is
            // applied only when it parses as an int.
            string port = XmlReadHandle.GetAttribute(root, "dispatchPort");

            if (string.IsNullOrEmpty(port) == false)
            {
                int p = 0;
                if (int.TryParse(port, out p))
                {
                    GlobeVar.dispatchPort = p;
                }
            }
            return QaRedirectCode.OK;
        }

        return QaRedirectCode.BinNotFound;
    }
}
