// Stand-in for iOS Native's StoreKit payments (SA.IOSNative.StoreKit): there is no store behind it,
// so loading the store fails and every purchase answers unpaid, a frame later, with a Failed result.
using System;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

namespace SA.IOSNative.StoreKit
{
    public enum PurchaseState
    {
        Purchased,
        Failed,
        Restored,
        Deferred
    }

    public class PurchaseResult : Result
    {
        public PurchaseResult(string productIdentifier, PurchaseState state, Error error) : base(error)
        {
            ProductIdentifier = productIdentifier;
            State = state;
        }

        public PurchaseState State { get; private set; }
        public string ProductIdentifier { get; private set; }
        // Set only by a purchase that went through, which this store never makes.
        public string Receipt { get; private set; }
        public string TransactionIdentifier { get; private set; }
    }

    public class PaymentManager : NonMonoSingleton<PaymentManager>
    {
        public static event Action<PurchaseResult> OnTransactionComplete;
        public static event Action<Result> OnStoreKitInitComplete;

        /// <summary>
        /// There is no store to connect to: the init answers, a frame later, with a failed result.
        /// </summary>
        public void LoadStore()
        {
            EngineLoop.Post(() =>
            {
                Action<Result> handler = OnStoreKitInitComplete;
                if (handler != null)
                    handler(new Result(new Error()));
            });
        }

        public void BuyProduct(string productIdentifier)
        {
            Debug.Log("[StoreKit] BuyProduct(" + productIdentifier + ") answers unpaid");
            EngineLoop.Post(() =>
            {
                PurchaseResult result = new PurchaseResult(productIdentifier, PurchaseState.Failed,
                    new Error());
                Action<PurchaseResult> handler = OnTransactionComplete;
                if (handler != null)
                    handler(result);
            });
        }

        /// <summary>
        /// No transaction is ever left open here, so there is nothing to close; the call is logged.
        /// </summary>
        public void FinishTransaction(string productIdentifier)
        {
            Debug.Log("[StoreKit] FinishTransaction(" + productIdentifier + ")");
        }
    }
}
