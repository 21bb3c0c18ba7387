// Stand-in for Unity's uGUI Text (UnityEngine.UI): prints its text to the console when it changes, so a run shows
// the screen.
using System;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : UIBehaviour
    {
        string shownText = "";

        protected Text()
        {
        }

        // A changed text is written to the console as "[Text <object path>] <text>".
        public virtual string text
        {
            get { return shownText; }
            set
            {
                string v = value ?? "";
                if (v == shownText)
                {
                    return;
                }
                shownText = v;
                Console.WriteLine("[Text " + PathOf(gameObject) + "] " + v);
            }
        }

        // "Root/Child/Leaf": the object's place in the hierarchy, used in console lines.
        internal static string PathOf(GameObject go)
        {
            if (go == null)
            {
                return "";
            }
            var sb = new StringBuilder(go.name);
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                sb.Insert(0, t.gameObject.name + "/");
            }
            return sb.ToString();
        }
    }
}
