// Stand-in for Microsoft.AppCenter and its Analytics service: nothing leaves the machine; an event is
// written to the app log (logcat) as AppCenter would send it, once Analytics has been started.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;

namespace Microsoft.AppCenter
{
	public static class AppCenter
	{
		private static readonly HashSet<Type> started = new HashSet<Type>();

		public static void Start(string appSecret, params Type[] services)
		{
			lock (started)
			{
				started.UnionWith(services);
			}
			Log.Debug("AppCenter", "start " + string.Join(", ", services.Select(s => s.Name)));
		}

		internal static bool IsStarted(Type service)
		{
			lock (started)
			{
				return started.Contains(service);
			}
		}
	}
}

namespace Microsoft.AppCenter.Analytics
{
	public static class Analytics
	{
		public static void TrackEvent(string name, IDictionary<string, string> properties = null)
		{
			if (!AppCenter.IsStarted(typeof(Analytics)))
			{
				Log.Debug("AppCenter", "Analytics not started: event dropped: " + name);
				return;
			}
			string props = properties == null ? "" : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
			Log.Debug("AppCenter", "Analytics event: " + name + props);
		}
	}
}
