// Stand-in for the Java class com.unity3d.player.UnityPlayer (Unity's Android player): the current
// activity, and UnitySendMessage, by which the Java side answers the game.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        private static com.unity3d.player.UnityPlayerActivity activity;

        public static com.unity3d.player.UnityPlayerActivity currentActivity
        {
            get
            {
                if (activity == null)
                {
                    activity = new com.unity3d.player.UnityPlayerActivity();
                }
                return activity;
            }
        }

        /// <summary>
        /// As on Android: the message reaches the named object on the main thread, at the start of
        /// the next frame; it is lost when no object has that name.
        /// </summary>
        public static void UnitySendMessage(string objectName, string methodName, string param)
        {
            EngineLoop.Post(() =>
            {
                GameObject target = GameObject.Find(objectName);
                if (target != null)
                {
                    target.SendMessage(methodName, param);
                }
                else
                {
                    Debug.LogWarning("UnitySendMessage: no object " + objectName + " for " + methodName);
                }
            });
        }
    }
}
