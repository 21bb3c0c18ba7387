using UnityEngine;

public class UGUIRootSingleton : MonoBehaviourSingleton<UGUIRootSingleton>
{
    public UGUIRootSingleton()
    { }

    protected override void OnDestroyEx()
    { }

    /// <summary>
    /// Returns the GameObject that carries this singleton component.
    /// </summary>
    public GameObject UGUIRoot { get { return gameObject; } }
}
