using System;
using System.Threading;
using System.Threading.Tasks;
using Com.Revenuecat.Purchases;
using Com.Revenuecat.Purchases.Interfaces;

namespace Tonestro.Maui.RevenueCat.Android.Extensions {

	// Task-returning helpers over the RevenueCat callbacks, as the game's StorePage calls them.
	public static class PurchasesExtensions {

		public static Task<CustomerInfo> RestorePurchasesAsync (this Purchases purchases, CancellationToken cancellationToken = default)
		{
			var listener = new DelegatingReceiveCustomerInfoCallback (cancellationToken);
			purchases.RestorePurchases (listener);
			return listener.Task;
		}

		sealed class DelegatingReceiveCustomerInfoCallback : global::Java.Lang.Object, IReceiveCustomerInfoCallback {
			readonly TaskCompletionSource<CustomerInfo> completion = new TaskCompletionSource<CustomerInfo> ();

			public DelegatingReceiveCustomerInfoCallback (CancellationToken cancellationToken)
			{
				cancellationToken.Register (() => completion.TrySetCanceled ());
			}

			public Task<CustomerInfo> Task => completion.Task;

			public void OnError (PurchasesError error)
			{
				completion.TrySetException (new Exception (error?.Message));
			}

			public void OnReceived (CustomerInfo customerInfo)
			{
				completion.TrySetResult (customerInfo);
			}
		}
	}
}
