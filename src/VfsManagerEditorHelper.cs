/*
 * An empty component with a static setup hook that does nothing.
 */
using UnityEngine;

public class VfsManagerEditorHelper : MonoBehaviour {
	public static void SetupEditorHelper ()
	{
	}
}
