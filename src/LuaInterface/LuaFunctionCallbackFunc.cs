/*
 * A callback that takes a native Lua state pointer and returns an int, in the same shape as
 * LuaCSFunction.
 */
using System;

namespace LuaInterface {
	public delegate int LuaFunctionCallback(IntPtr luaState);
}
