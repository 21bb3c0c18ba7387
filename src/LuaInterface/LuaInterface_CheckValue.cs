/*
 * Wraps each typed reader of a CheckType in an object that has one shared signature,
 * Extract(luaState, stackPos), returning object. This lets a caller hold any of them as an
 * ExtractValueBase and read a stack value without branching on its type. Each subclass forwards
 * both arguments to one getAs method of the checker it was built with, and the result is boxed
 * when it is a value type. None of the classes keeps any state besides that checker.
 */
using System;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// The checker is public and set by the constructor; Extract reads it on every call, so
    /// reassigning it changes which checker serves all later extractions.
    /// </summary>
    internal abstract class ExtractValueBase
    {
        public CheckType checker;
        public abstract object Extract(IntPtr luaState, int stackPos);
        public ExtractValueBase(CheckType chk)
        {
            checker = chk;
        }
    }

    /// <summary>
    /// This is the only extractor whose getter names no specific type; it forwards to getAsObject.
    /// </summary>
    internal class ExtractObject : ExtractValueBase
    {
        public ExtractObject(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsObject(luaState, stackPos);
        }
    }

    /// <summary>
    /// Sbyte through Ulong forward to the integer getters of matching width and signedness; none of
    /// these classes does a range check of its own.
    /// </summary>
    internal class ExtractSbyte : ExtractValueBase
    {
        public ExtractSbyte(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsSbyte(luaState, stackPos);
        }
    }

    internal class ExtractByte : ExtractValueBase
    {
        public ExtractByte(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsByte(luaState, stackPos);
        }
    }

    internal class ExtractShort : ExtractValueBase
    {
        public ExtractShort(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsShort(luaState, stackPos);
        }
    }

    internal class ExtractUshort : ExtractValueBase
    {
        public ExtractUshort(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsUshort(luaState, stackPos);
        }
    }

    internal class ExtractInt : ExtractValueBase
    {
        public ExtractInt(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsInt(luaState, stackPos);
        }
    }

    internal class ExtractUint : ExtractValueBase
    {
        public ExtractUint(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsUint(luaState, stackPos);
        }
    }

    internal class ExtractLong : ExtractValueBase
    {
        public ExtractLong(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsLong(luaState, stackPos);
        }
    }

    internal class ExtractUlong : ExtractValueBase
    {
        public ExtractUlong(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsUlong(luaState, stackPos);
        }
    }

    /// <summary>
    /// Double and Float, like Decimal below, go to separate getters, so each numeric target type
    /// keeps its own conversion path in the checker.
    /// </summary>
    internal class ExtractDouble : ExtractValueBase
    {
        public ExtractDouble(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsDouble(luaState, stackPos);
        }
    }

    internal class ExtractFloat : ExtractValueBase
    {
        public ExtractFloat(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsFloat(luaState, stackPos);
        }
    }

    /// <summary>
    /// Char has its own getter rather than reusing the string or integer ones.
    /// </summary>
    internal class ExtractChar : ExtractValueBase
    {
        public ExtractChar(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsChar(luaState, stackPos);
        }
    }

    internal class ExtractDecimal : ExtractValueBase
    {
        public ExtractDecimal(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsDecimal(luaState, stackPos);
        }
    }

    /// <summary>
    /// Boolean, String, Function and Table each map to the getter of the same name, with nothing
    /// added.
    /// </summary>
    internal class ExtractBoolean : ExtractValueBase
    {
        public ExtractBoolean(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsBoolean(luaState, stackPos);
        }
    }

    internal class ExtractString : ExtractValueBase
    {
        public ExtractString(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsString(luaState, stackPos);
        }
    }

    internal class ExtractFunction : ExtractValueBase
    {
        public ExtractFunction(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsFunction(luaState, stackPos);
        }
    }

    internal class ExtractTable : ExtractValueBase
    {
        public ExtractTable(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsTable(luaState, stackPos);
        }
    }

    /// <summary>
    /// Userdata, Bytes and NetObject follow the same one-line forwarding and differ only in which
    /// getAs method they call.
    /// </summary>
    internal class ExtractUserdata : ExtractValueBase
    {
        public ExtractUserdata(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsUserdata(luaState, stackPos);
        }
    }

    internal class ExtractBytes : ExtractValueBase
    {
        public ExtractBytes(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsBytes(luaState, stackPos);
        }
    }
    /// <summary>
    /// A new target type needs a subclass like this one plus the matching getAs method on
    /// CheckType.
    /// </summary>
    internal class ExtractNetObject : ExtractValueBase
    {
        public ExtractNetObject(CheckType chk) : base(chk) { }
        public override object Extract(IntPtr luaState, int stackPos)
        {
            return checker.getAsNetObject(luaState, stackPos);
        }
    }
}
