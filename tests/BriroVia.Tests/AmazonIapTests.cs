using System.Collections.Generic;
using System.Linq;
using Com.Amazon.Device.Iap.Internal.Model;
using Com.Amazon.Device.Iap.Model;
using Xunit;

namespace BriroVia.Tests
{
	// The README's Amazon IAP example: a receipt built with ReceiptBuilder, read back, wrapped in a PurchaseResponse;
	// then the other builders a caller makes its responses with, and a product type looked up by name.
	public class AmazonIapTests
	{
		[Fact]
		public void ReceiptBuiltAndWrappedInPurchaseResponse()
		{
			ReceiptBuilder builder = new ReceiptBuilder()
				.SetReceiptId("amzn-receipt-1")
				.SetSku("com.brirovia.access_homes")
				.SetProductType(ProductType.Entitled)
				.SetPurchaseDate(new Java.Util.Date(1718000000000));

			Assert.Equal("amzn-receipt-1", builder.ReceiptId);
			Assert.Equal("com.brirovia.access_homes", builder.Sku);
			Assert.Same(ProductType.Entitled, builder.ProductType);
			Assert.Equal("ENTITLED", builder.ProductType.ToString());
			Assert.Equal(1718000000000, builder.PurchaseDate.Time);

			Receipt receipt = builder.Build();
			PurchaseResponse response = new PurchaseResponseBuilder()
				.SetRequestStatus(PurchaseResponse.RequestStatus.Successful)
				.SetReceipt(receipt)
				.Build();

			Assert.Same(PurchaseResponse.RequestStatus.Successful, response.GetRequestStatus());
			Assert.Equal("SUCCESSFUL", response.GetRequestStatus().ToString());
			Assert.Same(receipt, response.Receipt);
			Assert.Equal("com.brirovia.access_homes", response.Receipt.Sku);
		}

		[Fact]
		public void OtherResponsesBuiltAndReadBack()
		{
			UserDataBuilder userBuilder = new UserDataBuilder().SetUserId("amzn-user-1").SetMarketplace("US").SetLWAConsentStatus("CONSENTED");
			Assert.Equal("amzn-user-1", userBuilder.UserId);
			Assert.Equal("US", userBuilder.Marketplace);
			Assert.Equal("CONSENTED", userBuilder.LWAConsentStatus.ToString());
			UserData user = userBuilder.Build();
			UserDataResponseBuilder userResponse = new UserDataResponseBuilder()
				.SetRequestStatus(UserDataResponse.RequestStatus.Successful).SetUserData(user);
			Assert.Same(user, userResponse.UserData);
			Assert.Same(UserDataResponse.RequestStatus.Successful, userResponse.RequestStatus);
			Assert.NotNull(userResponse.Build());

			Receipt first = new ReceiptBuilder().SetSku("com.brirovia.stores").SetCancelDate(new Java.Util.Date(1)).Build();
			Receipt second = new ReceiptBuilder().SetSku("com.brirovia.school").Build();
			PurchaseUpdatesResponseBuilder updates = new PurchaseUpdatesResponseBuilder()
				.SetRequestStatus(PurchaseUpdatesResponse.RequestStatus.Successful)
				.SetReceipts(new List<Receipt> { first, second })
				.SetHasMore(true);
			Assert.True(updates.HasMore);
			Assert.Equal(new[] { "com.brirovia.stores", "com.brirovia.school" }, updates.Receipts.Select(r => r.Sku));
			Assert.Same(first, updates.Receipts[0]);
			Assert.NotNull(updates.Build());

			ProductDataResponseBuilder products = new ProductDataResponseBuilder()
				.SetRequestStatus(ProductDataResponse.RequestStatus.NotSupported)
				.SetUnavailableSkus(new HashSet<string> { "com.brirovia.mall" });
			Assert.Equal("NOT_SUPPORTED", products.RequestStatus.ToString());
			Assert.Equal(new[] { "com.brirovia.mall" }, products.UnavailableSkus);
			Assert.NotNull(products.Build());

			Assert.Same(ProductType.Subscription, ProductType.ValueOf("SUBSCRIPTION"));
			Assert.Equal(new[] { "CONSUMABLE", "ENTITLED", "SUBSCRIPTION" }, ProductType.Values().Select(t => t.ToString()));
		}
	}
}
