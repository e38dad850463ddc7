// Stand-in for the Amazon Appstore IAP SDK's Java side (com.amazon.device.iap), for the 001 binding as its README
// example and test use it. The internal model builders (ReceiptBuilder, PurchaseResponseBuilder) keep what their
// set… calls store and return it from their get… calls; build() makes the model object (Receipt, PurchaseResponse)
// holding those values, and the model's getters read them back. Enum constants (ProductType,
// PurchaseResponse.RequestStatus) are the interop stand-in's enum constants, read by name.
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
		const string Receipt = "L" + Model + "Receipt;";
		const string RequestStatus = "L" + Model + "PurchaseResponse$RequestStatus;";

		[ModuleInitializer]
		internal static void Register()
		{
			Builder("ReceiptBuilder", "Receipt");
			Field("ReceiptBuilder", "ReceiptId", String);
			Field("ReceiptBuilder", "Sku", String);
			Field("ReceiptBuilder", "ProductType", "L" + Model + "ProductType;");
			Field("ReceiptBuilder", "PurchaseDate", "Ljava/util/Date;");
			Getter(Model + "Receipt", "Sku", String);

			Builder("PurchaseResponseBuilder", "PurchaseResponse");
			Setter("PurchaseResponseBuilder", "RequestStatus", RequestStatus);
			Setter("PurchaseResponseBuilder", "Receipt", Receipt);
			Getter(Model + "PurchaseResponse", "RequestStatus", RequestStatus);
			Getter(Model + "PurchaseResponse", "Receipt", Receipt);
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
