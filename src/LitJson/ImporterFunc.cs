/*
 * Delegates that turn one input into a value: a typed public one and an object-based internal one.
 */
namespace LitJson
{
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
    internal delegate object ImporterFunc(object input);
}
