// Stand-in for LuaInterface's ReaderInfo (uLua): the state handed to a LuaChunkReader between its
// calls. Nothing in the project reads chunks through a reader, so it carries no fields.
namespace LuaInterface
{
    public class ReaderInfo
    {
    }
}
