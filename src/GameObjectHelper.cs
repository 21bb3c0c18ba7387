using System.Text;
using UnityEngine;

public static class GameObjectHelper
{
    /// <summary>
    /// First descendant of root (depth first, inactive ones included) with that name; root itself
    /// is not matched. Null when none or root is null.
    /// </summary>
    public static GameObject FindChildByName(GameObject root, string name)
    {
        if (root == null)
            return null;
        Transform parent = root.transform;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child.name == name)
                return child;
            GameObject found = FindChildByName(child, name);
            if (found != null)
                return found;
        }
        return null;
    }

    /// <summary>
    /// Instantiates the prefab at path (through ResourceMgr) under the root canvas; null when the
    /// prefab can't be loaded.
    /// </summary>
    public static GameObject AddChildPrefab2RootCanvas(string path)
    {
        GameObject prefab = ResourceMgr.Load<GameObject>(path);
        if (prefab == null)
            return null;
        GameObject go = Object.Instantiate(prefab);
        return AddChildPrefab2RootCanvasByGo(go);
    }

    /// <summary>
    /// Moves go under the root canvas, keeping its local position, rotation and scale.
    /// </summary>
    public static GameObject AddChildPrefab2RootCanvasByGo(GameObject go)
    {
        if (go == null)
            return null;
        GameObject canvas = UGUIRootCanvasSingleton.Ins.UGUIRootCanvas;
        go.transform.SetParent(canvas.transform, false);
        return go;
    }

    /// <summary>
    /// Active object by name or path ("a/b"), as GameObject.Find.
    /// </summary>
    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static void DestroyGameObject(GameObject go)
    {
        if (go != null)
            Object.Destroy(go);
    }

    /// <summary>
    /// Names from the scene root down to go, joined by '/', e.g. "Canvas/Panel/Button".
    /// </summary>
    public static string GetFullPathName(GameObject go)
    {
        if (go == null)
            return string.Empty;
        StringBuilder sb = new StringBuilder(go.name);
        for (Transform t = go.transform.parent; t != null; t = t.parent)
        {
            sb.Insert(0, '/');
            sb.Insert(0, t.name);
        }
        return sb.ToString();
    }
}
