// Stand-in for Android Native's camera and gallery picker (SA.Android): answers a pick a frame
// later with the device stand-in's placeholder image or its error (see Plugins.DeviceImages).
using System;
using Plugins;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

namespace SA.Android
{
    public class AndroidImagePickResult : Result
    {
        public AndroidImagePickResult(Texture2D image)
        {
            Image = image;
        }

        public AndroidImagePickResult(Error error) : base(error)
        {
        }

        public Texture2D Image { get; private set; }
    }

    public class AndroidCamera : NonMonoSingleton<AndroidCamera>
    {
        public event Action<AndroidImagePickResult> OnImagePicked;

        public void GetImageFromGallery()
        {
            Pick("GetImageFromGallery");
        }

        public void GetImageFromCamera()
        {
            Pick("GetImageFromCamera");
        }

        private void Pick(string call)
        {
            Debug.Log("[AndroidCamera] " + call);
            EngineLoop.Post(() =>
            {
                AndroidImagePickResult result = DeviceImages.AnswerWithError
                    ? new AndroidImagePickResult(new Error())
                    : new AndroidImagePickResult(DeviceImages.Placeholder());
                Action<AndroidImagePickResult> handler = OnImagePicked;
                if (handler != null)
                    handler(result);
            });
        }
    }
}

namespace SA.Android.Vibration
{
    /// <summary>
    /// The project imports this namespace but calls nothing in it.
    /// </summary>
    internal static class VibrationNamespace
    {
    }
}
