/*
 * Delivers a storefront value from Java to managed code as a plain string through onReceived, or a
 * PurchasesError through onError. Java reaches the managed implementation through the handlers on
 * the named invoker class.
 */
using Android.Runtime;
using Com.Revenuecat.Purchases;
using Com.Revenuecat.Purchases.Models;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;

namespace Com.Revenuecat.Purchases.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='GetStorefrontCallback']"
	[Register ("com/revenuecat/purchases/interfaces/GetStorefrontCallback", "", "Com.Revenuecat.Purchases.Interfaces.IGetStorefrontCallbackInvoker")]
	public interface IGetStorefrontCallback : IJavaObject, IDisposable, IJavaPeerable {

		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler:Com.Revenuecat.Purchases.Interfaces.IGetStorefrontCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnError (PurchasesError p0);

		/// <summary>
		/// The Java string argument is marshalled to a .NET string before OnReceived runs, so the
		/// parameter is a managed string rather than a Java.Lang.String.
		/// </summary>
		[Register ("onReceived", "(Ljava/lang/String;)V", "GetOnReceived_Ljava_lang_String_Handler:Com.Revenuecat.Purchases.Interfaces.IGetStorefrontCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnReceived (string p0);

	}
}
