/// <summary>
/// Ins returns the registered T, else one found in the scene, else a new GameObject carrying T on
/// which Init is called. Awake registers the first instance to wake, and quitting the application
/// resets the reference.
/// </summary>
public abstract class MonoBehaviourSingleton<T> : MonoBehaviourEx where T : MonoBehaviourSingleton<T>
{
	// singleton instance
	protected static T instance;

	protected MonoBehaviourSingleton() { }

	public static T Ins
    {
		get {
			if(instance == null) {
                instance = UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
				if(instance == null) {
					instance = new UnityEngine.GameObject(string.Format("Singleton of {0}",typeof(T).ToString()),typeof(T)).GetComponent<T>();
					instance.Init();
				}
			}
			return instance;
		}
	}

	protected void Awake()
    {
		if(instance == null) {
			instance = this as T;
		}
	}

	public virtual void Init() { }

	protected void OnApplicationQuit()
    {
		instance = default(T);
	}
}
