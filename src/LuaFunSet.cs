/*
 * Caches handles to global Lua functions taken from LuaManager's state and wraps calls to them
 * from C#. Arguments are packed into static arrays reused across every call. Every event goes
 * through CSharpFireEvent with the event name as its first argument. The handles start null, so
 * Init must run before any wrapper, and again whenever LuaManager replaces its state.
 */
using LuaInterface;

public class LuaFunSet
{
    /// <summary>
    /// These are shared buffers; allParam can grow but never shrinks.
    /// </summary>
    private static object[] oneParam = new object[1];
    private static object[] allParam = new object[10];

    private static LuaFunction luaInitCallBack;
    private static LuaFunction fireEvent;
    private static LuaFunction getTableString;
    private static LuaFunction loadStringValue;
    private static LuaFunction printLuaMemWithCollect;

    private static string CheckStringResult(object[] rets, string callerMethodName)
    {
        // A null result, a count other than one, or a non-string all log an error and return an
        // empty string.
        if (rets == null || rets.Length != 1 || (rets[0] is string) == false)
        {
            Log.Error("Lua Return is NOT [string] in [{0}]", callerMethodName);
            return string.Empty;
        }
        return rets[0] as string;
    }

    public static void FireEvent(string name, params object[] arg)
    {
        // Only an explicit null reaches this branch; FireEvent("X") with no extra arguments passes
        // an empty array and goes to the else branch with len 1.
        if (arg == null)
        {
            oneParam[0] = name;
            fireEvent.Call(null, 1, oneParam);
        }
        else
        {
            // Example: two arguments give len 3, with the name in slot 0 and the arguments in
            // slots 1 and 2. Any stale slots beyond len are left in place, but only len values are
            // passed.
            int len = arg.Length + 1;
            if (len > allParam.Length)
            {
                allParam = new object[len];
            }
            allParam[0] = name;
            for (int i = 1; i < len; i++)
            {
                allParam[i] = arg[i - 1];
            }
            fireEvent.Call(null, len, allParam);
        }
    }

    public static void FireEvent(string name, int maxArgs, object[] arg)
    {
        // Example: five arguments with maxArgs 3 give len 4, so only the first three are sent.
        int len = System.Math.Min(arg.Length, maxArgs) + 1;
        if (len > allParam.Length)
        {
            allParam = new object[len];
        }
        allParam[0] = name;
        for (int i = 1; i < len; i++)
        {
            allParam[i] = arg[i - 1];
        }
        fireEvent.Call(null, len, allParam);
    }

    //called frequently by system, only the datas are different, so optimize this function without array creational cost.
    public static void FireEvent(string name, object arg)
    {
        // allParam has at least ten slots, so slot 1 always exists.
        allParam[0] = name;
        allParam[1] = arg;
        fireEvent.Call(null, 2, allParam);
    }

    public static string GetTableString(string key)
    {
        oneParam[0] = key;
        object[] ret = getTableString.Call(oneParam);
        return CheckStringResult(ret, "GetTableString");
    }

    public static string LoadStringValue(string luaCode)
    {
        oneParam[0] = luaCode;
        // oneParam is passed in both positions, and CheckStringResult then reads oneParam, so the
        // string result is expected back in its first slot.
        loadStringValue.Call(oneParam, 1, oneParam);
        return CheckStringResult(oneParam, "LoadStringValue");
    }

    /// <summary>
    /// Outside UNITY_EDITOR builds, the compiler removes calls to this method.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void PrintLuaMemWithCollect(string tag)
    {
        oneParam[0] = tag;
        printLuaMemWithCollect.Call(null, 1, oneParam);
    }

    public static void Unload()
    {
        // Only fireEvent is cleared, so FireEvent throws a NullReferenceException until Init runs
        // again, while the other wrappers keep their handles.
        fireEvent = null;
    }

    static void initFunction(LuaState luaState, ref LuaFunction callback, string LuaFuncName)
    {
        callback = luaState.GetFunction(LuaFuncName);
    }

    public static void Init(bool isDummyAllFunction)
    {
        // The state comes from LuaManager, so handles taken here belong to whichever state is
        // current.
        LuaState luaState = Singleton<LuaManager>.Ins.GetLuaState();
        luaInitCallBack = luaState.GetFunction("LuaInitCallBack");
        fireEvent = luaState.GetFunction("CSharpFireEvent");
        getTableString = luaState.GetFunction("GetTableString");
        loadStringValue = luaState.GetFunction("LoadStringValue");
        printLuaMemWithCollect = luaState.GetFunction("PrintLuaMemWithCollect");

        // Dummy mode only refreshes the handles; it skips the platform event and LuaInitCallBack.
        if (!isDummyAllFunction)
        {
            // The boxed int picks the single-object overload, not the params one.
            FireEvent("GamePlatformChange", (int)GameManager.CUR_GAME_TYPE);
            luaInitCallBack.Call();
        }
    }

    public static void FireUIEvent(object[] args)
    {
        // The object[] binds to the params overload in its normal form, so each element becomes a
        // separate Lua argument after the name.
        FireEvent("LuaCallback", args);
    }
}
