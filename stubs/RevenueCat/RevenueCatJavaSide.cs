// Stand-in for the RevenueCat Android SDK's Java side (com.revenuecat.purchases), a billing service that talks to
// RevenueCat's servers and Google Play. Neither is reachable here, so this answers, through the Java interop
// stand-in (Stubs.JavaSide), the calls the game makes through the RevenueCat binding: the configuration, offerings from
// the product list below, the customer info of an unpaid user (no entitlements, no purchased SKUs, an anonymous
// app user id kept in the app's preferences), and purchases refused because billing is not available on this
// device. Only a test's own call (LetNextPurchaseSucceed) lets the next purchase of a product go through: that
// customer's entitlements then hold the product's area and its SKU is among the purchased. Callbacks arrive as the
// SDK delivers them: on the app's main thread, after the call has returned.
// The handlers are registered by a module initializer, so they are in place as soon as the Stubs assembly loads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;

namespace Stubs
{
	public static class RevenueCatJavaSide
	{
		// The store's product list, as RevenueCat's dashboard and Google Play would serve it: the offering a
		// product is in, its product id (the name of its entry in Content/Store/catalog.plist), title and price in
		// micros of US dollars, and the entitlement (the area) it grants.
		static readonly Product[] Products =
		{
			new Product("PaidAreas", "access_homes", "Homes", 2_990_000, "AccessHomes"),
			new Product("PaidAreas", "access_stores", "Stores", 2_990_000, "AccessStores"),
			new Product("PaidAreas", "access_school", "School", 2_990_000, "AccessSchool"),
			new Product("PaidAreas", "access_hospital", "Hospital", 2_990_000, "AccessHospital"),
			new Product("PaidAreas", "access_mall_food", "Mall", 3_990_000, "AccessMallFood"),
		};

		const string Pkg = "com/revenuecat/purchases/";
		const string PurchasesClass = Pkg + "Purchases";
		const string BuilderClass = Pkg + "PurchasesConfiguration$Builder";
		const string StoreProductClass = Pkg + "models/StoreProduct";
		const string GoogleStoreProductClass = Pkg + "models/GoogleStoreProduct";
		const string ErrorCodeClass = Pkg + "PurchasesErrorCode";
		const string AnonymousPrefix = "$RCAnonymousID:";

		sealed record Product(string Offering, string Sku, string Title, long AmountMicros, string Entitlement);

		sealed class Configuration
		{
			public Context Context;
			public string ApiKey;
			public bool ObserverMode;
			public JavaInstance Store;

			public Configuration Copy() => (Configuration)MemberwiseClone();
		}

		// The state of a configured Purchases object.
		sealed class Client
		{
			public string AppUserId;
			public JavaInstance UpdatedCustomerInfoListener;
		}

		sealed record StoreProductState(Product Product, JavaInstance Price);
		sealed record CustomerInfoState(string OriginalAppUserId, JavaInstance Entitlements, HashSet<string> Skus);
		sealed record ErrorState(JavaInstance Code, string Message, string UnderlyingErrorMessage);

		static readonly object gate = new object();
		static JavaInstance sharedInstance;
		static JavaInstance logHandler;
		static JavaInstance offerings;
		static readonly HashSet<string> letThrough = new HashSet<string>();
		static readonly Dictionary<string, List<Product>> bought = new Dictionary<string, List<Product>>();    // by app user id

		// For tests only (nothing in the game, the device or a setting calls it): the next purchase of the product
		// with this SKU succeeds.
		public static void LetNextPurchaseSucceed(string sku)
		{
			lock (gate)
				letThrough.Add(sku);
		}

		[ModuleInitializer]
		internal static void Register()
		{
			JavaSide.DefineClass(GoogleStoreProductClass, StoreProductClass);

			// PurchasesConfiguration.Builder(context, apiKey).observerMode(b).store(s).build()
			JavaSide.Register(BuilderClass, "<init>.(Landroid/content/Context;Ljava/lang/String;)V", (self, args) =>
			{
				Context context = (args[0] as JavaInstance)?.Peer as Context ?? throw new ArgumentNullException("context");
				self.State = new Configuration { Context = context, ApiKey = (string)args[1] ?? throw new ArgumentNullException("apiKey") };
			});
			JavaSide.Register(BuilderClass, "observerMode.(Z)L" + BuilderClass + ";", (self, args) =>
			{
				((Configuration)self.State).ObserverMode = (bool)args[0];
				return self;
			});
			JavaSide.Register(BuilderClass, "store.(L" + Pkg + "Store;)L" + BuilderClass + ";", (self, args) =>
			{
				((Configuration)self.State).Store = (JavaInstance)args[0];
				return self;
			});
			JavaSide.Register(BuilderClass, "build.()L" + Pkg + "PurchasesConfiguration;", (self, args) =>
				JavaSide.New(Pkg + "PurchasesConfiguration", ((Configuration)self.State).Copy()));

			// Purchases: the static entry points and the shared instance.
			JavaSide.Register(PurchasesClass, "configure.(L" + Pkg + "PurchasesConfiguration;)L" + PurchasesClass + ";", (self, args) => Configure((Configuration)((JavaInstance)args[0]).State));
			JavaSide.Register(PurchasesClass, "getSharedInstance.()L" + PurchasesClass + ";", (self, args) =>
			{
				lock (gate)
					return sharedInstance ?? throw new Java.Lang.Exception("There is no singleton instance. Make sure you configure Purchases before trying to get the default instance.");
			});
			JavaSide.Register(PurchasesClass, "setLogHandler.(L" + Pkg + "LogHandler;)V", (self, args) =>
			{
				lock (gate)
					logHandler = (JavaInstance)args[0];
			});
			JavaSide.Register(PurchasesClass, "setUpdatedCustomerInfoListener.(L" + Pkg + "interfaces/UpdatedCustomerInfoListener;)V", (self, args) =>
			{
				lock (gate)
					((Client)self.State).UpdatedCustomerInfoListener = (JavaInstance)args[0];
			});
			JavaSide.Register(PurchasesClass, "getOfferings.(L" + Pkg + "interfaces/ReceiveOfferingsCallback;)V", (self, args) =>
			{
				JavaInstance callback = (JavaInstance)args[0];
				Log('d', "Offerings requested");
				MainThread.Post(() => JavaSide.Call(callback, "onReceived.(L" + Pkg + "Offerings;)V", Offerings()));
			});
			JavaSide.Register(PurchasesClass, "getCustomerInfo.(L" + Pkg + "interfaces/ReceiveCustomerInfoCallback;)V", (self, args) =>
			{
				Client client = (Client)self.State;
				JavaInstance callback = (JavaInstance)args[0];
				Log('d', "CustomerInfo requested");
				MainThread.Post(() => JavaSide.Call(callback, "onReceived.(L" + Pkg + "CustomerInfo;)V", NewCustomerInfo(client)));
			});
			JavaSide.Register(PurchasesClass, "restorePurchases.(L" + Pkg + "interfaces/ReceiveCustomerInfoCallback;)V", (self, args) =>
			{
				Client client = (Client)self.State;
				JavaInstance callback = (JavaInstance)args[0];
				Log('w', "Restoring purchases: the store account has no purchases to restore");
				MainThread.Post(() => JavaSide.Call(callback, "onReceived.(L" + Pkg + "CustomerInfo;)V", NewCustomerInfo(client)));
			});
			JavaSide.Register(PurchasesClass, "purchasePackage.(Landroid/app/Activity;L" + Pkg + "Package;L" + Pkg + "interfaces/PurchaseCallback;)V", (self, args) =>
				PurchasePackage((Client)self.State, (JavaInstance)args[1], (JavaInstance)args[2]));

			// Offerings, offerings, packages, products and prices.
			JavaSide.Register(Pkg + "Offerings", "getAll.()Ljava/util/Map;", (self, args) => self.State);
			JavaSide.Register(Pkg + "Offering", "getAvailablePackages.()Ljava/util/List;", (self, args) => self.State);
			JavaSide.Register(Pkg + "Package", "getProduct.()L" + StoreProductClass + ";", (self, args) => self.State);
			JavaSide.Register(StoreProductClass, "getSku.()Ljava/lang/String;", (self, args) => ((StoreProductState)self.State).Product.Sku);
			JavaSide.Register(StoreProductClass, "getTitle.()Ljava/lang/String;", (self, args) => ((StoreProductState)self.State).Product.Title);
			JavaSide.Register(StoreProductClass, "getPrice.()L" + Pkg + "models/Price;", (self, args) => ((StoreProductState)self.State).Price);
			JavaSide.Register(Pkg + "models/Price", "getFormatted.()Ljava/lang/String;", (self, args) =>
				(((Product)self.State).AmountMicros / 1_000_000m).ToString("C", CultureInfo.GetCultureInfo("en-US")));
			JavaSide.Register(Pkg + "models/Price", "getAmountMicros.()J", (self, args) => ((Product)self.State).AmountMicros);

			// Customer info and entitlements.
			JavaSide.Register(Pkg + "CustomerInfo", "getAllPurchasedSkus.()Ljava/util/Set;", (self, args) => ((CustomerInfoState)self.State).Skus);
			JavaSide.Register(Pkg + "CustomerInfo", "getOriginalAppUserId.()Ljava/lang/String;", (self, args) => ((CustomerInfoState)self.State).OriginalAppUserId);
			JavaSide.Register(Pkg + "CustomerInfo", "getEntitlements.()L" + Pkg + "EntitlementInfos;", (self, args) => ((CustomerInfoState)self.State).Entitlements);
			JavaSide.Register(Pkg + "EntitlementInfos", "getActive.()Ljava/util/Map;", (self, args) => self.State);
			JavaSide.Register(Pkg + "models/StoreTransaction", "getSkus.()Ljava/util/List;", (self, args) => self.State);

			// Errors.
			JavaSide.Register(Pkg + "PurchasesError", "getCode.()L" + ErrorCodeClass + ";", (self, args) => ((ErrorState)self.State).Code);
			JavaSide.Register(Pkg + "PurchasesError", "getMessage.()Ljava/lang/String;", (self, args) => ((ErrorState)self.State).Message);
			JavaSide.Register(Pkg + "PurchasesError", "getUnderlyingErrorMessage.()Ljava/lang/String;", (self, args) => ((ErrorState)self.State).UnderlyingErrorMessage);
		}

		static JavaInstance Configure(Configuration configuration)
		{
			Client client = new Client { AppUserId = AnonymousAppUserId(configuration) };
			JavaInstance instance = JavaSide.New(PurchasesClass, client);
			bool replaced;
			lock (gate)
			{
				replaced = sharedInstance != null;
				sharedInstance = instance;
			}
			if (replaced)
				Log('w', "Purchases was already configured: the new configuration replaces the shared instance");
			Log('i', "Purchases configured for " + configuration.Store?.State + (configuration.ObserverMode ? " in observer mode" : "") + ", app user " + client.AppUserId);
			// The first customer info goes to the listener once the app is back in its main loop.
			MainThread.Post(() => SendToListener(client));
			return instance;
		}

		// The anonymous id the SDK makes on first start and keeps in the app's default preferences.
		static string AnonymousAppUserId(Configuration configuration)
		{
			ISharedPreferences prefs = configuration.Context.GetSharedPreferences(configuration.Context.PackageName + "_preferences", FileCreationMode.Private);
			string key = "com.revenuecat.purchases." + configuration.ApiKey;
			string id = prefs.GetString(key, null);
			if (id == null)
			{
				id = AnonymousPrefix + Guid.NewGuid().ToString("N");
				prefs.Edit().PutString(key, id).Commit();
			}
			return id;
		}

		static JavaInstance Offerings()
		{
			lock (gate)
			{
				if (offerings == null)
				{
					Dictionary<string, JavaInstance> all = new Dictionary<string, JavaInstance>();
					foreach (IGrouping<string, Product> group in Products.GroupBy(p => p.Offering))
					{
						List<JavaInstance> packages = group
							.Select(p => JavaSide.New(Pkg + "Package", JavaSide.New(GoogleStoreProductClass, new StoreProductState(p, JavaSide.New(Pkg + "models/Price", p)))))
							.ToList();
						all[group.Key] = JavaSide.New(Pkg + "Offering", packages);
					}
					offerings = JavaSide.New(Pkg + "Offerings", all);
				}
				return offerings;
			}
		}

		// A snapshot of the account: the entitlements of what it bought are active (none unless a test let a purchase through).
		static JavaInstance NewCustomerInfo(Client client)
		{
			List<Product> products;
			lock (gate)
				products = bought.TryGetValue(client.AppUserId, out List<Product> b) ? b.ToList() : new List<Product>();
			JavaInstance entitlements = JavaSide.New(Pkg + "EntitlementInfos",
				products.ToDictionary(p => p.Entitlement, p => JavaSide.New(Pkg + "EntitlementInfo", p)));
			return JavaSide.New(Pkg + "CustomerInfo", new CustomerInfoState(client.AppUserId, entitlements, products.Select(p => p.Sku).ToHashSet()));
		}

		static void SendToListener(Client client)
		{
			JavaInstance listener;
			lock (gate)
				listener = client.UpdatedCustomerInfoListener;
			if (listener == null)
				return;
			Log('d', "Sending CustomerInfo to the UpdatedCustomerInfoListener");
			JavaSide.Call(listener, "onReceived.(L" + Pkg + "CustomerInfo;)V", NewCustomerInfo(client));
		}

		static void PurchasePackage(Client client, JavaInstance package, JavaInstance callback)
		{
			Product product = ((StoreProductState)((JavaInstance)package.State).State).Product;
			bool succeeds;
			lock (gate)
			{
				succeeds = letThrough.Remove(product.Sku);
				if (succeeds)
				{
					if (!bought.ContainsKey(client.AppUserId))
						bought[client.AppUserId] = new List<Product>();
					bought[client.AppUserId].Add(product);
				}
			}
			if (succeeds)
			{
				Log('i', "Purchase of " + product.Sku + " completed");
				JavaInstance transaction = JavaSide.New(Pkg + "models/StoreTransaction", new List<string> { product.Sku });
				MainThread.Post(() => JavaSide.Call(callback, "onCompleted.(L" + Pkg + "models/StoreTransaction;L" + Pkg + "CustomerInfo;)V", transaction, NewCustomerInfo(client)));
				return;
			}
			ErrorState error = new ErrorState(JavaSide.EnumConstant(ErrorCodeClass, "PurchaseNotAllowedError"),
				"Billing is not available on this device.",
				"BILLING_UNAVAILABLE: Google Play Billing is not available on this device");
			Log('e', "Purchase of " + product.Sku + " failed: " + error.Message);
			MainThread.Post(() => JavaSide.Call(callback, "onError.(L" + Pkg + "PurchasesError;Z)V", JavaSide.New(Pkg + "PurchasesError", error), false));
		}

		// Through the app's LogHandler when it set one (d, i, w, e as the SDK's levels), else to logcat.
		static void Log(char level, string message)
		{
			JavaInstance handler;
			lock (gate)
				handler = logHandler;
			string tag = "[Purchases] - " + (level == 'd' ? "DEBUG" : level == 'i' ? "INFO" : level == 'w' ? "WARN" : "ERROR");
			if (handler == null)
				Android.Util.Log.Debug(tag, message);
			else if (level == 'e')
				JavaSide.Call(handler, "e.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", tag, message, null);
			else
				JavaSide.Call(handler, level + ".(Ljava/lang/String;Ljava/lang/String;)V", tag, message);
		}
	}
}
