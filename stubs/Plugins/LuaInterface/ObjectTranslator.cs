// Stand-in for LuaInterface's ObjectTranslator (uLua): the per-state bridge object, looked up from a
// native lua_State pointer.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LuaInterface
{
    public class ObjectTranslator
    {
        /// <summary>
        /// The .NET objects Lua holds references to, by reference id: NLua's own table of them, which
        /// it keeps as values go into Lua and clears as Lua collects them.
        /// </summary>
        public readonly Dictionary<int, object> objects;

        internal ObjectTranslator(NLua.Lua lua)
        {
            object translator = typeof(NLua.Lua).GetProperty("Translator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lua);
            objects = (Dictionary<int, object>)typeof(NLua.ObjectTranslator).GetField("_objects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(translator);
        }

        /// <summary>
        /// The translator of the open LuaState owning luaState (its main thread or a coroutine), or
        /// null for any other pointer, IntPtr.Zero included.
        /// </summary>
        public static ObjectTranslator FromState(IntPtr luaState)
        {
            LuaState owner = LuaState.FromPointer(luaState);
            return owner == null ? null : owner.translator;
        }
    }
}
