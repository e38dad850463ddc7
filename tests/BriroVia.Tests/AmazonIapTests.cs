using Com.Amazon.Device.Iap.Internal.Model;
using Com.Amazon.Device.Iap.Model;
using Xunit;

namespace BriroVia.Tests
{
	// The README's Amazon IAP example: a receipt built with ReceiptBuilder, read back, wrapped in a PurchaseResponse.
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
	}
}
