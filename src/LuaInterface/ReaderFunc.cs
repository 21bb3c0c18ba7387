/*
 * A chunk reader: it gets the Lua state, with the reader info and size passed by reference, and
 * returns a string.
 */
using System;

namespace LuaInterface
{
	public delegate string LuaChunkReader(IntPtr luaState,ref ReaderInfo data,ref uint size);
}
