// Stand-in for LuaInterface's LuaTable (uLua): a reference to a Lua table in a LuaState, read and
// written through NLua.
using System;
using System.Collections;

namespace LuaInterface
{
    public class LuaTable : IDisposable
    {
        private readonly LuaState state;
        internal readonly NLua.LuaTable table;

        internal LuaTable(LuaState state, NLua.LuaTable table)
        {
            this.state = state;
            this.table = table;
        }

        /// <summary>
        /// t[key] as Lua sees it (a dotted key is one key, not a path).
        /// </summary>
        public object this[string key]
        {
            get { return state.Wrap(table[(object)key]); }
            set { table[(object)key] = LuaState.Unwrap(value); }
        }

        /// <summary>
        /// The table's keys: strings for string keys, long or double for number keys.
        /// </summary>
        public ICollection Keys
        {
            get { return table.Keys; }
        }

        public void Dispose()
        {
            table.Dispose();
        }
    }
}
