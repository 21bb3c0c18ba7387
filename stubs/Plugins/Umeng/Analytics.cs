// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): no reporting service; each call
// is logged with its values.
using UnityEngine;

namespace Umeng
{
    /// <summary>
    /// Each call hands its name and arguments to Report, which writes one debug line instead of
    /// sending anything; for example, GA.Buy("gem", 2, 3) logs "[Umeng] Buy(gem, 2, 3)".
    /// </summary>
    public class Analytics
    {
        protected static void Report(string call, params object[] values)
        {
            Debug.Log("[Umeng] " + call + "(" + string.Join(", ", values) + ")");
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Report("StartWithAppKeyAndChannelId", appKey, channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Report("SetLogEnabled", value);
        }

        public static void SetLogEncryptEnabled(bool value)
        {
            Report("SetLogEncryptEnabled", value);
        }

        public static void onPause()
        {
            Report("onPause");
        }

        public static void onResume()
        {
            Report("onResume");
        }

        public static void onKillProcess()
        {
            Report("onKillProcess");
        }
    }

    public class GA : Analytics
    {
        // The project casts channel numbers it gets from Lua; the names are not used.
        public enum PaySource
        {
        }

        public enum BonusSource
        {
        }

        public static void SetUserLevel(int level)
        {
            Report("SetUserLevel", level);
        }

        public static void ProfileSignIn(string userId, string provider)
        {
            Report("ProfileSignIn", userId, provider);
        }

        public static void ProfileSignOff()
        {
            Report("ProfileSignOff");
        }

        /// <summary>
        /// PaySource has no named values, so the source logs as its plain number.
        /// </summary>
        public static void Pay(double cash, PaySource source, double coin)
        {
            Report("Pay", cash, source, coin);
        }

        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            Report("Pay", cash, source, item, amount, price);
        }

        public static void Buy(string item, int amount, double price)
        {
            Report("Buy", item, amount, price);
        }

        public static void Bonus(double coin, BonusSource source)
        {
            Report("Bonus", coin, source);
        }

        public static void Bonus(string item, int amount, double price, BonusSource source)
        {
            Report("Bonus", item, amount, price, source);
        }

        public static void StartLevel(string level)
        {
            Report("StartLevel", level);
        }

        public static void FinishLevel(string level)
        {
            Report("FinishLevel", level);
        }
    }
}
