/*
 * Hands a VirtualCurrencies object from Java to a managed implementation through onReceived, or a
 * PurchasesError through onError. Each method's Register pairs the Java name and JNI signature
 * with a handler on the invoker class, and that handler is how Java calls reach this interface.
 */
using Android.Runtime;
using Com.Revenuecat.Purchases;
using Com.Revenuecat.Purchases.Virtualcurrencies;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;

namespace Com.Revenuecat.Purchases.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='GetVirtualCurrenciesCallback']"
	[Register ("com/revenuecat/purchases/interfaces/GetVirtualCurrenciesCallback", "", "Com.Revenuecat.Purchases.Interfaces.IGetVirtualCurrenciesCallbackInvoker")]
	public interface IGetVirtualCurrenciesCallback : IJavaObject, IDisposable, IJavaPeerable {

		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler:Com.Revenuecat.Purchases.Interfaces.IGetVirtualCurrenciesCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnError (PurchasesError p0);

		/// <summary>
		/// Per the JNI signature, VirtualCurrencies arrives as a managed wrapper around the Java
		/// object of the same class.
		/// </summary>
		[Register ("onReceived", "(Lcom/revenuecat/purchases/virtualcurrencies/VirtualCurrencies;)V", "GetOnReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_Handler:Com.Revenuecat.Purchases.Interfaces.IGetVirtualCurrenciesCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnReceived (VirtualCurrencies p0);

	}
}
