// Stand-in for the Amazon Appstore IAP SDK's Java side (com.amazon.device.iap), for AmazonIapBinding. The internal
// model builders (ReceiptBuilder, UserDataBuilder and the builders of the four responses) keep what their set…
// calls store and return it from their get… calls; build() makes the model object (Receipt, UserData, …Response)
// holding a copy of those values, and the model's getters read them back. Enum constants (ProductType, each
// response's RequestStatus, LWAConsentStatus) are the interop stand-in's enum constants, read by name.
// The handlers are registered by a module initializer, so they are in place as soon as the Stubs assembly loads.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Stubs
{
	static class AmazonIapJavaSide
	{
		const string Model = "com/amazon/device/iap/model/";
		const string Builders = "com/amazon/device/iap/internal/model/";
		const string String = "Ljava/lang/String;";
		const string Date = "Ljava/util/Date;";
		const string Receipt = "L" + Model + "Receipt;";
		const string ProductType = Model + "ProductType";

		[ModuleInitializer]
		internal static void Register()
		{
			Builder("ReceiptBuilder", "Receipt");
			foreach (string name in new[] { "ReceiptId", "Sku", "DeferredSku", "TermSku" })
				Field("ReceiptBuilder", name, String);
			foreach (string name in new[] { "PurchaseDate", "CancelDate", "DeferredDate" })
				Field("ReceiptBuilder", name, Date);
			Field("ReceiptBuilder", "ProductType", "L" + ProductType + ";");
			Getter(Model + "Receipt", "Sku", String);

			Builder("UserDataBuilder", "UserData");
			Field("UserDataBuilder", "UserId", String);
			Field("UserDataBuilder", "Marketplace", String);
			// The consent status is set by its name and read back as the enum constant of that name.
			Setter("UserDataBuilder", "LWAConsentStatus", String);
			JavaSide.Register(Builders + "UserDataBuilder", "getLWAConsentStatus.()L" + Model + "LWAConsentStatus;", (self, args) =>
				Fields(self).GetValueOrDefault("LWAConsentStatus") is string status ? JavaSide.EnumConstant(Model + "LWAConsentStatus", status) : null);

			Response("PurchaseResponse", true);
			Field("PurchaseResponseBuilder", "Receipt", Receipt);
			Getter(Model + "PurchaseResponse", "RequestStatus", "L" + Model + "PurchaseResponse$RequestStatus;");
			Getter(Model + "PurchaseResponse", "Receipt", Receipt);

			Response("UserDataResponse", true);

			Response("PurchaseUpdatesResponse", true);
			Field("PurchaseUpdatesResponseBuilder", "Receipts", "Ljava/util/List;");
			Setter("PurchaseUpdatesResponseBuilder", "HasMore", "Z");
			JavaSide.Register(Builders + "PurchaseUpdatesResponseBuilder", "hasMore.()Z", (self, args) => Fields(self).GetValueOrDefault("HasMore"));

			Response("ProductDataResponse", false);
			Field("ProductDataResponseBuilder", "ProductData", "Ljava/util/Map;");
			Field("ProductDataResponseBuilder", "UnavailableSkus", "Ljava/util/Set;");

			// ProductType.valueOf(name) and values(): its constants, in the SDK's order.
			string[] productTypes = { "CONSUMABLE", "ENTITLED", "SUBSCRIPTION" };
			JavaSide.Register(ProductType, "valueOf.(Ljava/lang/String;)L" + ProductType + ";", (self, args) =>
				System.Array.IndexOf(productTypes, args[0]) >= 0 ? JavaSide.EnumConstant(ProductType, (string)args[0])
					: throw new Java.Lang.Exception("No enum constant " + ProductType.Replace('/', '.') + "." + args[0]));
			JavaSide.Register(ProductType, "values.()[L" + ProductType + ";", (self, args) =>
				System.Array.ConvertAll(productTypes, name => JavaSide.EnumConstant(ProductType, name)));
		}

		// The builder of a response: its request id and status, and the user data where it has one.
		static void Response(string response, bool userData)
		{
			Builder(response + "Builder", response);
			Field(response + "Builder", "RequestId", "L" + Model + "RequestId;");
			Field(response + "Builder", "RequestStatus", "L" + Model + response + "$RequestStatus;");
			if (userData)
				Field(response + "Builder", "UserData", "L" + Model + "UserData;");
		}

		// new Builder() starts empty; build() makes a model object holding a copy of the builder's values.
		static void Builder(string builder, string model)
		{
			JavaSide.Register(Builders + builder, "<init>.()V", (self, args) => { Fields(self); });
			JavaSide.Register(Builders + builder, "build.()L" + Model + model + ";", (self, args) =>
				JavaSide.New(Model + model, new Dictionary<string, object>(Fields(self))));
		}

		// setX(value) on the builder stores the value and getX() on the builder reads it back.
		static void Field(string builder, string name, string sig)
		{
			Setter(builder, name, sig);
			Getter(Builders + builder, name, sig);
		}

		static void Setter(string builder, string name, string sig)
		{
			JavaSide.Register(Builders + builder, "set" + name + ".(" + sig + ")L" + Builders + builder + ";", (self, args) =>
			{
				Fields(self)[name] = args[0];
				return self;
			});
		}

		// getX() on a builder or a model object reads the value stored under X.
		static void Getter(string cls, string name, string sig)
		{
			JavaSide.Register(cls, "get" + name + ".()" + sig, (self, args) => Fields(self).GetValueOrDefault(name));
		}

		// The values of a builder or model object (a C# subclass of a builder starts without any).
		static Dictionary<string, object> Fields(JavaInstance self)
		{
			if (!(self.State is Dictionary<string, object> fields))
				self.State = fields = new Dictionary<string, object>();
			return fields;
		}
	}
}
