// Stand-in for Unity's Canvas (UnityEngine): plain state.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        Canvas()
        {
        }

        public int sortingOrder { get; set; }
    }
}
