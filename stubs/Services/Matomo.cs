// Stand-in for CodeArt.MatomoTracking as the game's Matomo.cs calls it: a page view is written to the app
// log (logcat) with the parameters the tracker would send to the Matomo host; nothing leaves the machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Android.Util;
using CodeArt.MatomoTracking.Models;
using Microsoft.Extensions.Options;

namespace CodeArt.MatomoTracking
{
	public class MatomoOptions
	{
		public string MatomoHostname { get; set; }

		public string SiteId { get; set; }
	}

	public class MatomoTracker
	{
		private readonly MatomoOptions options;

		public MatomoTracker(IServiceProvider serviceProvider, IOptions<MatomoOptions> options, HttpClient httpClient)
		{
			this.options = options.Value;
		}

		public void Track(PageViewTrackingItem item)
		{
			List<string> query = new List<string> { "idsite=" + options.SiteId, "rec=1", "action_name=" + item.ActionName };
			if (item.Language != null)
			{
				query.Add("lang=" + item.Language);
			}
			if (item.UserID != null)
			{
				query.Add("uid=" + item.UserID);
			}
			query.AddRange(item.Dimensions.Select(d => "dimension" + d.Key + "=" + d.Value));
			Log.Debug("Matomo", "page view to " + options.MatomoHostname + ": " + string.Join("&", query));
		}
	}
}

namespace CodeArt.MatomoTracking.Models
{
	public class PageViewTrackingItem
	{
		public string ActionName { get; set; }

		public string Language { get; set; }

		public string UserID { get; set; }

		public Dictionary<int, string> Dimensions { get; } = new Dictionary<int, string>();
	}
}
