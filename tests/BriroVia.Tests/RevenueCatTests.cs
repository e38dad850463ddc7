using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Claunia.PropertyList;
using Com.Revenuecat.Purchases;
using Com.Revenuecat.Purchases.Interfaces;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The RevenueCat SDK as the game reaches it through the RevenueCat binding (AndroidActivity.InitLibs, DHHouse,
	// StorePage, UIController): configured, it lists the store's products and answers an unpaid customer.
	public class RevenueCatTests
	{
		readonly Android.App.Activity activity;
		readonly CustomerInfoListener updates = new CustomerInfoListener();
		readonly LogRecorder log = new LogRecorder();

		public RevenueCatTests()
		{
			Sandbox.AppFolder = Device.AppFolder;
			Sandbox.DataFolder = Path.Combine(Path.GetTempPath(), "brirovia-tests-" + Environment.ProcessId);
			activity = new Android.App.Activity();
			Configure();
		}

		void Configure()
		{
#pragma warning disable CS0618
			var config = new PurchasesConfiguration.Builder(activity, "YOUR_REVENUECAT_API_KEY")
				.ObserverMode(true)
				.Store(Store.PlayStore)
				.Build();
#pragma warning restore CS0618
			Purchases.Configure(config);
			Purchases.SharedInstance.UpdatedCustomerInfoListener = updates;
			Purchases.LogHandler = log;
		}

		[Fact]
		public void OfferingsListTheCatalogsProducts()
		{
			var callback = new OfferingsCallback();
			Purchases.SharedInstance.GetOfferings(callback);
			Assert.Null(callback.Offerings);	// delivered on the main thread, after the call
			MainThread.RunPending();

			var catalog = (NSDictionary)PropertyListParser.Parse(Path.Combine(Sandbox.AssetsFolder, "Content", "Store", "catalog.plist"));
			var names = ((NSArray)catalog["iaps"]).Cast<NSDictionary>().Select(e => e["name"].ToString()).OrderBy(n => n);
			var packages = callback.Offerings.All["PaidAreas"].AvailablePackages;
			Assert.Equal(names, packages.Select(p => p.Product.Sku).OrderBy(s => s));
			Assert.All(packages, p => Assert.StartsWith("$", p.Product.Price.Formatted));
			Assert.All(packages, p => Assert.True(p.Product.Price.AmountMicros > 0 && p.Product.Title != null));
		}

		[Fact]
		public void CustomerIsUnpaidWithAnAnonymousIdKeptInThePreferences()
		{
			MainThread.RunPending();
			Assert.NotNull(updates.Received);	// the listener hears of the customer after configure

			var callback = new CustomerInfoCallback();
			Purchases.SharedInstance.GetCustomerInfo(callback);
			MainThread.RunPending();
			Assert.Empty(callback.Received.AllPurchasedSkus);
			Assert.Empty(callback.Received.Entitlements.Active);
			Assert.Matches("^\\$RCAnonymousID:[0-9a-f]{32}$", callback.Received.OriginalAppUserId);

			Configure();	// as on the next start of the app
			var restored = new CustomerInfoCallback();
			Purchases.SharedInstance.RestorePurchases(restored);
			MainThread.RunPending();
			Assert.Equal(callback.Received.OriginalAppUserId, restored.Received.OriginalAppUserId);
			Assert.Empty(restored.Received.AllPurchasedSkus);
		}

		[Fact]
		public void PurchaseIsRefusedBecauseBillingIsNotAvailable()
		{
			var offerings = new OfferingsCallback();
			Purchases.SharedInstance.GetOfferings(offerings);
			MainThread.RunPending();
			var package = offerings.Offerings.All["PaidAreas"].AvailablePackages[0];

			var purchase = new PurchaseCallback();
#pragma warning disable CS0618
			Purchases.SharedInstance.PurchasePackage(activity, package, purchase);
#pragma warning restore CS0618
			Assert.Null(purchase.Error);
			MainThread.RunPending();
			Assert.Same(PurchasesErrorCode.PurchaseNotAllowedError, purchase.Error.Code);
			Assert.Contains("not available on this device", purchase.Error.Message);
			Assert.Contains("BILLING_UNAVAILABLE", purchase.Error.UnderlyingErrorMessage);
			Assert.False(purchase.UserCancelled);
			Assert.False(purchase.Completed);
			Assert.Contains(log.Lines, l => l.StartsWith("e ") && l.Contains(package.Product.Sku));
		}

		class OfferingsCallback : Java.Lang.Object, IReceiveOfferingsCallback
		{
			public Offerings Offerings;
			public void OnReceived(Offerings offerings) => Offerings = offerings;
			public void OnError(PurchasesError error) => throw new InvalidOperationException(error.Message);
		}

		class CustomerInfoCallback : Java.Lang.Object, IReceiveCustomerInfoCallback
		{
			public CustomerInfo Received;
			public void OnReceived(CustomerInfo customerInfo) => Received = customerInfo;
			public void OnError(PurchasesError error) => throw new InvalidOperationException(error.Message);
		}

		class CustomerInfoListener : Java.Lang.Object, IUpdatedCustomerInfoListener
		{
			public CustomerInfo Received;
			public void OnReceived(CustomerInfo customerInfo) => Received = customerInfo;
		}

		class PurchaseCallback : Java.Lang.Object, IPurchaseCallback, IPurchaseErrorCallback
		{
			public PurchasesError Error;
			public bool UserCancelled;
			public bool Completed;
			public void OnCompleted(Com.Revenuecat.Purchases.Models.StoreTransaction storeTransaction, CustomerInfo customerInfo) => Completed = true;
			public void OnError(PurchasesError error, bool userCancelled)
			{
				Error = error;
				UserCancelled = userCancelled;
			}
		}

		class LogRecorder : Java.Lang.Object, ILogHandler
		{
			public readonly List<string> Lines = new List<string>();
			public void D(string tag, string msg) => Lines.Add("d " + msg);
			public void I(string tag, string msg) => Lines.Add("i " + msg);
			public void V(string tag, string msg) => Lines.Add("v " + msg);
			public void W(string tag, string msg) => Lines.Add("w " + msg);
			public void E(string tag, string msg, Java.Lang.Throwable throwable) => Lines.Add("e " + msg);
		}
	}
}
