/*
 * A MonoBehaviour that, about every two seconds, logs Lua statistics chosen by its inspector
 * flags. It can log the Lua heap size, the number of .NET objects held in the translator, the
 * names of GameObjects among them, and the number of registry entries.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class MemoryProfilerBehaviour : MonoBehaviourEx
{
    public bool LogLuaMemory = true;
    public bool LogDotNetObjectHoldByLua = true;
    public bool LogGameObjectsHoldByLua = false;//maybe crash

    public bool LogRegistryObjects = false;

    float lastPrintTick = 0;

	// Update is called once per frame
	void Update ()
    {
        // Unscaled time keeps logging going even when the time scale is zero.
        if (Time.unscaledTime - lastPrintTick > 2.0f)
        {
            System.IntPtr L = LuaManager.Ins.GetLuaState().L;
            if (LogLuaMemory)
            {
                // LUA_GCCOUNT reports the heap size in whole kilobytes.
                Debug.Log("Lua memory: " + LuaDLL.lua_gc(L, LuaGCOptions.LUA_GCCOUNT, 0) + " KB");
            }

            if (LogDotNetObjectHoldByLua || LogGameObjectsHoldByLua || LogRegistryObjects)
            {
                ObjectTranslator translator = ObjectTranslator.FromState(L);

                if (LogDotNetObjectHoldByLua)
                {
                    Debug.Log(".NET objects held by Lua: " + translator.objects.Count);
                }

                if (LogGameObjectsHoldByLua)
                {
                    List<string> names = new List<string>();
                    foreach (object obj in translator.objects.Values)
                    {
                        GameObject go = obj as GameObject;
                        if (go != null)
                            names.Add(go.name);
                    }
                    Debug.Log("GameObjects held by Lua: " + string.Join(", ", names.ToArray()));
                }

                if (LogRegistryObjects)
                {
                    int count = 0;
                    // The nil key starts the traversal. Each lua_next pushes a key and a value,
                    // and popping the value leaves the key for the next step. When lua_next
                    // returns 0 it has popped the last key, so the stack ends balanced.
                    LuaDLL.lua_pushnil(L);
                    while (LuaDLL.lua_next(L, (int)LuaIndexes.LUA_REGISTRYINDEX) != 0)
                    {
                        count++;
                        LuaDLL.lua_pop(L, 1);
                    }
                    Debug.Log("Lua registry entries: " + count);
                }
            }
            // The interval is measured from the last print, not from a fixed schedule.
            lastPrintTick = Time.unscaledTime;
        }
	}

    protected override void OnDestroyEx()
    {
        
    }
}
