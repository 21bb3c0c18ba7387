/*
 * Delegates that write an object to a JsonWriter: a typed public one and an object-based internal
 * one.
 */
namespace LitJson
{
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
	internal delegate void ExporterFunc(object obj, JsonWriter writer);
}
