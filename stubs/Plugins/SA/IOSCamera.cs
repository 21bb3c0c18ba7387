// Stand-in for iOS Native's camera and photo library picker (SA.IOS): answers a pick a frame later
// with the device stand-in's placeholder image or its error (see Plugins.DeviceImages).
using System;
using Plugins;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

namespace SA.IOS
{
    public enum ISN_ImageSource
    {
        Library,
        Album,
        Camera
    }

    public class IOSImagePickResult : Result
    {
        public IOSImagePickResult(Texture2D image)
        {
            Image = image;
        }

        public IOSImagePickResult(Error error) : base(error)
        {
        }

        public Texture2D Image { get; private set; }
    }

    public class IOSCamera : NonMonoSingleton<IOSCamera>
    {
        public static event Action<IOSImagePickResult> OnImagePicked;

        public void PickImage(ISN_ImageSource source)
        {
            Debug.Log("[IOSCamera] PickImage(" + source + ")");
            EngineLoop.Post(() =>
            {
                IOSImagePickResult result = DeviceImages.AnswerWithError
                    ? new IOSImagePickResult(new Error())
                    : new IOSImagePickResult(DeviceImages.Placeholder());
                Action<IOSImagePickResult> handler = OnImagePicked;
                if (handler != null)
                    handler(result);
            });
        }
    }
}
