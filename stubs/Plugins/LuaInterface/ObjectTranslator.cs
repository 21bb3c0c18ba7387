// Stand-in for LuaInterface's ObjectTranslator (uLua): the per-state bridge object, looked up from a
// native lua_State pointer.
using System;

namespace LuaInterface
{
    public class ObjectTranslator
    {
        internal ObjectTranslator()
        {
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
