// Stand-in for LuaInterface's LuaState (uLua): one real Lua 5.4 state, handed on to NLua.
// Values going to Lua are unwrapped (LuaFunction/LuaTable to their NLua objects); values coming
// back are wrapped (NLua functions and tables become LuaFunction/LuaTable). Lua numbers come back
// as NLua gives them: long for integers, double for floats.
using System;
using System.Collections.Generic;
using System.Text;

namespace LuaInterface
{
    public class LuaState
    {
        // Open states by their main thread's pointer, for ObjectTranslator.FromState and CheckType.
        private static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

        internal NLua.Lua lua;
        internal readonly ObjectTranslator translator;
        /// <summary>
        /// The native lua_State of the main thread.
        /// </summary>
        public readonly IntPtr L;

        public LuaState()
        {
            lua = new NLua.Lua();
            // KeraLua reads and writes strings as ASCII unless told otherwise.
            lua.State.Encoding = Encoding.UTF8;
            L = lua.State.Handle;
            translator = new ObjectTranslator(lua);
            lock (states)
            {
                states[L] = this;
            }
        }

        public object[] DoString(string chunk, string chunkName)
        {
            return Wrap(lua.DoString(chunk, chunkName));
        }

        public object[] DoBuffer(byte[] chunk, string chunkName)
        {
            return Wrap(lua.DoString(SkipBom(chunk), chunkName));
        }

        public LuaFunction LoadString(string chunk, string chunkName)
        {
            return new LuaFunction(this, lua.LoadString(chunk, chunkName));
        }

        public LuaFunction LoadBuffer(byte[] chunk, string chunkName)
        {
            return new LuaFunction(this, lua.LoadString(SkipBom(chunk), chunkName));
        }

        /// <summary>
        /// The global (or dotted path) named, or null when it is not a function.
        /// </summary>
        public LuaFunction GetFunction(string name)
        {
            NLua.LuaFunction function = lua[name] as NLua.LuaFunction;
            return function == null ? null : new LuaFunction(this, function);
        }

        public LuaTable NewTable()
        {
            lua.State.NewTable();
            return (LuaTable)Wrap(lua.Pop());
        }

        public void Close()
        {
            if (lua == null)
                return;
            lock (states)
            {
                states.Remove(L);
            }
            lua.Dispose();
            lua = null;
        }

        internal object Wrap(object value)
        {
            NLua.LuaFunction function = value as NLua.LuaFunction;
            if (function != null)
                return new LuaFunction(this, function);
            NLua.LuaTable table = value as NLua.LuaTable;
            if (table != null)
                return new LuaTable(this, table);
            return value;
        }

        internal object[] Wrap(object[] values)
        {
            if (values == null)
                return null;
            object[] result = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                result[i] = Wrap(values[i]);
            }
            return result;
        }

        internal static object Unwrap(object value)
        {
            LuaFunction function = value as LuaFunction;
            if (function != null)
                return function.function;
            LuaTable table = value as LuaTable;
            if (table != null)
                return table.table;
            return value;
        }

        /// <summary>
        /// The open LuaState owning a native lua_State pointer (its main thread or a coroutine), or
        /// null.
        /// </summary>
        internal static LuaState FromPointer(IntPtr luaState)
        {
            if (luaState == IntPtr.Zero)
                return null;
            IntPtr main = KeraLua.Lua.FromIntPtr(luaState).MainThread.Handle;
            lock (states)
            {
                LuaState state;
                states.TryGetValue(main, out state);
                return state;
            }
        }

        /// <summary>
        /// The value at stackPos of the given native state, converted as NLua does and wrapped.
        /// The stack is left as it was.
        /// </summary>
        internal static object ValueAt(IntPtr luaState, int stackPos)
        {
            LuaState state = FromPointer(luaState);
            if (state == null)
                throw new ArgumentException("Not a lua_State opened by a LuaState", "luaState");
            KeraLua.Lua thread = KeraLua.Lua.FromIntPtr(luaState);
            KeraLua.Lua main = state.lua.State;
            thread.PushCopy(stackPos);
            if (thread.Handle != main.Handle)
                thread.XMove(main, 1);
            return state.Wrap(state.lua.Pop());
        }

        private static byte[] SkipBom(byte[] chunk)
        {
            // Lua's loader does not skip a UTF-8 byte order mark.
            if (chunk.Length >= 3 && chunk[0] == 0xEF && chunk[1] == 0xBB && chunk[2] == 0xBF)
            {
                byte[] rest = new byte[chunk.Length - 3];
                Array.Copy(chunk, 3, rest, 0, rest.Length);
                return rest;
            }
            return chunk;
        }
    }
}
