/*
 * Describes what is being purchased as seen from Java: a product identifier string and a
 * ProductType. Each is read through a getter whose Register attribute names the Java method, its
 * JNI signature and the handler on the invoker class that serves Java-side implementations.
 */
using Android.Runtime;
using Com.Revenuecat.Purchases;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Revenuecat.Purchases.Models {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='PurchasingData']"
	[Register ("com/revenuecat/purchases/models/PurchasingData", "", "Com.Revenuecat.Purchases.Models.IPurchasingDataInvoker")]
	public interface IPurchasingData : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='PurchasingData']/method[@name='getProductId' and count(parameter)=0]"
		string ProductId {
			// Returns a java.lang.String marshalled to a .NET string.
			[Register ("getProductId", "()Ljava/lang/String;", "GetGetProductIdHandler:Com.Revenuecat.Purchases.Models.IPurchasingDataInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='PurchasingData']/method[@name='getProductType' and count(parameter)=0]"
		ProductType ProductType {
			// The JNI return type is the Java ProductType class, exposed here as the bound
			// ProductType type.
			[Register ("getProductType", "()Lcom/revenuecat/purchases/ProductType;", "GetGetProductTypeHandler:Com.Revenuecat.Purchases.Models.IPurchasingDataInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

	}
}
