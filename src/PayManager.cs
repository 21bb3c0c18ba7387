/*
 * Starts in-app payments by three routes: the iOS StoreKit wrapper for Apple purchases, and calls
 * on the Android activity for WeChat Pay and Alipay. Start fetches the activity and subscribes to
 * two StoreKit events, and OnDestroyEx removes those subscriptions again. Results reach Lua as
 * events: AppPayReturn for StoreKit transactions, and PayResult when PayReturn receives the native
 * status string.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;

public class PayManager : MonoBehaviourSingleton<PayManager>
{	
    /// <summary>
    /// Null until Start runs, so WXPay or AliPay called earlier throws a NullReferenceException.
    /// </summary>
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

	private string productId;

    protected override void OnDestroyEx()
	{
		// The handlers sit on static events of the payment type, so they must be removed here;
		// otherwise those events keep referring to this destroyed component.
		SA.IOSNative.StoreKit.PaymentManager.OnStoreKitInitComplete -= OnStoreKitInitComplete;
		SA.IOSNative.StoreKit.PaymentManager.OnTransactionComplete -= OnTransactionComplete;
	}

    // Use this for initialization
    void Start () {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        SA.IOSNative.StoreKit.PaymentManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
        SA.IOSNative.StoreKit.PaymentManager.OnTransactionComplete += OnTransactionComplete;
	}
    private void OnStoreKitInitComplete (SA.Common.Models.Result result) {
        // Lua gets only a single bool saying whether the store connected.
        LuaFunSet.FireEvent("ApplePayServerCon", result.IsSucceeded);
	}
	void Update()
	{

	}
	/// <summary>
	/// apple内付
	/// </summary>
	public void AppPay(string IAPId)
	{
		// Returns at once; the outcome arrives later through OnTransactionComplete.
		AppPayDeal(IAPId);
	}
	private void AppPayDeal(string IAPId)
	{
		SA.IOSNative.StoreKit.PaymentManager.Instance.BuyProduct (IAPId);
	}

	public void OnTransactionComplete(SA.IOSNative.StoreKit.PurchaseResult result)
	{
		switch (result.State)
		{
		case  SA.IOSNative.StoreKit.PurchaseState.Purchased:
        case  SA.IOSNative.StoreKit.PurchaseState.Restored:
            // Restored purchases take the same path as new ones. The event fires only when
            // receipt, product id and transaction id are all present, but the transaction is
            // finished either way.
            string receipt = result.Receipt;
            string purProductId = result.ProductIdentifier;
            string transactionIdentifier = result.TransactionIdentifier;
            if (receipt != null && purProductId != null && transactionIdentifier != null)
            {
                LuaFunSet.FireEvent("AppPayReturn", true, receipt, purProductId, transactionIdentifier);
            }
            SA.IOSNative.StoreKit.PaymentManager.Instance.FinishTransaction(result.ProductIdentifier);
			break;

		// Failed and Deferred states end without any Lua event.
		case  SA.IOSNative.StoreKit.PurchaseState.Failed:
			break;

		case  SA.IOSNative.StoreKit.PurchaseState.Deferred:
			break;

		}
	}

    /// <summary>
    /// 发起微信支付
    /// </summary>
    /// <param name="appID">应用ID</param>
    /// <param name="partnerid">商户号</param>
    /// <param name="prepayid">预支付交易会话ID</param>
    /// <param name="package">扩展字段</param>
    /// <param name="noncestr">随机字符串</param>
    /// <param name="timestamp">时间戳</param>
    /// <param name="sign">签名</param>
    public void WXPay(string appID,string partnerid ,string prepayid, string package, string noncestr,string timestamp,string sign)
    {
        jo.Call("WXPay", appID, partnerid, prepayid, package, noncestr, timestamp,sign);
    }

    /// <summary>
    /// 发起支付宝支付
    /// </summary>
    /// <param name="orderInfo">支付宝支付订单信息</param>
    public void AliPay(string orderInfo)
    {
        jo.Call("StartAliPayView", orderInfo);
    }
    /// <summary>
    /// 支付返回
    /// </summary>
    /// <param name="value">1是成功0是失败</param>
    public void PayReturn(string value)
    {
        // Only the exact string "1" counts as success; "0" or any other text reports failure, and
        // a null value throws before any event fires.
        if (value.Equals("1"))
        {
            LuaFunSet.FireEvent("PayResult", true);
        }
        else
        {
            LuaFunSet.FireEvent("PayResult", false);
        }
    }
}
