// A sibling app of the family (com.brirovia, .stores, .school, .hospital, .plus) as the device plays it: its
// activity, in its own app and task, sends the app an intent and takes the result, and reads the app's content as
// its package.
using Android.App;
using Android.Content;

namespace Stubs
{
	public class Sibling : Activity
	{
		public Sibling(string packageName) { PackageName = packageName; }

		public override string PackageName { get; }

		// What the activity it started returned when it finished (null: nothing yet).
		public Result? Returned { get; private set; }
		public Intent ReturnedData { get; private set; }

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			Returned = resultCode;
			ReturnedData = data;
		}
	}
}
