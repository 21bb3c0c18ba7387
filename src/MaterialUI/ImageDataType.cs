/*
 * Chooses whether image data comes from a Sprite or a VectorImage.
 */
namespace MaterialUI
{
    public enum ImageDataType
    {
        Sprite,
        VectorImage
    }
}
