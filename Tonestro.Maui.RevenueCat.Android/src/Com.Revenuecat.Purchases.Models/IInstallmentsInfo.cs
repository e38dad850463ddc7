/*
 * Exposes two integer counts of an installment plan, read from a Java InstallmentsInfo object.
 * Each property getter is bound to a Java getter method through its Register attribute, with a
 * handler on the invoker class for Java-side implementations.
 */
using Android.Runtime;
using Com.Revenuecat.Purchases;
using Java.Interop;
using System;

namespace Com.Revenuecat.Purchases.Models {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='InstallmentsInfo']"
	[Register ("com/revenuecat/purchases/models/InstallmentsInfo", "", "Com.Revenuecat.Purchases.Models.IInstallmentsInfoInvoker")]
	public interface IInstallmentsInfo : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='InstallmentsInfo']/method[@name='getCommitmentPaymentsCount' and count(parameter)=0]"
		int CommitmentPaymentsCount {
			// The "()I" signature means no arguments and a Java int, which maps directly onto the
			// C# int.
			[Register ("getCommitmentPaymentsCount", "()I", "GetGetCommitmentPaymentsCountHandler:Com.Revenuecat.Purchases.Models.IInstallmentsInfoInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='InstallmentsInfo']/method[@name='getRenewalCommitmentPaymentsCount' and count(parameter)=0]"
		int RenewalCommitmentPaymentsCount {
			// This getter is bound like CommitmentPaymentsCount. The Java method name must stay
			// getRenewalCommitmentPaymentsCount for the lookup to resolve.
			[Register ("getRenewalCommitmentPaymentsCount", "()I", "GetGetRenewalCommitmentPaymentsCountHandler:Com.Revenuecat.Purchases.Models.IInstallmentsInfoInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

	}
}
