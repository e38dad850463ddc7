// Stand-in for the Amazon Appstore IAP SDK's Java side (com.amazon.device.iap), for the 001 binding. Its internal
// model builders (ReceiptBuilder, UserDataBuilder and the four response builders) keep what their set… calls
// store and return it from their get… calls; build() makes the model object (Receipt, UserData, PurchaseResponse,
// …) holding those values, and the model's getters read them back. Enum constants (ProductType, the four
// RequestStatus enums, LWAConsentStatus) are the interop stand-in's enum constants, read by name.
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
		const string RequestId = "L" + Model + "RequestId;";
		const string UserData = "L" + Model + "UserData;";

		[ModuleInitializer]
		internal static void Register()
		{
			Builder("ReceiptBuilder", "Receipt");
			Field("ReceiptBuilder", "Receipt", "ReceiptId", String);
			Field("ReceiptBuilder", "Receipt", "Sku", String);
			Field("ReceiptBuilder", "Receipt", "ProductType", "L" + Model + "ProductType;");
			Field("ReceiptBuilder", "Receipt", "PurchaseDate", Date);
			Field("ReceiptBuilder", "Receipt", "CancelDate", Date);
			Field("ReceiptBuilder", "Receipt", "DeferredDate", Date);
			Field("ReceiptBuilder", "Receipt", "DeferredSku", String);
			Field("ReceiptBuilder", "Receipt", "TermSku", String);

			Builder("UserDataBuilder", "UserData");
			Field("UserDataBuilder", "UserData", "UserId", String);
			Field("UserDataBuilder", "UserData", "Marketplace", String);
			// setLWAConsentStatus takes the constant's name; getLWAConsentStatus answers the constant.
			JavaSide.Register(Builders + "UserDataBuilder", "setLWAConsentStatus.(" + String + ")L" + Builders + "UserDataBuilder;", (self, args) =>
			{
				Fields(self)["LWAConsentStatus"] = args[0] == null ? null : JavaSide.EnumConstant(Model + "LWAConsentStatus", (string)args[0]);
				return self;
			});
			Getter("UserDataBuilder", "UserData", "LWAConsentStatus", "getLWAConsentStatus.()L" + Model + "LWAConsentStatus;");

			Response("PurchaseResponse", "Receipt", "L" + Model + "Receipt;", "UserData", UserData);
			Response("PurchaseUpdatesResponse", "UserData", UserData, "Receipts", "Ljava/util/List;");
			Field("PurchaseUpdatesResponseBuilder", "PurchaseUpdatesResponse", "HasMore", "Z", "hasMore");
			Response("ProductDataResponse", "ProductData", "Ljava/util/Map;", "UnavailableSkus", "Ljava/util/Set;");
			Response("UserDataResponse", "UserData", UserData);
		}

		// A response builder: the request id and status every response has, and its own fields (name, signature pairs).
		static void Response(string model, params string[] fields)
		{
			string builder = model + "Builder";
			Builder(builder, model);
			Field(builder, model, "RequestId", RequestId);
			Field(builder, model, "RequestStatus", "L" + Model + model + "$RequestStatus;");
			for (int i = 0; i < fields.Length; i += 2)
				Field(builder, model, fields[i], fields[i + 1]);
		}

		// new Builder() starts empty; build() makes a model object holding a copy of the builder's values.
		static void Builder(string builder, string model)
		{
			JavaSide.Register(Builders + builder, "<init>.()V", (self, args) => { Fields(self); });
			JavaSide.Register(Builders + builder, "build.()L" + Model + model + ";", (self, args) =>
				JavaSide.New(Model + model, new Dictionary<string, object>(Fields(self))));
		}

		// setX(value) stores the value and returns the builder; getX() on the builder and on its model reads it.
		static void Field(string builder, string model, string name, string sig, string getter = null)
		{
			JavaSide.Register(Builders + builder, "set" + name + ".(" + sig + ")L" + Builders + builder + ";", (self, args) =>
			{
				Fields(self)[name] = args[0];
				return self;
			});
			Getter(builder, model, name, (getter ?? "get" + name) + ".()" + sig);
		}

		static void Getter(string builder, string model, string name, string id)
		{
			JavaSide.Register(Builders + builder, id, (self, args) => Fields(self).GetValueOrDefault(name));
			JavaSide.Register(Model + model, id, (self, args) => Fields(self).GetValueOrDefault(name));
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
