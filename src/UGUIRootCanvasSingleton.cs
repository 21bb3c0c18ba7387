using UnityEngine;
using UnityEngine.UI;

public class UGUIRootCanvasSingleton : MonoBehaviourSingleton<UGUIRootCanvasSingleton>
{
    public UGUIRootCanvasSingleton()
    { }

    protected override void OnDestroyEx()
    { }

    /// <summary>
    /// Returns the GameObject that carries this singleton component.
    /// </summary>
    public GameObject UGUIRootCanvas { get { return gameObject; } }
}
