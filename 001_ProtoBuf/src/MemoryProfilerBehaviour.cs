using UnityEngine;
using LuaInterface;

public class MemoryProfilerBehaviour : MonoBehaviourEx
{
    public bool LogLuaMemory = true;
    public bool LogDotNetObjectHoldByLua = true;
    public bool LogGameObjectsHoldByLua = false;//maybe crash

    public bool LogRegistryObjects = false;

    float lastPrintTick = 0;

	// Update is called once per frame
	void Update ()
    {
        // Fires at most once every 2 s of unscaled time, so timeScale and pause do not change the
        // interval.
        if (Time.unscaledTime - lastPrintTick > 2.0f)
        {
            if (LogLuaMemory)
            {
            }

            if (LogDotNetObjectHoldByLua || LogGameObjectsHoldByLua || LogRegistryObjects)
            {
                ObjectTranslator ot = ObjectTranslator.FromState(System.IntPtr.Zero);

                if (LogDotNetObjectHoldByLua)
                {
                }

                if (LogGameObjectsHoldByLua)
                {
                }

                if (LogRegistryObjects)
                {
                }
            }
            // The timer is reset after the logging block, so a slow block does not cause
            // back-to-back prints.
            lastPrintTick = Time.unscaledTime;
        }
	}

    protected override void OnDestroyEx()
    {
        
    }
}
