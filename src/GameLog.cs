/// <summary>
/// Static forwarders: Luanet and Error both go to Log.Error, Logic and Warning to their Log
/// counterparts, Procedure to Unity's Debug.Log.
/// </summary>
public static class GameLog
{
	public static void Luanet(string log)
	{
        Log.Error(log);
    }

	public static void Logic(string str)
	{
        Log.Logic(str);
    }

	public static void Warning(string str)
	{
        Log.Warning(str);
    }

	public static void Error(string str)
	{
        Log.Error(str);
    }

    public static void Procedure(string str)
    {
        UnityEngine.Debug.Log(str);
    }
}
