/*
 * Wraps the analytics SDK in a single component: Start keys the session with the static app key
 * and channel, and the other methods forward player level, sign-in, and currency or item events to
 * the SDK.
 */
using UnityEngine;


public class UMengManager : MonoBehaviourSingleton<UMengManager>
{
	public UMengManager()
	{
		// A second instance only logs the error and then replaces the stored one.
		if (instance != null)
		{
			Log.Error("UMengManager Recreate！");
		}

		instance = this;
	}

	protected override void OnDestroyEx()
	{
		instance = null;
	}

	public static string UMengAppId = "YOUR_UMENG_APP_KEY";
	public static string UMengChannelId = "Android Standalone";
	public static string SourceChannelId = "HomeSite";

	public void Start()
	{
		Umeng.Analytics.StartWithAppKeyAndChannelId(UMengAppId, UMengChannelId);
		Umeng.Analytics.SetLogEnabled(true);	// use false to close debug log info
		Umeng.Analytics.SetLogEncryptEnabled(true); // print base64 encrypt log string		
	}

	public void SetUserLevel(int level)
	{
		Umeng.GA.SetUserLevel(level);
	}

	public void ProfileSignIn(string userId)
	{
		Umeng.GA.ProfileSignIn(userId, UMengManager.SourceChannelId);
	}

	public void ProfileSignOff()
	{
		Umeng.GA.ProfileSignOff();
	}


	public void PayCash(int channel, double cash, double coin)
	{
		// The channel is cast straight to the SDK's pay source enum, so callers must pass its
		// numeric values.
		Umeng.GA.Pay(cash, (Umeng.GA.PaySource)channel, coin);
	}

	public void PayItem(int channel, double cash, string item, int amount)
	{
		// The last argument is the unit price: cash 6.0 for amount 3 gives 2.0.
		Umeng.GA.Pay(cash, (Umeng.GA.PaySource)channel, item, amount, cash / amount);
	}

	public void BuyItem(double cash, string item, int amount)
	{
		Umeng.GA.Buy(item, amount, cash / amount);
	}

	public void BonusCash(int channel, double coin)
	{
		Umeng.GA.Bonus(coin, (Umeng.GA.BonusSource)channel);
	}

	public void BonusItem(int channel, string item, int amount)
	{
		// Bonus items are reported with a price of zero.
		Umeng.GA.Bonus(item, amount, 0, (Umeng.GA.BonusSource)channel);
	}
}
