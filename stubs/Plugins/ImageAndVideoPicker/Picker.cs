// Stand-in for the Image and Video Picker plug-in (ImageAndVideoPicker): BrowseImage answers a frame
// later through PickerEventListener, onImageLoad with the device stand-in's placeholder image or
// onError with its error (see Plugins.DeviceImages).
using System;
using Plugins;
using UnityEngine;

namespace ImageAndVideoPicker
{
    public enum ImageOrientation
    {
        UP
    }

    public static class PickerEventListener
    {
        public static event Action<string, Texture2D, ImageOrientation> onImageLoad;
        public static event Action<string> onError;

        internal static void Answer(string call)
        {
            Debug.Log("[ImageAndVideoPicker] " + call);
            EngineLoop.Post(() =>
            {
                if (DeviceImages.AnswerWithError)
                {
                    Action<string> errorHandler = onError;
                    if (errorHandler != null)
                        errorHandler(DeviceImages.ErrorMessage);
                }
                else
                {
                    // The placeholder is made in memory; no file stands behind it.
                    Action<string, Texture2D, ImageOrientation> loadHandler = onImageLoad;
                    if (loadHandler != null)
                        loadHandler(string.Empty, DeviceImages.Placeholder(), ImageOrientation.UP);
                }
            });
        }
    }

    public static class AndroidPicker
    {
        public static void BrowseImage(bool cropping, int aspectX, int aspectY)
        {
            PickerEventListener.Answer("AndroidPicker.BrowseImage(" + cropping + ", " + aspectX + ", " + aspectY + ")");
        }
    }

    public static class IOSPicker
    {
        public static void BrowseImage(bool cropping)
        {
            PickerEventListener.Answer("IOSPicker.BrowseImage(" + cropping + ")");
        }
    }
}
