/*
 * Keeps the first GameObject carrying this component alive across scene loads and immediately
 * destroys any later duplicate.
 */
using UnityEngine;

public class SingletonStableProperty : MonoBehaviour
{
	private static GameObject ins = null;

	private void Awake()
    {
		if(ins == null) {
			DontDestroyOnLoad(this.gameObject);
			ins = this.gameObject;
        }
        else
        {
			Log.Logic("<color=red>SingletonStableProperty Recreate, Destroy it! name={0}</color>",name);
			Object.DestroyImmediate(this.gameObject);
		}
	}
}
