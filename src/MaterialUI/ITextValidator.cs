/*
 * A validator contract: Init binds a MaterialInputField, and IsTextValid reports whether its text
 * is valid.
 */
namespace MaterialUI
{
    public interface ITextValidator
    {
        void Init(MaterialInputField materialInputField);
        bool IsTextValid();
    }
}
