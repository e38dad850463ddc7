/*
 * Sends page-view events to Matomo through one static tracker. Init builds the tracker once from
 * fixed host and site options and a new HttpClient. TrackEventAsync uses the tracker without
 * checking it, so Init must run first.
 */
using Android.Content;
using Android.Content.PM;
using CocosSharp;
using CodeArt.MatomoTracking;
using CodeArt.MatomoTracking.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System.Net.Http;
using System.Threading.Tasks;
using Application = CocosSharp.CCApplication;


namespace BriroVia
{
    public class Matomo
    {
        private static MatomoTracker _tracker;
        private static bool _isInitialized = false;

        public static void Init()
        {
            if (_isInitialized) return; // Already initialized, do nothing


            Utils.Log("Starting Matomo");
            var serviceProvider = new ServiceCollection()
                .BuildServiceProvider();

            // Create MatomoOptions
            var matomoOptions = new MatomoOptions
            {
                MatomoHostname = "stats.tracking-host.example",
                SiteId = "1"  // Matomo Site ID
            };

            var options = Options.Create(matomoOptions);

            // Initialize HttpClient
            var httpClient = new HttpClient();

            // Create MatomoTracker instance
            _tracker = new MatomoTracker(serviceProvider, options, httpClient);
            // Set only after the tracker is assigned, so repeat Init calls return early and keep
            // the first tracker.
            _isInitialized = true;

        }

        public static async Task TrackEventAsync(string e)
        {
            var visitor = new PageViewTrackingItem
            {
              ActionName = e,
              Language = Java.Util.Locale.Default.ToString(),
            };

            // Custom dimension 1 carries the version name that the package manager reports for
            // that package.
            visitor.Dimensions.Add(1, DHHouse.Activity.PackageManager.GetPackageInfo("com.brirovia.plus", 0).VersionName);
           
            if (DHHouse.SubscriberInfo!=null)
            {
                // Keeps only the characters after the first 15, so a 20-character id sends its
                // last 5; an id shorter than 15 makes Substring throw.
                visitor.UserID = DHHouse.SubscriberInfo.OriginalAppUserId.Substring(15);
            }
          

            // Nothing is awaited, so the returned task completes as soon as Track returns.
            _tracker.Track(visitor);
        }
    }
}
