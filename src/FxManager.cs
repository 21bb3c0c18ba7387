/*
 * Runs pooled visual effects, grouped by effect type. A play call first checks the type's
 * capacity, evicting the first effect in sorted order if its priority is not above the request. It
 * then clones a cached, inactive template of the resource, gives the clone the type's next canvas
 * sorting order, and stores the effect in that type's sorted set. Update ticks every effect each
 * frame and destroys those that report finished. Clear, also run on "GameShutdown", destroys
 * everything and restores the sort-order counters from FxBaseLine.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class FxManager : MonoBehaviourSingleton<FxManager>
{
    /// <summary>
    /// Registers as the singleton and logs when one already exists. Each per-type slot gets an
    /// empty set, because the array initializer only allocates null slots.
    /// </summary>
    protected FxManager()
    {
        if (MonoBehaviourSingleton<FxManager>.instance != null)
        {
            Log.Error("FxManager Recreate！");
        }
        MonoBehaviourSingleton<FxManager>.instance = this;
        for (int i = 0; i < fxSets.Length; i++)
        {
            fxSets[i] = new SortedDictionary<FxBase, bool>();
        }
        resetFlags();
    }

    /// <summary>
    /// Per-type starting value for canvas sortingOrder, indexed by FxType: TimeFx layers count up
    /// from 25000, SlotGiftFx from 15000. Must have at least FXMAX entries because resetFlags
    /// reads one per type.
    /// </summary>
    static public int[] FxBaseLine = {25000, 15000};
    /// <summary>
    /// Per-type cap on active effects, indexed like FxBaseLine; checkFxTypeValid reads one entry
    /// per type, so it needs an entry for every type.
    /// </summary>
    static public int[] FxLimitCount = { 10, 50 };

    /// <summary>
    /// Indices at or past the end are ignored; a new baseline only reaches fxOrder at the next
    /// resetFlags.
    /// </summary>
    static public void ModifyFxBaseLine(int index, int value)
    {
        if(index < FxBaseLine.Length){
            FxBaseLine[index] = value;
        }
    }

    static public void ModifyFxLimitCount(int index, int value)
    {
        if (index < FxLimitCount.Length) {
            FxLimitCount[index] = value;
        }
    }

    /// <summary>
    /// Far-off spot where cached templates are created before being deactivated.
    /// </summary>
    static private Vector3 templatePosition = new Vector3(9999, -9999, 9999);
    public GameObject UIRoot;

    protected bool needResetFlag = false;
    /// <summary>
    /// Next canvas sortingOrder to hand out per type; advanced by setGameObjectCanvasLayer.
    /// </summary>
    protected int[] fxOrder = new int[(int)FxType.FXMAX];
    /// <summary>
    /// One inactive template per resource path, so ResourceMgr loads each resource once and later
    /// plays clone the template.
    /// </summary>
    protected Dictionary<string, GameObject> fxTemplate = new Dictionary<string, GameObject>();
    /// <summary>
    /// Active effects per type, ordered by FxBase's own comparison; checkFxTypeValid treats the
    /// first key as the eviction candidate.
    /// </summary>
    protected SortedDictionary<FxBase, bool>[] fxSets = new SortedDictionary<FxBase, bool>[(int)FxType.FXMAX];

    /// <summary>
    /// Returns null when UIRoot is unassigned; SlotGiftFx resolves its source and target nodes
    /// through this.
    /// </summary>
    public GameObject FindInUIRoot(string nodeName)
    {
        if (UIRoot == null)
        {
            return null;
        }
        return GameObjectHelper.FindChildByName(UIRoot, nodeName);
    }

    protected override void OnDestroyEx()
    {
        MonoBehaviourSingleton<FxManager>.instance = null;
    }

    void Start()
    {
        scope.Listen("GameShutdown", delegate (object[] args) {
            Clear();
        });
    }

    /// <summary>
    /// Destroys the effect, then drops it from its type's set; returns false for an out-of-range
    /// type or an untracked effect.
    /// </summary>
    public bool RemoveFx(FxBase fx)
    {
        fx.Destroy();
        int index = (int)fx.Type;
        if (index >= fxSets.Length)
        {
            return false;
        }
        return fxSets[index].Remove(fx);
    }

    /// <summary>
    /// Clones are parented under this manager's object, reset to its local origin and scaled
    /// uniformly; returns null when the resource fails to load.
    /// </summary>
    protected GameObject createFxObj(GameObject parent, string resource, float scale)
    {
        if (parent == null)
        {
            parent = gameObject;
        }
        GameObject template = null;
        if (!fxTemplate.TryGetValue(resource, out template))
        {
            GameObject prefab = ResourceMgr.Load<GameObject>(resource);
            if (prefab == null)
            {
                return null;
            }
            // Deactivated so the template never renders and only serves as a clone source.
            template = GameObject.Instantiate(prefab, templatePosition, Quaternion.identity, gameObject.transform);
            template.transform.SetParent(gameObject.transform);
            template.SetActive(false);
            fxTemplate.Add(resource, template);
        }
        GameObject clone = GameObject.Instantiate(template, Vector3.zero, Quaternion.identity, gameObject.transform);
        if (MonoBehaviourSingleton<FxManager>.instance == null)
        {
            return null;
        }
        clone.SetActive(true);
        clone.transform.SetParent(gameObject.transform);
        clone.transform.localPosition = new Vector3(0f, 0f, 0f);
        clone.transform.localScale = new Vector3(scale, scale, scale);
        return clone;
    }

    /// <summary>
    /// Takes the counter by ref so the caller's fxOrder slot advances, and an object without a
    /// Canvas uses no value. Example: a counter at 25000 sets sortingOrder 25000 and leaves 25001
    /// for the next effect.
    /// </summary>
    protected void setGameObjectCanvasLayer(GameObject obj, ref int layer)
    {
        Canvas canvas = obj.GetComponent<Canvas>();
        if(canvas == null)
        {
            return;
        }
        canvas.sortingOrder = layer;
        layer++;
        needResetFlag = true;
    }

    /// <summary>
    /// Admits a request while the type is under its limit; at the limit it evicts the first sorted
    /// effect if its Priority is no higher. Example: limit 10, 10 active, first Priority 3:
    /// priority 5 evicts it and passes, priority 2 is refused.
    /// </summary>
    protected bool checkFxTypeValid(FxType type, int priority)
    {
        int index = (int)type;
        if (index >= fxSets.Length)
        {
            return false;
        }
        int limitCount = FxLimitCount[index];
        int count = fxSets[index].Count;
        if (count < limitCount)
        {
            return true;
        }
        var it = fxSets[index].GetEnumerator();
        if (!it.MoveNext())
        {
            return false;
        }
        var minfx = it.Current.Key;
        if (minfx.Priority <= priority)
        {
            RemoveFx(minfx);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns null when capacity refuses the request or the resource cannot be instantiated.
    /// </summary>
    public FxBase PlayTimeFx(GameObject parent, string resource, float timeLen, float scale, int priority)
    {
        if (!checkFxTypeValid(FxType.TimeFx, priority))
        {
            return null;
        }
        GameObject fxObj = createFxObj(parent, resource, scale);
        if (fxObj == null)
        {
            return null;
        }
        int index = (int)FxType.TimeFx;
        setGameObjectCanvasLayer(fxObj, ref fxOrder[index]);
        TimeFx timeFx = new TimeFx();
        timeFx.Init(priority, fxObj, timeLen);
        fxSets[index].Add(timeFx, false);
        return timeFx;
    }

    /// <summary>
    /// The tag names are resolved later by SlotGiftFx.Init through FindInUIRoot.
    /// </summary>
    public FxBase PlaySlotGiftFx(string resource, string sourceTagName, string targetTagName, float timeLen, float scale, int priority)
    {
        if (!checkFxTypeValid(FxType.SlotGiftFx, priority))
        {
            return null;
        }
        GameObject fxObj = createFxObj(null, resource, scale);
        if (fxObj == null)
        {
            return null;
        }
        int index = (int)FxType.SlotGiftFx;
        setGameObjectCanvasLayer(fxObj, ref fxOrder[index]);
        SlotGiftFx slotGiftFx = new SlotGiftFx();
        slotGiftFx.Init(priority, fxObj, sourceTagName, targetTagName, timeLen);
        fxSets[index].Add(slotGiftFx, false);
        return slotGiftFx;
    }

    /// <summary>
    /// Only the constructor and Clear call this, so the counters keep climbing between clears.
    /// </summary>
    protected void resetFlags()
    {
        needResetFlag = false;
        for (int i = 0; i < fxOrder.Length; i++)
        {
            fxOrder[i] = FxBaseLine[i];
        }
    }

    public void Clear()
    {
        resetFlags();
        for (int i = 0; i < fxSets.Length; i++)
        {
            foreach (var pair in fxSets[i])
            {
                pair.Key.Destroy();
            }
            fxSets[i].Clear();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Finished effects are collected, then removed after the foreach, because removing from a
        // SortedDictionary during enumeration throws; the list is created only when something
        // finishes.
        for(int i = 0; i < fxSets.Length; i++)
        {
            if(fxSets[i].Count > 0)
            {
                List<FxBase> allfinished = null;
                foreach(var pair in fxSets[i])
                {
                    FxBase fx = pair.Key;
                    if (fx.Update())
                    {
                        continue;
                    }
                    if (allfinished == null)
                    {
                        allfinished = new List<FxBase>(10);
                    }
                    allfinished.Add(fx);
                }
                if (allfinished == null)
                {
                    continue;
                }
                for (int k = 0; k < allfinished.Count; k++)
                {
                    FxBase fx = allfinished[k];
                    fx.Destroy();
                    fxSets[i].Remove(fx);
                }
            }

        }
    }
}
