using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Customercenter {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterManagementOption']"
	[Register ("com/revenuecat/purchases/customercenter/CustomerCenterManagementOption", "", "Com.Revenuecat.Purchases.Customercenter.ICustomerCenterManagementOptionInvoker")]
	public partial interface ICustomerCenterManagementOption : IJavaObject, IDisposable, IJavaPeerable {
	}
}
