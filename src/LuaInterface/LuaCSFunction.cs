/*
 * A delegate for C# functions that take a raw Lua state pointer and return an int, in the shape of
 * Lua's C function signature.
 */
using System;

namespace LuaInterface {
	public delegate int LuaCSFunction(IntPtr luaState);
}
