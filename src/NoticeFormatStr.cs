/*
 * Holds a text key and its format arguments, parsed from a list whose first element is the key and
 * whose remaining elements are the arguments.
 */
using System.Collections.Generic;

/// <summary>
/// 格式化文本内容ID和参数
/// </summary>
public class NoticeFormatStr
{
	public string strKey;
	public List<string> formatArgsList = new List<string>();
	
	public bool ParseStringInfo(List<string> strArgs)
	{
		if(strArgs.Count <= 0)
		{
			return false;
		}
		
		strKey = strArgs[0];
		
		for(int i = 1; i < strArgs.Count; i++)
		{
			// Arguments are appended to the existing list, so a second parse adds to the earlier
			// arguments.
			formatArgsList.Add(strArgs[i]);
		}
		
		return true;
	}

	public int GetArgsCount()
	{
		return formatArgsList.Count;
	}

	public string GetArgAt(int index)
	{
		// An index past the end returns an empty string instead of throwing.
		if (index >= formatArgsList.Count)
		{
			return string.Empty;
		}
		return formatArgsList[index];
	}
}
