// Stand-in support (UnityEngine): puts the GUI, Screen and QualitySettings state of the stand-in back to its start
// (EngineLoop.Reset calls MiscState.ResetAll()).
namespace UnityEngine
{
    internal static class MiscState
    {
        internal static void ResetAll()
        {
            GUI.ResetState();
            Screen.ResetState();
            QualitySettings.ResetState();
        }
    }
}
