// Stand-in for Google Play Billing (Xamarin.Android.Google.BillingClient, Android.BillingClient.Api): the client
// the game's PurchaseAcknowledger connects to acknowledge its purchases, and ProductDetails, the peer type the
// RevenueCat binding names. This device has no Google Play account: the connection succeeds and the
// purchase history is empty. Results arrive on the app's main thread after the call has returned.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;

namespace Android.BillingClient.Api
{
	public sealed class BillingClient
	{
		bool _connected;

		BillingClient() { }

		public static Builder NewBuilder(Context context) =>
			context == null ? throw new ArgumentNullException(nameof(context)) : new Builder();

		public sealed class Builder
		{
			IPurchasesUpdatedListener _listener;
			bool _pendingPurchases;

			internal Builder() { }

			public Builder EnablePendingPurchases()
			{
				_pendingPurchases = true;
				return this;
			}

			public Builder SetListener(IPurchasesUpdatedListener listener)
			{
				_listener = listener;
				return this;
			}

			public BillingClient Build()
			{
				if (_listener == null)
					throw new ArgumentException("Please provide a valid listener for purchases updates.");
				if (!_pendingPurchases)
					throw new ArgumentException("Support for pending purchases must be enabled. Enable this by calling 'enablePendingPurchases()' on BillingClientBuilder.");
				return new BillingClient();
			}
		}

		public Task<BillingResult> StartConnectionAsync() => Answer(() =>
		{
			_connected = true;
			return new BillingResult(BillingResponseCode.Ok, "");
		});

		// The account's purchase history: empty, as no purchase was ever made on this device's store account.
		public Task<QueryPurchaseHistoryResult> QueryPurchaseHistoryAsync(string skuType) => Answer(() =>
			new QueryPurchaseHistoryResult(new List<PurchaseHistoryRecord>()));

		public Task<BillingResult> AcknowledgePurchaseAsync(AcknowledgePurchaseParams acknowledgePurchaseParams) => Answer(() =>
			new BillingResult(_connected ? BillingResponseCode.Ok : BillingResponseCode.ServiceDisconnected, ""));

		static Task<T> Answer<T>(Func<T> result)
		{
			TaskCompletionSource<T> completion = new TaskCompletionSource<T>();
			Stubs.MainThread.Post(() => completion.SetResult(result()));
			return completion.Task;
		}
	}

	public enum BillingResponseCode
	{
		ServiceDisconnected = -1,
		Ok = 0,
	}

	public sealed class BillingResult
	{
		internal BillingResult(BillingResponseCode responseCode, string debugMessage)
		{
			ResponseCode = responseCode;
			DebugMessage = debugMessage;
		}

		public BillingResponseCode ResponseCode { get; }
		public string DebugMessage { get; }
	}

	public sealed class QueryPurchaseHistoryResult
	{
		internal QueryPurchaseHistoryResult(IList<PurchaseHistoryRecord> records) { PurchaseHistoryRecords = records; }

		public IList<PurchaseHistoryRecord> PurchaseHistoryRecords { get; }
	}

	public sealed class PurchaseHistoryRecord
	{
		public string PurchaseToken { get; }
	}

	public enum PurchaseState
	{
		Purchased = 1,
	}

	public sealed class Purchase
	{
		public string PurchaseToken { get; }
		public PurchaseState PurchaseState { get; }
		public bool IsAcknowledged { get; }
	}

	public sealed class AcknowledgePurchaseParams
	{
		AcknowledgePurchaseParams(string purchaseToken) { PurchaseToken = purchaseToken; }

		public string PurchaseToken { get; }

		public static Builder NewBuilder() => new Builder();

		public sealed class Builder
		{
			string _purchaseToken;

			public Builder SetPurchaseToken(string purchaseToken)
			{
				_purchaseToken = purchaseToken;
				return this;
			}

			public AcknowledgePurchaseParams Build() =>
				new AcknowledgePurchaseParams(_purchaseToken ?? throw new ArgumentException("Purchase token must be set"));
		}
	}

	public interface IPurchasesUpdatedListener
	{
		void OnPurchasesUpdated(BillingResult p0, IList<Purchase> p1);
	}

	public interface IBillingClientStateListener
	{
		void OnBillingServiceDisconnected();
		void OnBillingSetupFinished(BillingResult p0);
	}

	public interface IPurchaseHistoryResponseListener
	{
		void OnPurchaseHistoryResponse(BillingResult result, IList<PurchaseHistoryRecord> history);
	}

	[Register("com/android/billingclient/api/ProductDetails", DoNotGenerateAcw = true)]
	public sealed class ProductDetails : Java.Lang.Object
	{
		internal ProductDetails(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
