// Stand-in for Unity's Component and Behaviour (UnityEngine): owner GameObject, forwards, enabled state and the Awake/OnEnable/OnDisable life cycle.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Component offers only gameObject, transform and GetComponent&lt;T&gt;. Destroying a
    /// behaviour sends OnDisable, then OnDestroy only if Awake had run, and unregisters it from the
    /// loop. The component leaves its GameObject's list as soon as DestroyNow runs.
    /// </summary>
    public class Component : Object
    {
        internal GameObject gameObjectField;

        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField?.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal override void DestroyNow()
        {
            if (isDestroyed) return;
            if (this is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + name + "'. Destroy the GameObject instead.");
                return;
            }
            if (this is Behaviour b) b.SendDisable();
            if (this is MonoBehaviour mb)
            {
                if (mb.awakeSent) Messages.Call(mb, "OnDestroy");
                EngineLoop.RemoveBehaviour(mb);
            }
            isDestroyed = true;
            gameObject?.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        internal bool awakeSent;
        internal bool enableSent;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (!awakeSent || isDestroyed || !gameObject.activeInHierarchy) return;
                if (value) SendEnable();
                else SendDisable();
            }
        }

        public bool isActiveAndEnabled { get { return enabledField && !isDestroyed && gameObject != null && gameObject.activeInHierarchy; } }

        // The owner became active in the hierarchy (or this was added to an active owner).
        internal void OnActivated()
        {
            if (isDestroyed) return;
            if (!awakeSent)
            {
                awakeSent = true;
                OnAwake();
            }
            if (enabledField && !enableSent && !isDestroyed && gameObject.activeInHierarchy) SendEnable();
        }

        internal void SendEnable()
        {
            enableSent = true;
            OnEnableMessage();
        }

        internal void SendDisable()
        {
            if (!enableSent) return;
            enableSent = false;
            OnDisableMessage();
        }

        internal virtual void OnAwake() { }
        internal virtual void OnEnableMessage() { }
        internal virtual void OnDisableMessage() { }
    }
}
