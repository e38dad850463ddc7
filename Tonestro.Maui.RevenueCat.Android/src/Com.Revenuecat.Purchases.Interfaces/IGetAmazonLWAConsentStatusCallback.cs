/*
 * Receives the outcome of a Java call that reports an Amazon consent status. A managed
 * implementation is handed to Java, which calls onSuccess with the status or onError with a
 * PurchasesError. Both calls reach this interface through the invoker class named in the type's
 * Register.
 */
using Android.Runtime;
using Com.Revenuecat.Purchases;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;
using Com.Revenuecat.Purchases.Models;

namespace Com.Revenuecat.Purchases.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='GetAmazonLWAConsentStatusCallback']"
	[Register ("com/revenuecat/purchases/interfaces/GetAmazonLWAConsentStatusCallback", "", "Com.Revenuecat.Purchases.Interfaces.IGetAmazonLWAConsentStatusCallbackInvoker")]
	public interface IGetAmazonLWAConsentStatusCallback : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The Java name, the JNI signature (one object argument, void return) and the handler must
		/// all match the Java interface, or the callback cannot be bound.
		/// </summary>
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler:Com.Revenuecat.Purchases.Interfaces.IGetAmazonLWAConsentStatusCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnError (PurchasesError p0);

		[Register ("onSuccess", "(Lcom/revenuecat/purchases/AmazonLWAConsentStatus;)V", "GetOnSuccess_Lcom_revenuecat_purchases_AmazonLWAConsentStatus_Handler:Com.Revenuecat.Purchases.Interfaces.IGetAmazonLWAConsentStatusCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnSuccess (AmazonLWAConsentStatus p0);

	}
}
