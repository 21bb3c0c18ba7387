/*
 * A contract for types that hand out a LuaTable through one method.
 */
namespace LuaInterface
{
    public interface ILuaGeneratedType
    {
        LuaTable __luaInterface_getLuaTable();
    }
}
