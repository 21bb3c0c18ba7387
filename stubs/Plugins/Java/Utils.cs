// Stand-in for the game's Java helper class com.obvivo.android.Utils: the clipboard, kept in memory.
namespace com.obvivo.android
{
    public class Utils
    {
        private static string clipboard = string.Empty;

        public static string getClipboardString()
        {
            return clipboard;
        }

        public static void setClipboardString(string content)
        {
            clipboard = content ?? string.Empty;
        }
    }
}
