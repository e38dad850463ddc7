/*
 * Receives RevenueCat customer-info updates, logs each one and passes it to
 * DHHouse.PurchaserInfoRecieved, inheriting a cancellable Task from DelegatingListenerBase.
 */
using Android;
using Com.Revenuecat.Purchases;
using Xamarin.Essentials;
using Com.Revenuecat.Purchases.Interfaces;

namespace BriroVia
{
	#pragma warning disable 618
	public class DelegatingReceivePurchaserInfoListener : DelegatingListenerBase<CustomerInfo>, IUpdatedCustomerInfoListener
	#pragma warning restore 618
	{
		public DelegatingReceivePurchaserInfoListener(System.Threading.CancellationToken cancellationToken) : base(cancellationToken)
		{
		}

		#pragma warning disable 618
		/// <summary>
		/// Called through IUpdatedCustomerInfoListener for each update; the info goes to DHHouse
		/// rather than to the inherited Task.
		/// </summary>
		public void OnReceived(CustomerInfo purchaserInfo)
		#pragma warning restore 618
		{
			Utils.Log("Updated Purchase Info received");
			DHHouse.PurchaserInfoRecieved(purchaserInfo);
		}
	}
}
