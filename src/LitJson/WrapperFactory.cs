/*
 * A parameterless delegate that returns an IJsonWrapper, so it can serve as a factory.
 */
namespace LitJson
{
    public delegate IJsonWrapper WrapperFactory();
}
