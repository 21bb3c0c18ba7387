// Stand-in for LuaInterface's LuaFunction (uLua): a reference to a Lua function in a LuaState,
// called through NLua.
using System;

namespace LuaInterface
{
    public class LuaFunction : IDisposable
    {
        private readonly LuaState state;
        internal readonly NLua.LuaFunction function;

        internal LuaFunction(LuaState state, NLua.LuaFunction function)
        {
            this.state = state;
            this.function = function;
        }

        public object[] Call()
        {
            return Invoke(new object[0], 0);
        }

        /// <summary>
        /// Calls with every element of args and returns all of Lua's results.
        /// </summary>
        public object[] Call(params object[] args)
        {
            return Invoke(args, args == null ? 0 : args.Length);
        }

        /// <summary>
        /// Calls with the first argCount elements of args. Lua's results fill results from slot 0
        /// (slots past the last result are set to null); results may be args itself. Returns the
        /// number of results Lua gave.
        /// </summary>
        public int Call(object[] results, int argCount, object[] args)
        {
            object[] rets = Invoke(args, argCount);
            if (results != null)
            {
                for (int i = 0; i < results.Length; i++)
                {
                    results[i] = i < rets.Length ? rets[i] : null;
                }
            }
            return rets.Length;
        }

        private object[] Invoke(object[] args, int argCount)
        {
            object[] luaArgs = new object[argCount];
            for (int i = 0; i < argCount; i++)
            {
                luaArgs[i] = LuaState.Unwrap(args[i]);
            }
            return state.Wrap(function.Call(luaArgs)) ?? new object[0];
        }

        public void Dispose()
        {
            function.Dispose();
        }
    }
}
