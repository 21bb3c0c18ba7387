/*
 * Creates and owns the Lua state, loads scripts under LuaScript/ and drives a per-frame Lua
 * update. In release builds scripts are read as bytes through VFSManager; otherwise they are read
 * as streaming-asset text. Init comes first. StartLua then runs Boot.lua, unloads the LuaScript
 * package, fetches the global UpdateLua and initialises LuaFunSet. UpdateLua does nothing until
 * that handle exists. LoadFile remembers the last chunk it loaded so that DisposeChunk can free
 * it.
 */
using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Owns the single LuaState. LuaFunSet handles and recentLoadedChunk belong to it and must be
/// re-fetched after Init replaces it.
/// </summary>
public class LuaManager : Singleton<LuaManager>
{
    private LuaState luaState;
    private LuaFunction updateFunction;

    private object[] emptyParam = new object[0];
    /// <summary>
    /// Reused two-slot argument array: seconds since StartLua, then the frame delta.
    /// </summary>
    private object[] updateTick = new object[2];
    private object[] updateParam = new object[2];
    private object[] indexParam = new object[1];

    private LuaFunction recentLoadedChunk;

    /// <summary>
    /// Set only in StartLua, so the elapsed value passed to Lua is the total since start, not the
    /// time between frames.
    /// </summary>
    private float lastTime;

    private const string LUA_SCRIPT_ROOT = "LuaScript/";

    public LuaManager()
    {

    }

    public void Init()
    {
        // The first call creates the state; later calls close it and build a fresh one.
        if (luaState == null)
        {
            luaState = new LuaState();
        }
        else
        {
            luaState.Close();
            // Handles from the closed state are dropped, so UpdateLua does nothing and
            // IsLuaStarted reports false until StartLua runs again.
            updateFunction = null;
            recentLoadedChunk = null;
            // LuaFunSet still holds handles from the closed state, so it is re-initialised against
            // this new one.
            luaState = new LuaState();

            //must dummy for clear
            LuaFunSet.Init(isDummyAllFunction: true);
        }
    }

    public object[] DoString(string str)
    {
        return luaState.DoString(str, "chunk");
    }

	public LuaState GetLuaState()
	{
		return luaState;
	}

    public LuaTable NewLuaTable()
    {
        return luaState.NewTable();
    }

    public void DisposeChunk(LuaFunction func)
    {
        // recentLoadedChunk is always disposed. When func is that same chunk it is not disposed a
        // second time.
        bool bypassDispose = (func == recentLoadedChunk);
        if (recentLoadedChunk != null)
        {
            recentLoadedChunk.Dispose();
            recentLoadedChunk = null;
        }
        if (!bypassDispose && func != null)
        {
            func.Dispose();
        }
    }

    public LuaFunction LoadFile(string filename)
    {
        string realLuaPath = LUA_SCRIPT_ROOT + filename;
        string shortName = Path.GetFileName(filename);

        // Non-release builds read plain text from streaming assets; release builds read packed
        // bytes.
        bool useStreamingAssets = !BuildSetting.ReleaseMode;

        if (!useStreamingAssets)
        {
            byte[] luaCodeBytes = Singleton<VFSManager>.Ins.ReadBytes(realLuaPath);
            if (luaCodeBytes != null)
            {
                // Each load replaces the remembered chunk without disposing the previous one, so
                // earlier chunks must be passed to DisposeChunk by whoever holds them.
                recentLoadedChunk = luaState.LoadBuffer(luaCodeBytes, shortName);
                return recentLoadedChunk;
            }
        }
        else
        {
            string luaCodeStr = BaseHelper.ReadStreamingAssetText(realLuaPath);
            // Empty text is rejected here, whereas DoFile still runs an empty script.
            if (!string.IsNullOrEmpty(luaCodeStr))
            {
                recentLoadedChunk = luaState.LoadString(luaCodeStr, shortName);
                return recentLoadedChunk;
            }
        }
        // A missing file returns null quietly, unlike DoFile, which logs a warning.
        return null;
    }

    public object[] DoFile(string filename)
    {
        string realLuaPath = LUA_SCRIPT_ROOT + filename;
        string shortName = Path.GetFileName(filename);

        bool useStreamingAssets = !BuildSetting.ReleaseMode;

        if (!useStreamingAssets)
        {
            byte[] luaCodeBytes = Singleton<VFSManager>.Ins.ReadBytes(realLuaPath);
            if (luaCodeBytes != null)
            {
                return luaState.DoBuffer(luaCodeBytes, shortName);
            }
        }
        else
        {
            string luaCodeStr = BaseHelper.ReadStreamingAssetText(realLuaPath);
            if (luaCodeStr != null)
            {
                return luaState.DoString(luaCodeStr, shortName);
            }
        }
        // This is reached in either mode when the read gave nothing.
        Debug.LogWarning("Load Lua Failed: " + filename);

        return null;
    }

    public void UpdateLua()
    {
        if (updateFunction == null)
            return;

        float delta = Time.deltaTime;
        updateParam[1] = delta;
        float realTimeSinceStartUp = Time.realtimeSinceStartup;
        // Example: with StartLua at 10.0 s and now at 12.5 s, elapse is 2.5.
        float elapse = realTimeSinceStartUp - lastTime;

        updateTick[0] = elapse;
        updateTick[1] = delta;

        // Both values go to the Lua UpdateLua function with no return values expected.
        updateFunction.Call(null, 2, updateTick);
    }

    public void StartLua()
    {
        lastTime = Time.realtimeSinceStartup;
        DoFile("Boot.lua");
        // Boot.lua is read and executed before its package is unloaded.
        Singleton<VFSManager>.Ins.UnloadPackage("LuaScript");

        // UpdateLua must be defined as a global by running Boot.lua; if it is missing, the
        // per-frame update stays off.
        updateFunction = luaState.GetFunction("UpdateLua");
        if (updateFunction == null)
            Debug.LogWarning("Can't find lua function: UpdateLua");

		// LuaFunSet is initialised last, so the functions defined by Boot.lua exist when it
		// fetches them and fires GamePlatformChange and LuaInitCallBack.
		LuaFunSet.Init(isDummyAllFunction: false);
	}

    public bool IsLuaStarted()
    {
        // This is true only after StartLua found UpdateLua.
        return !(null == updateFunction);
    }
}
