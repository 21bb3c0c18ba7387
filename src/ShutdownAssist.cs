/*
 * Tears down loaded content at shutdown: unloads every scene except the first, and destroys all
 * children of two named UI root objects.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ShutdownAssist {
    public static void UnloadAllScene() {
        List<string> allScene = new List<string>();
        int sceneCount = SceneManager.sceneCount;
        if (sceneCount > 1) {
            // Walks from the last index down to 1, so scene 0 stays loaded; with three scenes,
            // indices 2 and 1 are unloaded. All names are gathered before any unload starts.
            for (int i = sceneCount - 1; i > 0; --i) {
                Scene sc = SceneManager.GetSceneAt(i);
                allScene.Add(sc.name);
            }
            for (int i = 0; i < allScene.Count; ++i) {
                SceneManager.UnloadSceneAsync(allScene[i]);
                Log.Logic("UnloadScene:" + allScene[i]);
            }
        }
    }

    public static void UnloadAllUI() {
        // A root that GameObject.Find did not locate is skipped, and children are copied to a list
        // before any is destroyed.
        Action<GameObject> shutdownUI = (root) => {
            if (root != null) {
                int cnt = root.transform.childCount;
                List<GameObject> wait2Destroy = new List<GameObject>(cnt);
                for (int i = 0; i < root.transform.childCount; ++i) {
                    Transform t = root.transform.GetChild(i);
                    if (t == null || t.gameObject == null) continue;
                    wait2Destroy.Add(t.gameObject);
                }

                foreach (GameObject go in wait2Destroy) {
                    GameObject.Destroy(go);
                }
            }
        };

        shutdownUI(GameObject.Find("ROOT_PANEL"));
        shutdownUI(GameObject.Find("UPPER_PANEL"));
    }
}
