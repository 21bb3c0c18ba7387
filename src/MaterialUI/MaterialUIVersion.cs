/*
 * Exposes the library version string as a compile-time constant.
 */
namespace MaterialUI
{
    public static class MaterialUIVersion
    {
        public const string currentVersion = "1.1.6";
    }
}
