using System.Security;
using System.Security.Policy;

/// <summary>
/// 从活动得到的结果填充成这个对象
/// </summary>
public class NoticeJsonResult
{
    /// <summary>
    /// 0表示成功，-1 表示错误 
    /// </summary>
    public int ret;
    /// <summary>
    /// 错误消息
    /// </summary>
    public string error;
    /// <summary>
    /// 服务器返回的data
    /// </summary>
    public string data;
}
