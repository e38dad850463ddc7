namespace BriroVia
{
	// The coder handed to EncodeWithCoder and the decoding constructor; the house is saved as a plist instead.
	public class NSCoder
	{
	}
}
