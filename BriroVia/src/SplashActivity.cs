namespace BriroVia
{
	// The launcher: shows the splash theme, hands its intent (with any launchData from a sibling app) on to AndroidActivity and finishes.
	[Android.App.Activity(Label = "MyJalviVia", Icon = "@drawable/icon", MainLauncher = true, Theme = "@style/Theme.Splash")]
	public class SplashActivity : Android.App.Activity
	{
		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);
			var intent = new Android.Content.Intent(Intent);
			intent.SetClass(this, typeof(AndroidActivity));
			StartActivity(intent);
			Finish();
		}
	}
}
