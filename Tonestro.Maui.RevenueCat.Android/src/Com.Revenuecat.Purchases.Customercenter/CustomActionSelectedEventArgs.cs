/*
 * Event argument types for the customer-center listener, one for each callback that has
 * parameters, and each constructor only stores its arguments in private fields. The listener
 * implementor builds one of these from the values Java passes whenever a callback fires, then
 * hands it to the matching handler.
 */
using System;
using Android.Runtime;

namespace Com.Revenuecat.Purchases.Customercenter {
	// Metadata.xml XPath class reference: /api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']/method[@name='onCustomActionSelected' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]
	public class CustomActionSelectedEventArgs : global::System.EventArgs {

		/// <summary>
		/// purchaseIdentifier may be null, while actionIdentifier is declared non-nullable.
		/// </summary>
		public CustomActionSelectedEventArgs (string actionIdentifier, string? purchaseIdentifier)
		{
			this.actionIdentifier = actionIdentifier;
			this.purchaseIdentifier = purchaseIdentifier;
		}

		
		string actionIdentifier;

		string? purchaseIdentifier;
	}
	public class FeedbackSurveyCompletedEventArgs : global::System.EventArgs {

		/// <summary>
		/// The survey option ID may be null and is stored as given.
		/// </summary>
		public FeedbackSurveyCompletedEventArgs (string? feedbackSurveyOptionId)
		{
			this.feedbackSurveyOptionId = feedbackSurveyOptionId;
		}

		
		string? feedbackSurveyOptionId;
	}
	public class ManagementOptionSelectedEventArgs : global::System.EventArgs {

		/// <summary>
		/// The listener forwards the Java value with !, so a null from Java reaches this
		/// constructor unchanged.
		/// </summary>
		public ManagementOptionSelectedEventArgs (ICustomerCenterManagementOption action)
		{
			this.action = action;
		}

		
		ICustomerCenterManagementOption action;
	}
	public class RestoreCompletedEventArgs : global::System.EventArgs {

		/// <summary>
		/// As with the other arguments, customerInfo arrives through the listener's ! and may be
		/// null at run time.
		/// </summary>
		public RestoreCompletedEventArgs (global::Com.Revenuecat.Purchases.CustomerInfo customerInfo)
		{
			this.customerInfo = customerInfo;
		}

		
		global::Com.Revenuecat.Purchases.CustomerInfo customerInfo;
	}
	public class RestoreFailedEventArgs : global::System.EventArgs {

		public RestoreFailedEventArgs (global::Com.Revenuecat.Purchases.PurchasesError error)
		{
			this.error = error;
		}

		
		global::Com.Revenuecat.Purchases.PurchasesError error;
	}
}
