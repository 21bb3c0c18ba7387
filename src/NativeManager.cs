/*
 * Bridges native image pickers to Lua. Each request method subscribes a handler and then opens the
 * Android camera or gallery, the iOS camera or album, or a cropping picker. The handler reports to
 * Lua with ImagePickeSuccess carrying the image, or with ImagePickeFailed, and then unsubscribes
 * itself. Start links the Lua-side events GetImageFromGallery, GetImageFromCamera and
 * GetImageFromCropping to the Android flows.
 */
using UnityEngine;

using SA.Android;
using SA.IOS;

using SA.Android.Vibration;

using SA.Common.Pattern;
using SA.Common.Models;
using System.IO;
using ImageAndVideoPicker;


public class NativeManager : MonoBehaviourSingleton<NativeManager>
{
    static NativeManager instance;
    /// <summary>
    /// A second instance logs an error but still replaces the static reference.
    /// </summary>
    public NativeManager()
    {
        if (instance != null)
        {
            Log.Error("NativeManager Recreate！");
        }
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // The error handler is subscribed once for the component's lifetime; only the per-request
        // success handlers come and go.
        PickerEventListener.onError += OnError;
        // The listener arguments are ignored; the event name alone picks the flow.
        scope.Listen("GetImageFromGallery", args =>
        {
            GetImageFromGallery();
        });
        scope.Listen("GetImageFromCamera", args =>
        {
            GetImageFromCamera();
        });
        scope.Listen("GetImageFromCropping", args =>
        {
            GetImageFromCropping();
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    protected override void OnDestroyEx()
    {
        instance = null;
    }

    public void GetImageFromAlbum()
    {
        // The handler is subscribed before the picker opens so that the result is not missed.
        // Requesting again before a result arrives subscribes it twice, and each handler call
        // removes only one copy.
        IOSCamera.OnImagePicked += OnIOSImagePick;
        IOSCamera.Instance.PickImage(ISN_ImageSource.Album);
    }

    public void GetImageFromLibrary()
    {
        IOSCamera.OnImagePicked += OnIOSImagePick;
        IOSCamera.Instance.PickImage(ISN_ImageSource.Library);
    }

    public void GetImageFromIOSCamera()
    {
        IOSCamera.OnImagePicked += OnIOSImagePick;
        IOSCamera.Instance.PickImage(ISN_ImageSource.Camera);
    }

    public void GetImageFromGallery()
    {
        AndroidCamera.Instance.OnImagePicked += OnImagePicked;
        AndroidCamera.Instance.GetImageFromGallery();
    }

    public void GetImageFromCamera()
    {
        AndroidCamera.Instance.OnImagePicked += OnImagePicked;
        AndroidCamera.Instance.GetImageFromCamera();
    }

    public void GetImageFromCropping()
    {
        PickerEventListener.onImageLoad += OnImageCroppingLoad;
        AndroidPicker.BrowseImage(true, 1, 1);
    }

    public void GetImageFromIOSCropping()
    {
        PickerEventListener.onImageLoad += OnImageCroppingLoad;
        IOSPicker.BrowseImage(true);
    }

    //回调
    void OnImagePicked(AndroidImagePickResult result)
    {
        Log.Logic("OnImagePicked");
        if (result.IsSucceeded)
        {
            // The one-element array binds to the params overload, so Lua receives the name
            // followed by the image.
            LuaFunSet.FireEvent("ImagePickeSuccess", new object[] { result.Image });
        }
        else
        {
            // With no extra arguments, Lua receives only the event name.
            LuaFunSet.FireEvent("ImagePickeFailed");
        }
        // Unsubscribing after firing gives each request a single callback.
        AndroidCamera.Instance.OnImagePicked -= OnImagePicked;
    }

    void OnIOSImagePick(IOSImagePickResult result)
    {
        if (result.IsSucceeded)
        {
            LuaFunSet.FireEvent("ImagePickeSuccess", new object[] { result.Image });
        }
        else
        {
            LuaFunSet.FireEvent("ImagePickeFailed");
        }
        IOSCamera.OnImagePicked -= OnIOSImagePick;
    }

    public void TestUploadImg()//测试代码
    {
        byte[] bytes = File.ReadAllBytes("Assets/9_full.jpg");
        // GetRandomFileName returns names like "abcdefgh.ijk"; removing the dot gives
        // "abcdefghijk.jpg".
        string name = Path.GetRandomFileName().Replace(".", string.Empty) + ".jpg";
        CloudManager.Ins.UpLoad(name, bytes, "http://upload.qiniu.com/", "aaa");
    }

    /// <summary>
    /// Errors are logged and reach Lua as ImagePickeFailed; the cropping handler goes with them.
    /// </summary>
    void OnError(string errorMsg)
    {
        Log.Error("NativeManager error pick image : " + errorMsg);
        LuaFunSet.FireEvent("ImagePickeFailed");
        PickerEventListener.onImageLoad -= OnImageCroppingLoad;
    }

    void OnImageCroppingLoad(string imgPath, Texture2D tex, ImageOrientation imgOrientation)
    {
        Log.Logic("OnImageCroppingLoad ============================================ ");
        // Only the texture reaches Lua; the path and orientation are dropped.
        LuaFunSet.FireEvent("ImagePickeSuccess", new object[] { tex });
        PickerEventListener.onImageLoad -= OnImageCroppingLoad;
    }
}
