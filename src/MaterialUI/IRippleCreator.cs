/*
 * A contract for ripple sources: hooks to create and destroy a ripple, plus its RippleData.
 */
namespace MaterialUI {
    public interface IRippleCreator
    {
        void OnCreateRipple();
        void OnDestroyRipple();
        RippleData rippleData {get;}
    }
}
