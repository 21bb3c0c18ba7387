using UnityEngine;

/// <summary>
/// Base of the managers. Listeners added through scope live as long as the component: they are
/// dropped when it is destroyed, after which OnDestroyEx runs. Subclasses must not declare their
/// own OnDestroy, since the engine would call that one instead.
/// </summary>
public abstract class MonoBehaviourEx : MonoBehaviour
{
    protected EventScope scope = new EventScope();

    protected abstract void OnDestroyEx();

    protected void OnDestroy()
    {
        scope.ClearEvent();
        OnDestroyEx();
    }
}
