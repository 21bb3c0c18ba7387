/// <summary>
/// Plain (non-component) singleton, created on first use through its parameterless constructor,
/// public or not.
/// </summary>
public class Singleton<T> where T : class
{
    private static T instance;

    public static T Ins
    {
        get
        {
            if (instance == null)
            {
                instance = (T)System.Activator.CreateInstance(typeof(T), true);
            }
            return instance;
        }
    }
}
