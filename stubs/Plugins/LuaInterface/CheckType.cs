// Stand-in for LuaInterface's CheckType (uLua): reads the value at a stack slot of a native
// lua_State (one opened by a LuaState) as a given C# type; null when the slot holds no such value.
using System;
using KeraLua;

namespace LuaInterface
{
    public class CheckType
    {
        public object getAsObject(IntPtr luaState, int stackPos)
        {
            return LuaState.ValueAt(luaState, stackPos);
        }

        public object getAsSbyte(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(sbyte)d : null;
        }

        public object getAsByte(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(byte)d : null;
        }

        public object getAsShort(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(short)d : null;
        }

        public object getAsUshort(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(ushort)d : null;
        }

        public object getAsInt(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(int)d : null;
        }

        public object getAsUint(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(uint)d : null;
        }

        public object getAsLong(IntPtr luaState, int stackPos)
        {
            Lua l = Lua.FromIntPtr(luaState);
            if (l.IsInteger(stackPos))
                return l.ToInteger(stackPos);
            double d;
            return Number(luaState, stackPos, out d) ? (object)(long)d : null;
        }

        public object getAsUlong(IntPtr luaState, int stackPos)
        {
            Lua l = Lua.FromIntPtr(luaState);
            if (l.IsInteger(stackPos))
                return (ulong)l.ToInteger(stackPos);
            double d;
            return Number(luaState, stackPos, out d) ? (object)(ulong)d : null;
        }

        public object getAsDouble(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)d : null;
        }

        public object getAsFloat(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(float)d : null;
        }

        public object getAsChar(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(char)d : null;
        }

        public object getAsDecimal(IntPtr luaState, int stackPos)
        {
            double d;
            return Number(luaState, stackPos, out d) ? (object)(decimal)d : null;
        }

        /// <summary>
        /// Lua truth: only nil and false are false.
        /// </summary>
        public object getAsBoolean(IntPtr luaState, int stackPos)
        {
            return Lua.FromIntPtr(luaState).ToBoolean(stackPos);
        }

        /// <summary>
        /// A string, or a number as Lua writes it.
        /// </summary>
        public object getAsString(IntPtr luaState, int stackPos)
        {
            Lua l = Lua.FromIntPtr(luaState);
            if (!l.IsStringOrNumber(stackPos))
                return null;
            // Converted on a copy: lua_tolstring turns a number slot into a string in place.
            l.PushCopy(stackPos);
            string s = l.ToString(-1, false);
            l.Pop(1);
            return s;
        }

        public object getAsFunction(IntPtr luaState, int stackPos)
        {
            if (Lua.FromIntPtr(luaState).Type(stackPos) != LuaType.Function)
                return null;
            return LuaState.ValueAt(luaState, stackPos);
        }

        public object getAsTable(IntPtr luaState, int stackPos)
        {
            if (Lua.FromIntPtr(luaState).Type(stackPos) != LuaType.Table)
                return null;
            return LuaState.ValueAt(luaState, stackPos);
        }

        public object getAsUserdata(IntPtr luaState, int stackPos)
        {
            if (!Lua.FromIntPtr(luaState).IsUserData(stackPos))
                return null;
            return LuaState.ValueAt(luaState, stackPos);
        }

        /// <summary>
        /// The raw bytes of a string (or of a number as Lua writes it).
        /// </summary>
        public object getAsBytes(IntPtr luaState, int stackPos)
        {
            Lua l = Lua.FromIntPtr(luaState);
            if (!l.IsStringOrNumber(stackPos))
                return null;
            l.PushCopy(stackPos);
            byte[] bytes = l.ToBuffer(-1, false);
            l.Pop(1);
            return bytes;
        }

        /// <summary>
        /// The .NET object a userdata stands for; null for any other value.
        /// </summary>
        public object getAsNetObject(IntPtr luaState, int stackPos)
        {
            if (Lua.FromIntPtr(luaState).Type(stackPos) != LuaType.UserData)
                return null;
            object value = LuaState.ValueAt(luaState, stackPos);
            return value is NLua.LuaUserData ? null : value;
        }

        private static bool Number(IntPtr luaState, int stackPos, out double d)
        {
            Lua l = Lua.FromIntPtr(luaState);
            // A number, or a string Lua can read as one.
            if (!l.IsNumber(stackPos))
            {
                d = 0;
                return false;
            }
            d = l.ToNumber(stackPos);
            return true;
        }
    }
}
