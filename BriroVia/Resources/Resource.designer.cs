#pragma warning disable 1591
// The resource ids, in the form Xamarin.Android generates this file: the strings of values/strings.xml that
// the code uses, numbered in name order as aapt numbers them.

namespace BriroVia
{
	
	
	public partial class Resource
	{
		
		public partial class String
		{
			
			// aapt resource value: 0x7F0C0000
			public const int account_update = 2131492864;
			
			// aapt resource value: 0x7F0C0001
			public const int iap_button_owned = 2131492865;
			
			// aapt resource value: 0x7F0C0002
			public const int iap_load_fail = 2131492866;
			
			// aapt resource value: 0x7F0C0003
			public const int iap_restore_fail = 2131492867;
			
			// aapt resource value: 0x7F0C0004
			public const int restore_button = 2131492868;
			
			// aapt resource value: 0x7F0C0005
			public const int txt_PaymentPending = 2131492869;
			
			// aapt resource value: 0x7F0C0006
			public const int txt_parental = 2131492870;
			
			// aapt resource value: 0x7F0C0007
			public const int txt_parental_description = 2131492871;
			
			// aapt resource value: 0x7F0C0008
			public const int txt_parental_description_amz = 2131492872;
			
			// aapt resource value: 0x7F0C0009
			public const int txt_parental_doodle = 2131492873;
			
			// aapt resource value: 0x7F0C000A
			public const int txt_parental_five = 2131492874;
			
			// aapt resource value: 0x7F0C000B
			public const int txt_parental_four = 2131492875;
			
			// aapt resource value: 0x7F0C000C
			public const int txt_parental_nine = 2131492876;
			
			// aapt resource value: 0x7F0C000D
			public const int txt_parental_one = 2131492877;
			
			// aapt resource value: 0x7F0C000E
			public const int txt_parental_six = 2131492878;
			
			// aapt resource value: 0x7F0C000F
			public const int txt_parental_three = 2131492879;
			
			// aapt resource value: 0x7F0C0010
			public const int txt_parental_title = 2131492880;
			
			// aapt resource value: 0x7F0C0011
			public const int txt_parental_title_amz = 2131492881;
			
			// aapt resource value: 0x7F0C0012
			public const int txt_parental_two = 2131492882;
			
			// aapt resource value: 0x7F0C0013
			public const int txt_parental_zero = 2131492883;
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
