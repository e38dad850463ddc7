/*
 * Exposes the raw data object held by a Java RawDataContainer, whose Java type parameter DataType
 * is erased on the managed side.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Revenuecat.Purchases.Models {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='RawDataContainer']"
	[Register ("com/revenuecat/purchases/models/RawDataContainer", "", "Com.Revenuecat.Purchases.Models.IRawDataContainerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"DataType"})]
	public interface IRawDataContainer : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='RawDataContainer']/method[@name='getRawData' and count(parameter)=0]"
		Java.Lang.Object RawData {
			// Because of that erasure, the signature returns java.lang.Object, so callers must
			// cast RawData to the expected Java type themselves.
			[Register ("getRawData", "()Ljava/lang/Object;", "GetGetRawDataHandler:Com.Revenuecat.Purchases.Models.IRawDataContainerInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

	}
}
