namespace BriroVia
{
	// The values DHHouse.DeviceType() answers (Android answers 1).
	public static class DeviceType
	{
		public const int iPhone = 0;
		public const int iPhoneRetina = 1;
	}
}
