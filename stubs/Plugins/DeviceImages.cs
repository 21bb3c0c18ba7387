// Stand-in for the phone's gallery and camera, shared by the picker stand-ins (SA cameras,
// ImageAndVideoPicker): a pick answers with a blank placeholder image, or with an error while a
// test sets AnswerWithError.
using UnityEngine;

namespace Plugins
{
    public static class DeviceImages
    {
        public static bool AnswerWithError;

        internal const string ErrorMessage = "No image picked";

        internal static Texture2D Placeholder()
        {
            return new Texture2D(64, 64);
        }
    }
}
