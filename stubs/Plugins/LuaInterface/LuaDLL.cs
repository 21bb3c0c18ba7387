// Stand-in for LuaInterface's LuaDLL (uLua): the native Lua calls the game makes on a lua_State
// opened by a LuaState, handed on to KeraLua (real Lua 5.4).
using System;

namespace LuaInterface
{
    public enum LuaGCOptions
    {
        LUA_GCCOUNT = KeraLua.LuaGC.Count,
    }

    public enum LuaIndexes
    {
        LUA_REGISTRYINDEX = KeraLua.LuaRegistry.Index,
    }

    public class LuaDLL
    {
        public static int lua_gc(IntPtr luaState, LuaGCOptions what, int data)
        {
            return KeraLua.Lua.FromIntPtr(luaState).GarbageCollector((KeraLua.LuaGC)what, data);
        }

        public static void lua_pushnil(IntPtr luaState)
        {
            KeraLua.Lua.FromIntPtr(luaState).PushNil();
        }

        public static int lua_next(IntPtr luaState, int index)
        {
            return KeraLua.Lua.FromIntPtr(luaState).Next(index) ? 1 : 0;
        }

        public static void lua_pop(IntPtr luaState, int amount)
        {
            KeraLua.Lua.FromIntPtr(luaState).Pop(amount);
        }
    }
}
