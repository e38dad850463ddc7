/*
 * Holds the whole dollhouse world as one lazily created singleton: the rooms, registries from ids
 * and uuids to live objects, views and sounds, the chosen family, the weather flags and the
 * objects changed or deleted since the base house was loaded. Loading builds rooms from the
 * bundled house plist through LoadRoomsFromDictionary, then RestoreHouseFromDiff replays the gzip
 * diff that StoreHouse wrote from DiffData. SaveGame runs StoreFamily and StoreHouse on a worker
 * thread while a timestamped lock file is held, and SetupProvider grants sibling packages access
 * to those files through a content provider. Purchase callbacks refresh entitlements, and SHA
 * turns entitlements and sibling-app flags into per-area unlock values used to gate content.
 * Microphone capture, image size lookup and a gas price download also live here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Android.App;
using Android.Media;
using Android.Util;
using ExtensionMethods;
using CocosSharp;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Pure.Daq.Utils;
using System.Text;
using Android.OS;
using Android.Views;
using Android.Content.PM;
using Android.Content;
using Java.Interop;
using Claunia.PropertyList;
using BriroVia;
using Com.Revenuecat.Purchases;
using Com.Revenuecat.Purchases.Interfaces;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using BugSplatDotNetStandard;
using Kotlin.Jvm.Functions;
using Encoding = System.Text.Encoding;
using Stream = System.IO.Stream;

namespace BriroVia
{
	/// <summary>
	/// Only reachable through SharedDHHouse, because the parameterless constructor is private and
	/// performs all one-time setup.
	/// </summary>
	public class DHHouse {

		/// <summary>
		/// DHRoom entries for the current house; null until a load runs, and StoreHouse refuses to
		/// save while it is null or empty.
		/// </summary>
		private NSArray rooms;
		private static DHHouse _dhhouse = null;
		private NSDate lastDrawTime;
		private NSDictionary family;
		/// <summary>
		/// Keyed by app id; true when that package's files directory could be resolved, meaning it
		/// is installed. Filled by CheckSyncedApps.
		/// </summary>
		private Dictionary<string, bool> Apps;
		/// <summary>
		/// Same keys as Apps; true when the installed package's fourth version component equals the
		/// data version "48". For the plus app it simply copies Apps.
		/// </summary>
		private Dictionary<string, bool> AppsSynced;
		/// <summary>
		/// Weak references so the registry does not keep objects alive; GetObject can therefore
		/// return null for a uuid that is still a key.
		/// </summary>
		private Dictionary<string, System.WeakReference> DHObjects;
		private Dictionary<string, System.WeakReference<DHView>> DHViews;
		private Dictionary<string, System.WeakReference<FISound>> DHSounds;

		/// <summary>
		/// StoreHouse skips any save within 5 seconds of this time; ForceNextSave moves it back one
		/// minute to let the next save through.
		/// </summary>
		private DateTime lastsaved;
		/// <summary>
		/// Objects modified since the base house was loaded. DiffData writes each under "o", and
		/// those with Oid 0 also appear under "new" so they can be recreated.
		/// </summary>
		private HashSet<DHObject> changedObjects;
		/// <summary>
		/// Only objects with Oid above 0 are kept, since only they exist in the base house;
		/// DiffData saves their Oids under "d".
		/// </summary>
		private List<DHObject> deletedObjects;
		/// <summary>
		/// Exists only while RestoreHouseFromDiff runs; entry tid-1 holds the object created for
		/// temp id tid.
		/// </summary>
		private List<DHObject> TempIds;
		/// <summary>
		/// Indexed directly by room oid, sized to the highest oid plus one, with null in unused
		/// slots.
		/// </summary>
		private CCRawList<DHRoom> Roomids;
		/// <summary>
		/// Indexed directly by Oid, pre-filled with idcount nulls so RegisterOriginalObject can
		/// assign by index.
		/// </summary>
		private CCRawList<DHObject> Oids;

		/// <summary>
		/// While true, RegisterChangedObject ignores changes, so building rooms or replaying a diff
		/// does not mark objects as changed.
		/// </summary>
		private bool _loading = false;
		private bool _loaded = false;
		private NSDictionary HouseData;

		private bool appsNotInSync;
		private float micmult = 10f;
		private float nativeScale;
		/// <summary>
		/// Ring of the last 30 MicLevel readings, written at volumeDataIndex; MicBackgroundLevel is
		/// their RMS.
		/// </summary>
		private float[] volumeData;
		private int volumeDataIndex;

		/// <summary>
		/// Tried in this order by getAudioDevice; the first rate that yields a started recorder
		/// wins.
		/// </summary>
		private static int[] mSampleRates = {44100, 48000, 22050, 11025, 8000};

		/// <summary>
		/// Cache from asset file name to pixel size; the constructor replaces it and preloads it
		/// from imagesizes.csv, and imageSize adds entries as it measures files.
		/// </summary>
		private static Dictionary<string, CCSize> _imageSizes = new Dictionary<string, CCSize>();
		public static Activity Activity;

		/// <summary>
		/// Set inside the SaveGame worker while it stores; SaveGame returns at once when it is
		/// already set.
		/// </summary>
		private static bool _savinggame = false;
		/// <summary>
		/// In-process half of the save lock; the on-disk half is the lock file written by
		/// LockPasteboard.
		/// </summary>
		private static bool _pasteboardlocked = false;

		public static bool GooglePlayUnavailable = false;
		public static bool AmazonStore = false;
		public static Offerings SubscriptionOfferings;
		public static CustomerInfo SubscriberInfo;
		internal static BugSplat bugsplat;

		/// <summary>
		/// Reset to 1 whenever a house is loaded or restored.
		/// </summary>
		public long DHOUUID
		{
			get;
			set;
		}

		/// <summary>
		/// Five random letters, drawn from the 52 ASCII letters, regenerated on each
		/// LoadRoomsFromDictionary.
		/// </summary>
		public string Uid
		{
			get;
			private set;
		}

		public bool HouseLoaded {
			get { return _loaded; }
		}

		public bool HouseLoading
		{
			get { return _loading; }
		}

		public bool HouseSaving
		{
			get { return _savinggame; }
		}

		public NSDate LastDrawTime {
			get { return lastDrawTime; }
			set { lastDrawTime = value; }
		}

		public static DollHouseViewController Controller
		{
			get;
			set;
		}

		public static DHObject LastMoved {
			get;
			set;
		}

		/// <summary>
		/// Map from an object's Uid string to the object; recreated empty by both loaders and read
		/// by _getPerson, GetPeopleSets and GetObjectWithUID, which throw or return nothing until
		/// it is populated.
		/// </summary>
		public static Dictionary<string, DHObject> Uids
		{
			get;
			private set;
		}

		public double Accelerationx
		{
			get;
			set;
		}

		public double Accelerationy
		{
			get;
			set;
		}

		public double Accelerationz
		{
			get;
			set;
		}

		public static FetcherView FetcherView
		{
			get;
			set;
		}

		public static bool Widescreen
		{
			get;
			private set;
		}

		public static float Darkness
		{
			get;
			set;
		}

		public static bool Day
		{
			get;
			set;
		}

		public static bool Rain
		{
			get;
			set;
		}

		public static bool Snow
		{
			get;
			set;
		}

		public static float SnowAmount
		{
			get;
			set;
		}

		/// <summary>
		/// Float samples from the latest microphone read, allocated at 8192 entries by
		/// SetupMicDevice and overwritten by the recording thread on every read.
		/// </summary>
		public float[] MicData
		{
			get;
			set;
		}

		public int MicChannels
		{
			get;
			set;
		}

		/// <summary>
		/// After a 16-bit read this is divided by the channel count, so it then counts frames;
		/// after an 8-bit read it counts samples.
		/// </summary>
		public int MicSamples
		{
			get;
			set;
		}

		/// <summary>
		/// Root mean square of the latest read's samples, in the range 0 to 1.
		/// </summary>
		public float MicLevel
		{
			get;
			private set;
		}


		public int MicSampleRate
		{
			get;
			private set;
		}

		public float MicBackgroundLevel {
			get;
			private set;
		}

		private bool _micenabled = false;
		private AudioRecord audRecorder;
		public static float viewHeight {
			get;
			set;
		}

		/// <summary>
		/// Running total of MicSamples since StartRecording reset it.
		/// </summary>
		public int BufferSize
		{
			get;
			set;
		}

		public bool Recording {
			get;
			private set;
		}


		/// <summary>
		/// Sized in SetupMicDevice to hold ten seconds of samples at the recorder's rate and
		/// channel count.
		/// </summary>
		public CircularBuffer<float> Ringbuffer {
			get;
			private set;
		}

		public List<string> gasprices
		{
			get;
			private set;
		}

		/// <summary>
		/// Defaults to 3.92 and, after a valid download, becomes the third price in the list.
		/// </summary>
		public double avggasprice
		{
			get;
			private set;
		}

		public static int DeviceType()
		{
			return 1;
		}
		public static class DHDeviceType { public const int Tablet = 1; }	// the kind DeviceType() answers here

		/// <summary>
		/// Declared async but contains no await, so it returns right after the request; the result
		/// arrives later in OfferingsListener. Nothing is requested until the native libraries are
		/// loaded.
		/// </summary>
		public static async void FetchIAPInfo()
		{
			if (AndroidActivity.LibsLoaded)
			{
				Com.Revenuecat.Purchases.Purchases.SharedInstance.GetOfferings(new OfferingsListener());
			}
		}

		/// <summary>
		/// Compares the previously known purchased SKUs with the new ones and reacts to
		/// differences. The first call only records the set, because there is no old set to compare
		/// against.
		/// </summary>
		public static void PurchaserInfoRecieved(CustomerInfo p)
		{
			Utils.Log("PurchaserInfoRecieved");
			HashSet<string> oldset = null;
            if (SubscriberInfo is not null)
            {
				// Copied before SubscriberInfo is replaced, so the comparison below sees the
				// previous state.
				oldset = new HashSet<string>(SubscriberInfo.AllPurchasedSkus);
			}
			SubscriberInfo = p;
			// Reports to the crash service under the app user id from its sixteenth character
			// onward.
			bugsplat.User = SubscriberInfo.OriginalAppUserId.Substring(15);
			PurchaseAcknowledger.AcknowledgeAll();
			if (SubscriberInfo is not null)
			{
				HashSet<string> newset = new HashSet<string>(SubscriberInfo.AllPurchasedSkus);
				if (oldset is not null)
				{
					string added = "";
					string removed = "";
					// Runs before building the added list so that titles can be looked up in
					// IAPTitles.
					StorePage.FetchCatalog();
					// For example old {a} and new {a, b}: added becomes the localized title of b
					// (or b itself when no title is known) plus a newline, and removed stays
					// empty.
					foreach (string s in newset.Except(oldset))
					{
						string ss = s;
						if (StorePage.IAPTitles is not null && StorePage.IAPTitles.ContainsKey(s))
						{
							ss = Utils.i18n(StorePage.IAPTitles[s]);
						}
						added += ss + "\n";

					}
					foreach (string s in oldset.Except(newset))
					{
						removed += s + "\n";
					}
					// Either kind of change refreshes the store page, but only additions show an
					// alert.
					if (added.Length > 0 || removed.Length > 0)
					{
						Controller?.StartViewController?.RefreshStore();
					}
					if (added.Length > 0)
					{
						Utils.AlertDialog(added, Activity.Resources.GetString(Resource.String.account_update), null);
						// When the newly bought items make the school area report unlocked,
						// microphone setup starts, as the constructor does at startup for an
						// already unlocked school.
						if (SHA("school") == 0x0F39685A)
						{
							DHHouse.SharedDHHouse().SetupMicDevice();
						}

					}

				}
			}
		}

		/// <summary>
		/// Requests customer info asynchronously; SubscriberListener receives it and calls
		/// PurchaserInfoRecieved. Acknowledging also runs here, before that answer arrives.
		/// </summary>
		public static async void FetchSubscriberInfo()
		{
			if (AndroidActivity.LibsLoaded)
			{
				Purchases.SharedInstance.GetCustomerInfo(new SubscriberListener());
				PurchaseAcknowledger.AcknowledgeAll();
			}
		}

		public void OnMarkerReached(AudioRecord recorder)
		{
		}

		/// <summary>
		/// Fills gasprices from the first line of a downloaded CSV. Each field is taken to be
		/// wrapped in one character on each side, which is stripped, and the first column is
		/// dropped. Any zero price, fewer than five prices, or any exception during download and
		/// parsing switches to the built-in list of five prices.
		/// </summary>
		public async Task FetchGasPrices()
		{
			Utils.Log("Downloading gas prices");
			// Set before the download so that on failure the average stays 3.92, which is also the
			// third value of the fallback list.
			avggasprice = 3.92;
			string url = "http://data.example/gasdata.csv";
			bool error = false;
			gasprices = new List<string>();
			try
			{
				string s = await DownloadCsvAsync(url);

				string csvContent = s;
				List<string> lines = ParseCsv(csvContent);
				string firstrow = lines[0];
				Utils.Log(firstrow);
				string[] first = firstrow.Split(',');
				foreach (string v in first)
                {
					// For the field "3.1" wrapped in quotes, Substring(1, Length-2) yields 3.1; a
					// field shorter than two characters throws and is handled by the catch as an
					// error.
					gasprices.Add(v.Substring(1, v.Length-2));
                }
				gasprices.RemoveAt(0);
				foreach (string v in gasprices)
                {
                    if (double.Parse(v) == 0)
                    {
						error = true;
                    }
                }
				if (gasprices.Count < 5)
                {
					error = true;
                }
			}
			catch (Exception ex)
			{
				error = true;
				Utils.Log("An error occurred: " + ex.Message);
			}
			if (error)
			{
				gasprices = new List<string>{"3.103",
"3.580",
"3.920",
"3.915",
"2.460"};
            }
            else {
				// Only reached after a successful parse, where at least five prices exist, so
				// index 2 is present.
				avggasprice = double.Parse(gasprices[2]);
            }
        }
		/// <summary>
		/// Creates and disposes an HttpClient per call; GetStringAsync throws on a non-success
		/// status, which the caller's catch turns into the fallback prices.
		/// </summary>
		static async Task<string> DownloadCsvAsync(string url)
		{
			using (HttpClient httpClient = new HttpClient())
			{
				string content = await httpClient.GetStringAsync(url);
				return content;
			}
		}

		/// <summary>
		/// Only splits the text into lines, with no field parsing; empty content yields an empty
		/// list, and the caller's lines[0] then throws into its catch.
		/// </summary>
		static List<string> ParseCsv(string csvContent)
		{
			var lines = new List<string>();
			using (var reader = new StringReader(csvContent))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					lines.Add(line);
				}
			}
			return lines;
		}

		/// <summary>
		/// Returns a fixed value for each known area name when that area counts as unlocked, and
		/// the default value otherwise; callers compare the result with the same per-area constant.
		/// An area counts as unlocked when the "old" preference flag for it is set, or when the
		/// matching entitlement is active.
		/// </summary>
		public static uint SHA(string area)
		{
			uint truefootball = 0x37AEBA4A;

			// The flags in the "old" preferences are written by CheckSyncedApps for each installed
			// sibling app, so Activity must be set before this runs.
			if (Activity.GetSharedPreferences("old", FileCreationMode.Private).GetBoolean(area, false))
			{
				if ("houses".IsEqualToString(area)) truefootball = 0x1019BF14;
				if ("stores".IsEqualToString(area)) truefootball = 0x1070EB12;
				if ("school".IsEqualToString(area)) truefootball = 0x0F39685A;
				if ("hospital".IsEqualToString(area)) truefootball = 0x78A77C01;
				if ("mall".IsEqualToString(area)) truefootball = 0x0B885DDE;
				if ("mallfood".IsEqualToString(area)) truefootball = 0x3259F266;
			}
			HashSet<string> subscriptions = new();
			var e = SubscriberInfo?.Entitlements?.Active;
			if (e is not null)
			{
				foreach (var k in e.Keys)
				{
					subscriptions.Add(k);
				}
			}

			// With no entitlement data yet, only the preference result applies.
			if (e is null) return truefootball;
			if ("houses".IsEqualToString(area) && subscriptions.Contains("AccessHomes")) return 0x1019BF14;
			if ("stores".IsEqualToString(area) && subscriptions.Contains("AccessStores")) return 0x1070EB12;
			if ("school".IsEqualToString(area) && subscriptions.Contains("AccessSchool")) return 0x0F39685A;
			if ("hospital".IsEqualToString(area) && subscriptions.Contains("AccessHospital")) return 0x78A77C01;
			// Both "mall" and "mallfood" are answered by the AccessMallFood entitlement.
			if ("mall".IsEqualToString(area) && subscriptions.Contains("AccessMallFood")) return (0x0B885DDE);
			if ("mallfood".IsEqualToString(area) && subscriptions.Contains("AccessMallFood")) return (0x3259F266);
			// When entitlements exist but none matches, the result still honours a preference
			// flag, because truefootball may already hold the area value.
			return truefootball;
		}

		public static float PixelOffset()
		{
			return 0f;
		}

		public static bool isPad()
		{
			return true;
		}

		static bool is4inch()
		{
			return false;
		}

		/// <summary>
		/// Records an object from the base house in its Oid slot. Oid 0 marks an object with no
		/// base-house slot, which is skipped. Removing it from changedObjects makes its freshly
		/// loaded state the baseline.
		/// </summary>
		public static void RegisterOriginalObject(DHObject obj)
		{
			int oid = obj.Oid;
			if (oid == 0) return;
			SharedDHHouse().Oids[oid] = obj;
			SharedDHHouse().changedObjects.Remove(obj);
		}

		public static void RegisterChangedObject(DHObject obj)
		{
			RegisterChangedObjectForce(obj, false);
		}

		/// <summary>
		/// force lets a caller record a change even while a load is in progress. Objects already
		/// destroyed or queued for deletion are only logged, so they do not come back in the next
		/// diff.
		/// </summary>
		public static void RegisterChangedObjectForce(DHObject obj, bool force)
		{
			if (SharedDHHouse()._loading && !force) return;
			if (obj.Destroyed || SharedDHHouse().deletedObjects.Contains(obj))
			{
				Utils.Log("DHObject changed after being destroyed " + obj.uuid + " " + obj.Name);
				return;
			}
			SharedDHHouse().changedObjects.Add(obj);
		}

		/// <summary>
		/// An object with Oid 0 was never in the base house, so dropping it from changedObjects is
		/// enough; base objects must also be listed so the diff removes them.
		/// </summary>
		public static void RegisterDeletedObject(DHObject obj)
		{
			SharedDHHouse().changedObjects.Remove(obj);
			if (obj.Oid > 0)
				SharedDHHouse().deletedObjects.Add(obj);
		}


		/// <summary>
		/// Loads the full image to learn its size and caches the result; used whenever header
		/// sniffing cannot answer.
		/// </summary>
		static CCSize _imageSizeSlow(string file)
		{
			DHImage i = DHHouse.initImage(file);
			_imageSizes[file] = i.Size;
			return i.Size;
		}

		/// <summary>
		/// Answers from the cache when it can, otherwise reads the file header. Files other than
		/// .png and .jpg, and files found in neither Content/Objects nor Content, fall back to
		/// _imageSizeSlow. Every measured size is cached.
		/// </summary>
		public static CCSize imageSize(string file)
		{
			CCSize size;
			if (_imageSizes.TryGetValue(file, out size))
			{
				return size;
			}
			else
			{
				string ext = System.IO.Path.GetExtension(file);
				if (!ext.IsEqualToString(".png") && !ext.IsEqualToString(".jpg"))
					return _imageSizeSlow(file);
				Stream instream = Utils.getAsset("Content/Objects/" + file);
				if (instream == null)
					instream = Utils.getAsset("Content/" + file);
				if (instream == null)
					return _imageSizeSlow(file);
				// 40 bytes cover the PNG signature plus an IHDR chunk at offset 12 or at offset
				// 28.
				byte[] header = new byte[40];
				instream.Read(header, 0, 40);
				instream.Close();
				instream.Dispose();
				byte[] pngheader = new byte[] {
					0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A
				};
				// Not a PNG signature, so the file is reopened and walked as a JPEG segment by
				// segment.
				if (!memcmp(header, 0, pngheader, 8))
				{
					Stream fs = Utils.getAsset("Content/Objects/" + file);
					if (fs == null)
						fs = Utils.getAsset("Content/" + file);
					// These two reads skip the FF D8 start marker, so the loop begins at the first
					// segment.
					fs.ReadByte();
					fs.ReadByte();
					if (header[0] == 0xFF && header[1] == 0xD8)
					{
						while (fs.ReadByte() == 0xFF)
						{
							int marker = fs.ReadByte();
							// Segment lengths are big-endian and include their own two bytes,
							// hence the len-2 bytes skipped below for segments that are not
							// wanted.
							int len = fs.ReadByte() << 8 | fs.ReadByte();

							// Baseline (C0) and progressive (C2) frame headers hold a precision
							// byte, then the height, then the width.
							if (marker == 0xc0 || marker == 0xc2)
							{
								fs.ReadByte();
								int height = fs.ReadByte() << 8 | fs.ReadByte();
								int width = fs.ReadByte() << 8 | fs.ReadByte();
								instream.Close();
								instream.Dispose();
								size = new CCSize(width, height);
								_imageSizes[file] = size;
								return size;
							}
							else
							{
								for (int i = 0; i < len - 2; i++)
								{
									fs.ReadByte();
								}
							}
						}
					}
					// No frame header was found before the marker chain ended, so the full image
					// is decoded instead.
					instream.Close();
					instream.Dispose();
					return _imageSizeSlow(file);
				}
				byte[] ihdr = System.Text.Encoding.ASCII.GetBytes("IHDR");
				// IHDR normally begins at offset 12, with width at bytes 16 to 19 and height at 20
				// to 23. When a 16-byte chunk comes first, IHDR sits at 28 and the dimensions at
				// 32 to 39.
				if (!memcmp(header, 28, ihdr, 4))
				{
					if (!memcmp(header, 12, ihdr, 4))
						return _imageSizeSlow(file);
					// Only the low two bytes of each 32-bit big-endian field are combined. For a
					// width of 300 (0x12C), header[18] is 0x01 and header[19] is 0x2C, giving 256
					// + 44 = 300.
					uint w = (uint)(header[19] + (header[18] << 8));
					uint h = (uint)(header[23] + (header[22] << 8));
					size = new CCSize(w, h);
					_imageSizes[file] = size;
					return size;
				}
				else
				{
					uint w = (uint)(header[35] + (header[34] << 8));
					uint h = (uint)(header[39] + (header[38] << 8));
					size = new CCSize(w, h);
					_imageSizes[file] = size;
					return size;
				}
			}
		}

		/// <summary>
		/// Compares len bytes of a, starting at offset, with the first len bytes of b; the caller
		/// must keep offset + len within a.
		/// </summary>
		private static bool memcmp(byte[] a, int offset, byte[] b, int len)
		{
			for (int i = 0; i < len; i++)
			{
				if (a[offset] != b[i])
				{
					return false;
				}
				offset++;
			}
			return true;
		}


		private string modelAsString()
		{
			return "Xamarin";
		}

		static bool isWifiEnabled()
		{
            return false;
		}

		public static DHImage initImage(string file)
		{
			DHImage ret = DHImage.ImageNamed(file);
			return ret;
		}

		/// <summary>
		/// Returns one label per entry of GetPeopleSets, with "family" added at index 0, so
		/// names[i+1] labels sets[i]. Inserting at a distance from the end keeps the positions
		/// right when earlier inserts happened. With school and stores: school gives family,
		/// daddys, daddys, mummys, mummys and so on (10 names), and stores then inserts at 10-5 =
		/// 5, just before girls.
		/// </summary>
		public List<string> GetPeopleSetsNames()
		{
			List<string> psns = new List<string>(new string[] { "family", "daddys", "mummys", "girls", "boys", "babies", "grandparents", "pets" });
			if (DHHouse.SHA("school") == 0x0F39685A)
			{
				psns.Insert(1,"daddys");
				psns.Insert(3, "mummys");
			}
			if (DHHouse.SHA("stores") == 0x1070EB12)
			{
				psns.Insert(psns.Count - 5, "mummys");
			}
			if (DHHouse.SHA("hospital") == 0x78A77C01)
			{
				psns.Insert(psns.Count - 5, "daddys");
			}
			if (DHHouse.SHA("mall") == 0x0B885DDE)
			{
				psns.Insert(psns.Count-3, "daddys");
			}
			return psns;
		}

		public static void SetWidescreen()
		{
			Widescreen = true;
		}

		static float NativeScale()
		{
			return 1f;
		}

		public NSDictionary GetFamily()
		{
			return family;
		}

		/// <summary>
		/// Creates the instance on first use, with no locking. That first call runs the
		/// constructor, which reads preferences and assets, so Activity must already be assigned.
		/// </summary>
		public static DHHouse SharedDHHouse()
		{
			if (_dhhouse == null)
			{
				_dhhouse = new DHHouse();
			}
			return _dhhouse;
		}

		/// <summary>
		/// Tries every combination of the five sample rates, 16-bit then 8-bit, and mono then
		/// stereo, which is 20 in all. It returns the first recorder that initializes and actually
		/// enters the recording state, still recording. Recorders that initialize but do not start
		/// are released, exceptions move on to the next combination, and null means none worked.
		/// </summary>
		static AudioRecord getAudioDevice()
		{
			foreach (int rate in mSampleRates)
			{
				foreach (Android.Media.Encoding audioFormat in new[] { Android.Media.Encoding.Pcm16bit, Android.Media.Encoding.Pcm8bit })
				{
					foreach (Android.Media.ChannelIn channelConfig in new[] { Android.Media.ChannelIn.Mono, Android.Media.ChannelIn.Stereo })
					{
						try
						{
							Utils.Log("Attempting rate " + rate + "Hz, bits: " + audioFormat + ", channel: " + channelConfig);
							int size = AudioRecord.GetMinBufferSize(rate, channelConfig, audioFormat);

							if (size != 0)
							{

								AudioRecord recorder = new AudioRecord(Android.Media.AudioSource.Default, rate, channelConfig, audioFormat, size);

								if (recorder.State == Android.Media.State.Initialized)
								{
									recorder.StartRecording();
									if (recorder.RecordingState == Android.Media.RecordState.Recording)
									{

										return recorder; // at this point, we have found a working sample rate.
									}
									else
									{
										recorder.Release();
									}
								}
							}
						}
						catch (Exception e)
						{
							Utils.Log(rate + "Exception, keep trying." + e.ToString());
						}
					}
				}
			}
			return null;
		}


		/// <summary>
		/// The order matters: CheckSyncedApps writes the "old" preference flags before SHA reads
		/// them further down.
		/// </summary>
		DHHouse()
		{
			micmult = 10f;

			_imageSizes = new Dictionary<string, CCSize>();
			Day = true;
			Rain = false;
			Snow = false;
			Darkness = 0f;

			CheckSyncedApps();

			DHObjects = new Dictionary<string, System.WeakReference>();
			DHViews = new Dictionary<string, System.WeakReference<DHView>>();
			DHSounds = new Dictionary<string, System.WeakReference<FISound>>();

			DHOUUID = 1;

			Utils.Log("loading image sizes");
			// Each line is "name,width,height"; a line with fewer fields or a non-integer size
			// throws out of the constructor.
			Stream instream = Utils.getAsset("imagesizes.csv");

			StreamReader sr = new StreamReader(instream);
			string line;
			while ((line = sr.ReadLine()) != null)
			{
				string[] sizes = line.Split(',');
				_imageSizes[sizes[0]] = new CCSize(Int32.Parse(sizes[1]), Int32.Parse(sizes[2]));
			}
			if (DHHouse.SHA("school") == 0x0F39685A)
			{
				SetupMicDevice();
			}
			// Not awaited; the download finishes in the background and fills gasprices later.
			FetchGasPrices();
		}

		private DHHouse(NSCoder decoder)
		{
		}

		/// <summary>
		/// The latest sound registered for a uuid replaces any earlier entry.
		/// </summary>
		internal static void RegisterSound(FISound sound)
		{
			if (sound == null) return;
			SharedDHHouse().DHSounds[sound.Uuid] = new WeakReference<FISound>(sound);
		}

		/// <summary>
		/// Removes the entry only if it still points at this exact sound, so a newer sound
		/// registered under the same uuid stays.
		/// </summary>
		public static void UnregisterSound(FISound sound)
		{
			string uuid = sound.Uuid;
			if (sound != null && SharedDHHouse().GetSound(sound.Uuid) == sound)
			{
				Utils.Log("unregistering sound " + uuid);
				SharedDHHouse().DHSounds.Remove(uuid);
			}
		}

		/// <summary>
		/// Returns null for a null uid, an unknown uid, or a sound that has already been collected.
		/// </summary>
		public FISound GetSound(string uid)
		{
			FISound os = null;
			if (uid == null) return null;
			WeakReference<FISound> miss;
			DHSounds.TryGetValue(uid, out miss);
			if (miss == null) return null;
			miss.TryGetTarget(out os);
			return os;
		}


		/// <summary>
		/// Replaces any view registered under the same uuid. When the multipeer handler is
		/// connected, the old live view is also taken off screen, and any ghost link between it and
		/// its original is cleared on both sides.
		/// </summary>
		public static void RegisterView(DHView view)
		{
			if (view.Uuid == null) return;
			if (view.Uuid.Contains("ghost")) Utils.Log("registering " + view.Uuid);
			DHView oldview = SharedDHHouse().GetView(view.Uuid, true);
			if (oldview != null && MPCHandler.Singleton().Connected)
			{
				Utils.Log("removing existing view " + view.Uuid);
				if (oldview is ObjectView)
				{
					ObjectView ov = (ObjectView)oldview;
					if (ov.GhostOf != null)
					{
						ov.GhostOf.Ghost = null;
						ov.GhostOf = null;
					}
				}
				oldview.RemoveFromSuperview();
			}

			string uuid = view.Uuid;
			SharedDHHouse().DHViews[uuid] = view;
		}

		/// <summary>
		/// Removes the entry only when the registry still maps the uuid to this same view.
		/// </summary>
		public static void UnregisterView(DHView view)
		{
			string uuid = view.Uuid;
			if (view != null && uuid != null && SharedDHHouse().GetView(view.Uuid, true) == view)
			{
				SharedDHHouse().DHViews.Remove(uuid);
				if (view is ObjectView)
				{
					Utils.Log("Unregistering " + uuid + " - " + ((ObjectView)view).Object.Name);
				}
			}
		}

		public static void UnregisterAllViews()
		{
			SharedDHHouse().DHViews.Clear();
		}

		/// <summary>
		/// Null covers a null uid, an unknown uid, or a collected view. Misses for the "room" uid
		/// are never logged.
		/// </summary>
		public DHView GetView(string uid, bool surpresserror = false)
		{
			if (uid == null)
			{
				Utils.Log("GetView requested null uid");
				return null;
			}
			WeakReference<DHView> m = null;
			DHViews.TryGetValue(uid, out m);
			if (m == null)
			{
				if (!surpresserror && !uid.IsEqualToString("room")) Utils.Log("GetView could not find uid " + uid);
				return null;
			}
			DHView ret = null;
			m.TryGetTarget(out ret);
			return ret;
		}

		/// <summary>
		/// Only DHObject and DHBlackboard instances that have a uuid are registered; any other
		/// object is ignored.
		/// </summary>
		public static void RegisterObject(object ob)
		{
			string uuid = null;
			if (ob is DHObject)
			{
				uuid = ((DHObject)ob).uuid;
				if (uuid == null) return;
			}
			if (ob is DHBlackboard)
			{
				uuid = ((DHBlackboard)ob).uuid;
				if (uuid == null) return;
			}
			if (uuid != null)
				SharedDHHouse().DHObjects[uuid] = new WeakReference(ob);
		}

		public static void UnregisterObject(object ob)
		{
			DHObject dho = (DHObject)ob;
			// Removes the entry only when the registry still returns this same object for the
			// uuid.
			if (dho != null && dho.uuid != null && GetObject(dho.uuid, true) == dho)
			{
				string uuid = dho.uuid;
				SharedDHHouse().DHObjects.Remove(uuid);
			}
		}

		/// <summary>
		/// Returns the weak reference's target, which is null once the object is collected, just as
		/// it is for an unknown uid.
		/// </summary>
		public static object GetObject(string uid, bool surpresserror = false)
		{
			if (uid == null)
			{
				Utils.Log("GetObject requested null uid");
				return null;
			}
			WeakReference miss;
			if (!SharedDHHouse().DHObjects.TryGetValue(uid, out miss))
			{
				if (!surpresserror) Utils.Log("GetObject could not find DHObject " + uid);
				return null;
			}
			return miss.Target;
		}

		/// <summary>
		/// Probes another package's save provider by opening its d48.plist. A successful open, or a
		/// FileNotFoundException (the provider answered but no file exists yet), returns true; any
		/// other failure means the provider is unreachable and returns false.
		/// </summary>
		public static bool CanReadSaveData(string p)
		{
			string bulp = "content://" + p + ".savegame/game/d48.plist";
			Android.Net.Uri uri = Android.Net.Uri.Parse(bulp);
			Utils.Log("Checking sharing for " + bulp);
			ParcelFileDescriptor parcelFile = null;
			try
			{
				parcelFile = Activity.ContentResolver.OpenFileDescriptor(uri, "r");
				parcelFile.Close();
			}
			catch (Exception e)
			{
				// These errors are exceptions and are expected
				if (e is Java.IO.FileNotFoundException)
				{
					Utils.Log("File not found but good");
				}
				else
				{
					// Anything else is not expected
					Utils.Log("No Provider for " + p);
					return false;
				}
			}
			try
			{
				parcelFile.Close();
			}
			catch (Exception ex)
			{ }
			return true;
		}

		/// <summary>
		/// Reads another package's lastsave file: line one is the save time and line two the data
		/// version, which defaults to 29 when missing. Any read or parse error leaves whatever was
		/// parsed before it. A version above 48 returns a null time: "…\n50" gives (null, 50),
		/// "…\n48" gives (time, 48), and an unreadable file gives (null, 29).
		/// </summary>
		public static Tuple<DateTime?, int> SaveTime(string package)
		{
			string bulp = "content://" + package + ".savegame/game/lastsave";
			Android.Net.Uri uri = Android.Net.Uri.Parse(bulp);
			Utils.Log("Checking lastsave for " + bulp);
			DateTime? res = null;
			int v = 29;
			try
			{
				ParcelFileDescriptor parcelFile = Activity.ContentResolver.OpenFileDescriptor(uri, "r");
				Java.IO.FileDescriptor fd = parcelFile.FileDescriptor;
				Java.IO.FileReader bytes = new Java.IO.FileReader(fd);
				Java.IO.BufferedReader reader = new Java.IO.BufferedReader(bytes);
				string date = reader.ReadLine();
				Utils.Log("date = " + date);
				res = DateTime.Parse(date);
				string vs = reader.ReadLine();
				if (vs != null)
				{
					Utils.Log("v = " + vs);
					v = int.Parse(vs);
				}
				reader.Close();
				bytes.Close();
				parcelFile.Close();
			}
			catch (Exception ex)
			{
				Utils.Log(ex.Message);
			}
			if (v > int.Parse("48"))
				return new Tuple<DateTime?, int>(null, v);
			else
				return new Tuple<DateTime?, int>(res, v);
		}

		/// <summary>
		/// An empty app name means the base package, and anything else is appended after a dot; an
		/// empty string means the package is not installed or the query failed.
		/// </summary>
		private string getPackageVersion(string app)
		{
			if (app.Length > 0)
			{
				app = "." + app;
			}
			string version = "";
			try
			{
				var pInfo = Activity.PackageManager.GetPackageInfo("com.brirovia" + app,0);
				version = pInfo.VersionName;
			}
			catch
			{

			}
			return version;
		}

		/// <summary>
		/// Same naming rule as getPackageVersion; returns that package's files directory, or an
		/// empty string when its context cannot be created.
		/// </summary>
		private string getPackageDir(string app)
		{
			if (app.Length > 0)
			{
				app = "." + app;
			}
			string version = "";
			try
			{
				version = Activity.CreatePackageContext("com.brirovia" + app, PackageContextFlags.IgnoreSecurity).FilesDir.AbsolutePath;
			}
			catch
			{

			}
			return version;
		}

		public void CheckSyncedApps()
		{
			Apps = new Dictionary<string, bool>();
			AppsSynced = new Dictionary<string, bool>();
			string datav = "48";
			Utils.Log("Data Version " + datav);
			string houseVersion = getPackageVersion("");
			string[] vs = houseVersion.Split('.');
			if (vs.Length > 3)
			{
				houseVersion = vs[3];
			}
			else
			{
				houseVersion = "";
			}

			string storesVersion = "";
			try
			{
				// Same result as the other checks, but a short version is handled by catching the
				// out-of-range index rather than testing the length.
				storesVersion = getPackageVersion("stores");
				vs = storesVersion.Split('.');
				storesVersion = vs[3];
			}
			catch
			{
				storesVersion = "";
			}
			string schoolVersion = getPackageVersion("school");
			vs = schoolVersion.Split('.');
			if (vs.Length > 3)
			{
				schoolVersion = vs[3];
			}
			else
			{
				schoolVersion = "";
			}
			string hospitalVersion = getPackageVersion("hospital");
			vs = hospitalVersion.Split('.');
			if (vs.Length > 3)
			{
				hospitalVersion = vs[3];
			}
			else
			{
				hospitalVersion = "";
			}

			string houseDir = getPackageDir("");
			string storesDir = getPackageDir("stores");
			string schoolDir = getPackageDir("school");
			string hospitalDir = getPackageDir("hospital");
			string plusDir = getPackageDir("plus");
			Apps["mybriroviahouse"] = !houseDir.IsEqualToString("");
			AppsSynced["mybriroviahouse"] = houseVersion.IsEqualToString(datav);
			Apps["mybriroviastores"] = !storesDir.IsEqualToString("");
			AppsSynced["mybriroviastores"] = storesVersion.IsEqualToString(datav);
			Apps["mybriroviaschool"] = !schoolDir.IsEqualToString("");
			AppsSynced["mybriroviaschool"] = schoolVersion.IsEqualToString(datav);
			Apps["mybriroviahospital"] = !hospitalDir.IsEqualToString("");
			AppsSynced["mybriroviahospital"] = hospitalVersion.IsEqualToString(datav);
			Apps["myjalvivia"] = !plusDir.IsEqualToString("");
			AppsSynced["myjalvivia"] = Apps["myjalvivia"];
			ISharedPreferences history = Activity.GetSharedPreferences("old", FileCreationMode.Private);
			ISharedPreferencesEditor editor2 = history.Edit();
			// Flags are only ever set to true here, so SHA keeps unlocking an area after its app
			// is uninstalled. The backup manager is told the preferences changed.
			if (Apps["mybriroviahouse"])
			{
				editor2.PutBoolean("houses", true);
			}
			if (Apps["mybriroviastores"])
			{
				editor2.PutBoolean("stores", true);
			}
			if (Apps["mybriroviaschool"])
			{
				editor2.PutBoolean("school", true);
			}
			if (Apps["mybriroviahospital"])
			{
				editor2.PutBoolean("hospital", true);
			}
			editor2.Apply();
			Android.App.Backup.BackupManager bm = new Android.App.Backup.BackupManager(Activity);
			bm.DataChanged();
			appsNotInSync = false;
			foreach (string s in Apps.Keys)
			{
				// Out of sync when any app is installed but at another data version. An app that
				// is absent, or present and matching, does not count.
				if (Apps[s] != AppsSynced[s])
				{
					appsNotInSync = true;
				}
			}
		}

		public static bool AppsInSync()
		{
			return !SharedDHHouse().appsNotInSync;
		}

		public static bool AppPresent(string app)
		{
			return AppPresentSynced(app, false);
		}

		/// <summary>
		/// With insync the dictionary indexer is used, which throws for an unknown app name; the
		/// plain check returns false instead.
		/// </summary>
		public static bool AppPresentSynced(string app, bool insync)
		{
			if (insync)
			{
				return SharedDHHouse().AppsSynced[app];
			}
			return (SharedDHHouse().Apps.ContainsKey(app) && SharedDHHouse().Apps[app]);
		}


		/// <summary>
		/// Builds the base house from the bundled dictionary, which must contain "idcount" and
		/// "rooms". _loading is held true while DHRoom constructors run, so nothing they touch is
		/// recorded as changed.
		/// </summary>
		public void LoadRoomsFromDictionary(NSDictionary dict)
		{
			Utils.Log("Loading original rooms");
			_loading = true;
			_loaded = false;
			DHOUUID = 1;
			Uid = "";


			String foo = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
			for (int iii = 0;iii < 5;iii++)
            {
				Uid += foo[Utils.arc4random() % foo.Length];

			}
			Uids = new Dictionary<string, DHObject>();
			int OidCount = dict["idcount"].IntValue();
			Roomids = new CCRawList<DHRoom>();
			Oids = new CCRawList<DHObject>();
			changedObjects = new HashSet<DHObject>();
			deletedObjects = new List<DHObject>();
			for (int i = 0; i < OidCount; i++)
			{
				Oids.Add(null);
			}
			rooms = new NSArray();
			int top = 0;
			foreach (NSDictionary rd in (NSArray)dict.ObjectForKey("rooms"))
			{
				DHRoom room = new DHRoom(rd, this);
				if (room.oid > top) top = room.oid;
				rooms.Add(room);
			}

			// Roomids is sized to the highest oid plus one. With rooms 1, 2 and 5 it gets six
			// slots, and slots 0, 3 and 4 stay null.
			for (int i = 0; i <= top; i++)
			{
				Roomids.Add(null);
			}
			foreach (DHRoom r in rooms)
			{
				Roomids[r.oid] = r;
			}
			LastDrawTime = new NSDate(default(DateTime));
			LoadDefaultFamily();
			_loading = false;
			_loaded = true;
			Utils.Log("Loaded lfrd");
		}

		/// <summary>
		/// Runs only once per recorder. A denied permission stops setup, while an Unknown status or
		/// an exception from the permission plugin carries on to open the device anyway.
		/// </summary>
		public async Task SetupMicDevice()
		{


			if (audRecorder != null) return;
			try
			{
				Utils.Log("requesting mic permission");
				var status = await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.MicrophonePermission>();
				if (status != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
				{
					var should = await Plugin.Permissions.CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Plugin.Permissions.Abstractions.Permission.Microphone);
					status = await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.MicrophonePermission>();
				}
				if (status == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
				{
					Utils.Log("Mic Permission granted");
				}
				else if (status != Plugin.Permissions.Abstractions.PermissionStatus.Unknown)
				{
					Utils.Log("Mic Permission denied");
					return;
				}
			}
			catch(Exception e)
			{
			}
			MicChannels = 1;
			BufferSize = 0;
			volumeData = new float[30];
			volumeDataIndex = 0;
			audRecorder = getAudioDevice();
			if (audRecorder != null)
			{
				MicChannels = audRecorder.ChannelCount;
				MicSampleRate = audRecorder.SampleRate;
				// Ten seconds of samples: 44100 Hz mono gives room for 441000 floats.
				Ringbuffer = new CircularBuffer<float> ((uint) (MicSampleRate * MicChannels * 10));
				MicData = new float[8192];
			}
		}


		/// <summary>
		/// Needs SetupMicDevice to have produced a recorder. The worker loops until
		/// EnableMic(false) clears _micenabled, and every pass reads about one sixtieth of a second
		/// of audio.
		/// </summary>
		public void StartRecordingThread()
		{
			if(audRecorder != null)
			{
				ThreadPool.QueueUserWorkItem(o =>
				{
					// For example 44100 Hz mono gives 735 samples per read, and 48000 Hz stereo
					// gives 1600.
					int bufferSamples = audRecorder.SampleRate * audRecorder.ChannelCount / 60;
					bool stereo = (audRecorder.ChannelCount == 2);
					byte[] bufferbyte = new byte[8192];
					short[] buffershort = new short[8192];
					while (audRecorder != null && _micenabled)
					{
						double sum = 0;
						if (audRecorder.AudioFormat == Android.Media.Encoding.Pcm8bit)
						{
							MicSamples = audRecorder.Read(bufferbyte, 0, bufferSamples);
							for (int i = 0; i < MicSamples; i++)
							{
								// 8-bit PCM is unsigned and centred on 128, so this maps bytes 0
								// to 255 onto -1 to just under 1.
								MicData[i] = (float)(bufferbyte[i] - 128) / 128;
								sum += MicData[i] * MicData[i];
							}
							sum /= MicSamples;
							MicLevel = (float) System.Math.Sqrt(sum);
							
							// Only while Recording is set does a copy of this read go into the
							// ring buffer; level metering runs either way.
							if (Recording)
							{
								float[] ff = new float[MicSamples];
								Array.Copy(MicData, 0, ff, 0, ff.Length);
								Ringbuffer.Enqueue(ff);
							}
						}
						else
						{
							MicSamples = audRecorder.Read(buffershort, 0, bufferSamples);	
							for (int i = 0; i < MicSamples * audRecorder.ChannelCount; i++)
							{
								// Dividing by 32768 maps signed 16-bit samples onto -1 to just
								// under 1.
								MicData[i] = (float)buffershort[i] / (Int16.MaxValue + 1);
								sum += MicData[i] * MicData[i];
							}
							sum /= MicSamples;
							MicLevel = (float)System.Math.Sqrt(sum);
							MicSamples /= audRecorder.ChannelCount;
							if (Recording)
							{
								float[] ff = new float[MicSamples * audRecorder.ChannelCount];
								Array.Copy(MicData, 0, ff, 0, ff.Length);
								Ringbuffer.Enqueue(ff);
							}
						}
						BufferSize += MicSamples;

						// At about 60 reads a second, the 30-entry ring covers roughly half a
						// second, and the background level is the RMS of those levels.
						volumeData[volumeDataIndex] = MicLevel;
						volumeDataIndex++;
						if (volumeDataIndex >= 30)
						{
							volumeDataIndex = 0;
						}
						sum = 0;
						for (int i = 0; i < volumeData.Length; i++)
						{
							sum += volumeData[i] * volumeData[i];
						}
						sum /= 30f;
						MicBackgroundLevel = (float)System.Math.Sqrt(sum);

					}
				});
			}
		}

		public static void CancelTimers()
		{
		}

		/// <summary>
		/// Returns one app's objects to their original rooms and then drops change records, so that
		/// the following save no longer contains those edits. The flags are set to loading during
		/// the moves, which stops AddObject from registering new changes.
		/// </summary>
		public void ResetAppWith(string app, NSDictionary dict)
		{
			SharedDHHouse()._loaded = false;
			SharedDHHouse()._loading = true;
			CancelTimers();
			List<DHObject> objs = new List<DHObject>();
			foreach (DHRoom room in rooms)
			{
				foreach (DHObject item in room.AllObjects())
				{
					objs.Add(item);
					foreach (DHObject o in item.AllHeldObjects())
						objs.Add(o);
				}
			}
			foreach (DHObject o in objs)
			{
				// Only movable objects that are not rubbish, whose original room belongs to the
				// app and that currently sit in a room of another app, are moved back.
				if (!o.Movable || o.Bool("rubbish")) continue;
				if (!o.GetOriginalRoom().ForApp.IsEqualToString(app)) continue;
				if (o.Room.ForApp.IsEqualToString(app))
					continue;
				Utils.Log("== putting " + o.Name + " back into " + o.GetOriginalRoom().Image);
				o.GetOriginalRoom().AddObject(o);
			}
			// Each pass copies changedObjects and deletedObjects into a fresh list, so entries can
			// be removed from the real collections while iterating.
			List<DHObject> delobj = new List<DHObject>(changedObjects);
			delobj.AddRange(deletedObjects);
			foreach (DHObject o in delobj)
			{
				// First pass drops records for objects whose original room has oid 1.
				if (o.GetOriginalRoom().oid == 1)
				{
					Utils.Log("== resetting " + o.Name);
					changedObjects.Remove(o);
					deletedObjects.Remove(o);
				}
			}
			delobj = new List<DHObject>(changedObjects);
			delobj.AddRange(deletedObjects);
			foreach (DHObject o in delobj)
			{
				// Second pass drops records for objects currently held by a person.
				if (o.Held && o.Held_by.IsType("person"))
				{
					Utils.Log("-- resetting " + o.Name);
					changedObjects.Remove(o);
					deletedObjects.Remove(o);
				}
			}
			delobj = new List<DHObject>(changedObjects);
			delobj.AddRange(deletedObjects);
			foreach (DHObject o in delobj)
			{
				// Third pass drops records for base-house objects whose original room belongs to
				// the app.
				if (o.GetOriginalRoom().ForApp.IsEqualToString(app) && o.Oid > 0)
				{
					Utils.Log("++ resetting " + o.Name);
					changedObjects.Remove(o);
					deletedObjects.Remove(o);
				}
			}
			delobj = new List<DHObject>(changedObjects);
			delobj.AddRange(deletedObjects);
			foreach (DHObject o in delobj)
			{
				// Last pass drops records for objects now in one of the app's rooms or in a room
				// with no ForApp.
				if (o.Room.ForApp.IsEqualToString(app) || o.Room.ForApp == null)
				{
					Utils.Log("** resetting " + o.Name);
					changedObjects.Remove(o);
					deletedObjects.Remove(o);
				}
			}
			// ForceNextSave is needed so the 5-second throttle in StoreHouse does not skip this
			// save; the flags are restored first because StoreHouse refuses to save an unloaded
			// house.
			ForceNextSave();
			Utils.Log("loaded raw");
			SharedDHHouse()._loaded = true;
			SharedDHHouse()._loading = false;
			StoreHouse();
			Utils.SetIntPref("roomup", 0);
			Utils.SetIntPref("roomleft", 0);
		}

		/// <summary>
		/// Held movable objects are destroyed if they are rubbish and reset otherwise; the holder
		/// itself is reset last.
		/// </summary>
		public void ResetObject(DHObject ob)
		{
			foreach (DHObject o in ob.AllHeldObjects())
			{
				if (o.BoolValue("movable"))
				{
					if (o.BoolValue("rubbish"))
					{
						o.Destroy();
					}
					else
					{
						o.Reset();
					}
				}
			}

			ob.Reset();
		}

		/// <summary>
		/// Reads the gzip-compressed family plist written by StoreFamily. Anything other than a
		/// dictionary with exactly five entries, including a missing or unreadable file, falls back
		/// to ResetDefaultFamily.
		/// </summary>
		public void LoadDefaultFamily()
		{
			family = new NSDictionary();
			string datapath = Activity.FilesDir.AbsolutePath + "/savegame";
			string bulp = "file://" + System.IO.Path.Combine(datapath,"family.plist");
			Utils.Log("reading family " + bulp);
			string savedata = null;
			try
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse(bulp);
				using (Stream compressedStream = Activity.ContentResolver.OpenInputStream(uri))
				using (Stream gzipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
				using (StreamReader sr = new StreamReader(gzipStream))
				{
					savedata = sr.ReadToEnd();
				}
				Utils.Log("got family data - " + savedata.Length);
			}
			catch (Exception e)
			{
				Utils.Log("Could not read family file");
			}
			family = new NSDictionary();
			NSDictionary p = null;
			try
			{
				if (savedata != null)
				{
					byte[] b = Encoding.ASCII.GetBytes(savedata);
					Utils.Log("got bytes");
					p = (NSDictionary)PropertyListParser.Parse(b);
					Utils.Log("Loaded plist");
				}
			}
			catch
			{
				Utils.Log("failed to load family data");
			}
			if (p == null || p.Count != 5)
			{
				ResetDefaultFamily();
				return;
			}
			family = p;
		}

		/// <summary>
		/// Keys are person types and values are person Uids; SetObjectForKey takes the value first,
		/// so "daddy" maps to "daddy1".
		/// </summary>
		public void ResetDefaultFamily()
		{
			NSDictionary def = new NSDictionary();
			def.SetObjectForKey("daddy1", "daddy");
			def.SetObjectForKey("mummy1", "mummy");
			def.SetObjectForKey("girl1", "girl");
			def.SetObjectForKey("boy1", "boy");
			def.SetObjectForKey("baby1", "baby");
			family = def;
		}

		/// <summary>
		/// For each role whose chosen person is not the role's default (role + "1"), finds the
		/// first object with the chosen name. If that object's room has no Image, it swaps rooms
		/// with the default person and takes the default person's centre.
		/// </summary>
		public void ChangeFamilyToDefault()
		{
			ICollection<string> pset = family.Keys;
			foreach (string p in pset)
			{
				string dflt = p + "1";
				if (dflt.IsEqualToString(family[p].ToString())) continue;
				var mvers = GetObjectsNamed(family[p].ToString());
				if (mvers.Count > 0)
				{
					DHObject mover = (DHObject)mvers[0];
					if (mover.Room.Image == null)
					{
						DHObject movee = (DHObject)GetObjectsNamed(dflt)[0];
						DHRoom r = mover.Room;
						r.MoveObjectToRoom(mover, movee.Room);
						movee.Room.MoveObjectToRoom(movee, r);
						mover.Center = movee.Center;
					}
					continue;
				}
			}
		}

		void EncodeWithCoder(NSCoder encoder)
		{
		}


		/// <summary>
		/// Converts an object graph into plist-storable values. Custom types become dictionaries
		/// tagged under "__c": DHP, DHO or DHB, or the full type name when a public Plist method is
		/// found by reflection. Null results are dropped from dictionaries and arrays, and NSNull
		/// becomes null.
		/// </summary>
		public static NSObject Plist(object obj)
		{
			if (obj is NSNumber)
			{
				return (NSNumber)obj;
			}
			else
			if (obj is NSString || obj is String || obj is NSDate || obj == null)
			{
				return (NSObject)obj;
			}
			else
			if (obj is NSDictionary)
			{
				NSDictionary d = (NSDictionary)obj;
				NSDictionary ret = new NSDictionary();
				foreach (string s in d.Keys)
				{
					object o = Plist(d.ObjectForKey(s));
					if (o != null)
					{
						ret.SetObjectForKey(o, s);
					}
				}
				return ret;
			}
			else
			if (obj is NSArray)
			{
				NSArray d = (NSArray)obj;
				NSArray a = new NSArray(d.Count);
				foreach (object o in d)
				{
					object p = Plist(o);
					if (p != null)
					{
						a.Add(p);
					}
				}
				return a;
			}
			else
			if (obj is NSData)
			{
				return (NSData)obj;
			}
			else
			if (obj is DHPoint)
			{
				NSObject o = Plist(((DHPoint)obj).Plist());
				var d = o as NSDictionary;
				d.SetObjectForKey("DHP", "__c");
				return d;
			}
			else
			if (obj is DHObject)
			{
				NSObject o = Plist(((DHObject)obj).Plist());
				var d = o as NSDictionary;
				d.SetObjectForKey("DHO", "__c");
				return d;
			}
			else
			if (obj is DHBlackboard)
			{
				NSObject o = Plist(((DHBlackboard)obj).Plist());
				var d = o as NSDictionary;
				d.SetObjectForKey("DHB", "__c");
				return d;
			}

			else
			{

				MethodInfo p = obj.GetType().GetMethod("Plist");
				if (p != null)
				{
					NSObject o = Plist(p.Invoke(obj, null));
					var d = o as NSDictionary;
					// GetType().ToString() gives the namespace-qualified name, which is the string
					// LoadPlist expects for DHRoom.
					d.SetObjectForKey(obj.GetType().ToString(), "__c");
					return d;
				}
				else
				{
					if (obj is NSNull)
						return null;
					Utils.Log("No write method for " + obj.GetType().ToString());
				}
			}
			return null;
		}

		/// <summary>
		/// Reverses Plist. A dictionary with a "__c" tag is rebuilt as its type through the
		/// object's InitWithPlist; an untagged dictionary is loaded entry by entry; arrays are
		/// loaded element by element; any other value is returned unchanged.
		/// </summary>
		public static object LoadPlist(object obj)
		{
			if (obj is NSNull)
			{
				return null;
			}
			else
			if (obj is NSDictionary)
			{
				NSDictionary d = (NSDictionary)obj;
				string o = d["__c"].ToString();
				if (o != null)
				{
					if (o.Equals("DHP"))
					{
						DHPoint p = new DHPoint();
						p.InitWithPlist(d);
						return p;
					}
					else
					if (o.Equals("DHO"))
					{
						DHObject p = new DHObject();
						p.InitWithPlist(d);
						return p;
					}
					else
					if (o.Equals("BriroVia.DHRoom"))
					{
						DHRoom p = new DHRoom();
						p.InitWithPlist(d);
						return p;
					}
					else
					if (o.Equals("DHB"))
					{
						DHBlackboard b = new DHBlackboard();
						b.InitWithPlist(d);
						return b;
					}
					else
					{
						// A tag naming no acceptable type falls back to a DHBlackboard, so only
						// types that pass IsPlistLoadableType are ever constructed by reflection.
						Type t = Type.GetType(o);
						if (!IsPlistLoadableType(t))
						{
							DHBlackboard b = new DHBlackboard();
							b.InitWithPlist(d);
							return b;
						}
						else
						{
							NSObject p = (NSObject)Activator.CreateInstance(t);
							MethodInfo m = t.GetMethod("InitWithPlist");
							m.Invoke(p, new NSDictionary[] { d });
							return p;
						}
					}
				}
				else
				{
					NSDictionary p = new NSDictionary();
					foreach (string k in d.Keys)
					{
						object o2 = LoadPlist(d[k]);
						if (o2 == null) p[k] = null;
						else p[k] = NSObject.Wrap(o2);
					}
					return p;
				}
			}
			else
			if (obj is NSArray)
			{
				NSArray d = (NSArray)obj;
				NSArray a = new NSArray(d.Count);
				foreach (object o in d)
					a.Add(LoadPlist(o));
				return a;
			}
			return obj;
		}

		/// <summary>
		/// Accepts only concrete types from this assembly that derive from NSObject and have a
		/// public parameterless constructor and an InitWithPlist method.
		/// </summary>
		private static bool IsPlistLoadableType(Type t)
		{
			return t != null
				&& t.Assembly == typeof(DHHouse).Assembly
				&& typeof(NSObject).IsAssignableFrom(t)
				&& !t.IsAbstract
				&& t.GetConstructor(Type.EmptyTypes) != null
				&& t.GetMethod("InitWithPlist") != null;
		}

		/// <summary>
		/// The full-state format read back by InitWithPlist: the rooms plus the three weather
		/// flags.
		/// </summary>
		private NSDictionary Plist()
		{
			NSDictionary ret = new NSDictionary();
			ret["rooms"] = rooms;
			ret["day"] = NSNumber.Wrap(Day);
			ret["rain"] = NSNumber.Wrap(Rain);
			ret["snow"] = NSNumber.Wrap(Snow);
			return ret;
		}

		/// <summary>
		/// Restores the full-state format; a night save also sets Darkness to 1. The family is
		/// reloaded from its own file rather than from this dictionary.
		/// </summary>
		private void InitWithPlist(NSDictionary p)
		{
			Uids = new Dictionary<string, DHObject>();
			Oids = new CCRawList<DHObject>();
			changedObjects = new HashSet<DHObject>();
			deletedObjects = new List<DHObject>();
			rooms = LoadPlist(p.ObjectForKey("rooms")) as NSArray;
			Day = p.ObjectForKey("day").BoolValue();
			Rain = p.ObjectForKey("rain").BoolValue();
			Snow = p.ObjectForKey("snow").BoolValue();
			if (!Day) {
				Darkness = 1f;
			}
			LoadDefaultFamily();
		}

		public static DHRoom GetRoomWithId(int oid)
		{
			return SharedDHHouse().Roomids[oid];
		}

		/// <summary>
		/// Null when the slot for that Oid is empty.
		/// </summary>
		public static DHObject GetObjectWithId(int oid)
		{
			DHObject o = SharedDHHouse().Oids[oid];
			if (o != null)
			{
				return o;
			}
			return null;
		}

		/// <summary>
		/// Temp ids start at 1, so id n is entry n-1; only valid while RestoreHouseFromDiff runs.
		/// </summary>
		public static DHObject GetObjectWithTempId(int oid)
		{
			return SharedDHHouse().TempIds[oid - 1];
		}

		/// <summary>
		/// Rebuilds the house from the bundled base house, then applies the saved diff. With no
		/// readable save the base house alone is loaded and true is returned.
		/// </summary>
		public static bool RestoreHouseFromDiff()
		{
			Utils.Log("restore house from diff");
			DHHouse house = SharedDHHouse();
			house._loaded = false;
			house._loading = true;
			house.DHObjects.Clear();
			house.DHViews.Clear();
			house.DHSounds.Clear();
			string datapath = "house.plist";
			Utils.Log("Full");
			if (house.HouseData == null)
			{
				// The bundled house is parsed once and cached in HouseData; later restores rebuild
				// rooms from the cached dictionary.
				house.HouseData = (NSDictionary)PropertyListParser.Parse(Utils.getAsset(datapath));
			}
			Utils.Log("loaded housedata");
			SharedDHHouse().LoadRoomsFromDictionary(house.HouseData);
			// LoadRoomsFromDictionary ends with the house marked loaded, so loading is switched
			// back on to keep the diff replay from being recorded as new changes.
			house._loaded = false;
			house._loading = true;

			string savedata = null;
			datapath = Utils.GetSavePath() + "/savegame";
			string bulp = "file://" + System.IO.Path.Combine(datapath, "savegame.plist");
			Utils.Log("reading savegame " + bulp);
			try
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse(bulp);
				using (Stream compressedStream = Activity.ContentResolver.OpenInputStream(uri))
				using (Stream gzipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
				using (StreamReader sr = new StreamReader(gzipStream))
				{
					savedata = sr.ReadToEnd();
				}
				Utils.Log("got save data - " + savedata.Length);
			}
			catch (Exception e)
			{
				savedata = null;
				Utils.Log("Could not read savegame file");
				Utils.Log(e.Message);
				TrackError(e);
			}
			if (savedata == null)
			{
				Utils.Log("loaded rhfd");
				house._loaded = true;
				house._loading = false;
				return true;
			}
			byte[] b = Encoding.ASCII.GetBytes(savedata);
			Utils.Log("got bytes");
			NSDictionary p = (NSDictionary)PropertyListParser.Parse(b);
			Utils.Log("Loaded plist");

			// "d" lists the Oids of base objects to destroy.
			NSArray list = p["d"] as NSArray;
			if (list != null)
			{
				foreach (NSNumber n in list)
				{
					DHObject o = GetObjectWithId(n.IntValue());
					if (o != null)
					{
						if (o.Copyofid > 0)
						{
							Utils.Log("wtf? !!!!!!!! " + o.Name);
						}
						o.Destroy();
					}
				}
			}

			// New objects are listed under "n" or "new". Temp ids count from 1 in list order,
			// matching the order in which DiffData numbered them.
			list = p["n"] as NSArray;
			if (list == null)
			{
				list = p["new"] as NSArray;
			}
			house.TempIds = new List<DHObject>(list == null ? 0 : list.Count);
			int tempid = 0;
			if (list != null)
			{
				foreach (NSArray entry in list)
				{
					tempid++;
					DHObject o = null;
					// A dictionary holds start values for a brand-new object; a number is the Oid
					// of a base object to copy.
					if (entry[1] is NSDictionary)
					{
						o = new DHObject(entry[1] as NSDictionary, null);
						o.MPCnewObject = false;
						o.Tempid = tempid;
						house.TempIds.Add(o);
					}
					else
					{
						o = GetObjectWithId(entry[1].IntValue());
						if (o != null)
						{
							o = o.Copy();
							o.MPCnewObject = false;
							o.Tempid = tempid;
							house.TempIds.Add(o);
						}
						else
						{
							Utils.Log("failed to initialise temp " + (string)entry[0] + " - copy of " + (string)entry[1]);
							o = null;
						}
					}
					if (o != null)
					{
						// A three-element entry carries the uuid third, which is kept unless it is
						// one character long. A two-element entry carries the uuid first.
						if (entry.Count > 2)
						{
							string uuid = entry[2].StringValue();
							if (uuid.Length == 1)
							{
								Utils.Log($"UUID {uuid} discarded. Using {o.uuid} instead");
							}
							else
							{
								o.uuid = uuid;
							}
						}
						else
						{
							o.uuid = entry[0].StringValue();
						}
					}
				}
			}

			// Each "o" entry applies to the temp object numbered "tid" and to the base object
			// numbered "id", whichever is above zero; destroyed base objects are skipped.
			list = p["o"] as NSArray;
			if (list != null)
			{
				foreach (NSDictionary od in list)
				{
					int tid = od["tid"].IntValue();
					if (tid > 0)
					{
						DHObject t = house.TempIds[tid - 1];
						if (t != null)
						{
							t.DiffLoad(od);
						}
					}
					int id = od["id"].IntValue();
					if (id > 0)
					{
						DHObject o = GetObjectWithId(id);
						if (o != null && !o.Destroyed)
						{
							o.DiffLoad(od);
						}
					}
				}
			}
			house._loading = false;
			house.TempIds = null;
			Day = p["day"].BoolValue();
			Rain = p["rain"].BoolValue();
			Snow = p["snow"].BoolValue();
			SnowAmount = p["snowfall"].FloatValue();
			Utils.Log("loaded rhfd2");
			house._loaded = true;
			// Counts as a save, so StoreHouse waits 5 seconds before writing again.
			house.lastsaved = DateTime.Now;
			return true;
		}

		#region DHObject

		/// <summary>
		/// Returns the five current family members in daddy, mummy, girl, boy, baby order, or null
		/// when a lookup throws.
		/// </summary>
		public List<DHObject> GetPeople()
		{
			List<DHObject> r = new List<DHObject>(5);
			Utils.Log("Get People");
			try
			{
				r.Add(_getPerson("daddy"));
				r.Add(_getPerson("mummy"));
				r.Add(_getPerson("girl"));
				r.Add(_getPerson("boy"));
				r.Add(_getPerson("baby"));
			}
			catch
			{
				Utils.Log("Failed to load People");
				return null;
			}
			return r;
		}

		/// <summary>
		/// When the family entry names an unknown or null Uid, the role's default person (role +
		/// "1") is used instead.
		/// </summary>
		private DHObject _getPerson(string person)
		{
			var z = family[person].ToString();
			if (z == null || !Uids.ContainsKey(z) || Uids[z] == null)
			{
				Utils.Log(person + " not found");
				z = person + "1";
			}
			return Uids[z];
		}

		/// <summary>
		/// Builds the selectable person groups in a fixed order, adding the school, stores,
		/// hospital and mall groups only when SHA reports those areas unlocked. Each Uid used must
		/// exist in Uids, otherwise the indexer throws.
		/// </summary>
		public List<List<DHObject>> GetPeopleSets()
		{
			List<List<DHObject>> retlist = new List<List<DHObject>>(5);
			List<DHObject> l = new List<DHObject>(5);
			l.Add(Uids["daddy1"]);
			l.Add(Uids["daddy2"]);
			l.Add(Uids["daddy3"]);
			retlist.Add(l);

			if (DHHouse.SHA("school") == 0x0F39685A)
			{
				l = new List<DHObject>(5);
				l.Add(Uids["daddy4"]);
				l.Add(Uids["daddy5"]);
				l.Add(Uids["daddy6"]);
				retlist.Add(l);
			}

			l = new List<DHObject>(5);
			l.Add(Uids["mummy1"]);
			l.Add(Uids["mummy2"]);
			l.Add(Uids["mummy3"]);
			retlist.Add(l);


			if (DHHouse.SHA("stores") == 0x1070EB12)
			{
				l = new List<DHObject>(5);
				l.Add(Uids["grocer"]);
				l.Add(Uids["mummy10"]);
				l.Add(Uids["mummy11"]);
				l.Add(Uids["mummy12"]);
				retlist.Add(l);
			}

			if (DHHouse.SHA("school") == 0x0F39685A)
			{
				l = new List<DHObject>(5);
				l.Add(Uids["mummy4"]);
				l.Add(Uids["mummy5"]);
				l.Add(Uids["mummy6"]);
				l.Add(Uids["mummy7"]);
				retlist.Add(l);
			}

			if (DHHouse.SHA("hospital") == 0x78A77C01)
			{
				l = new List<DHObject>(5);
				l.Add(Uids["daddy7"]);
				l.Add(Uids["daddy8"]);
				l.Add(Uids["mummy8"]);
				l.Add(Uids["mummy9"]);
				retlist.Add(l);
			}

			l = new List<DHObject>(5);
			l.Add(Uids["girl1"]);
			l.Add(Uids["girl2"]);
			l.Add(Uids["girl3"]);
			l.Add(Uids["girl4"]);
			l.Add(Uids["girl5"]);
			retlist.Add(l);

			l = new List<DHObject>(5);
			l.Add(Uids["boy1"]);
			l.Add(Uids["boy2"]);
			l.Add(Uids["boy3"]);
			l.Add(Uids["boy4"]);
			l.Add(Uids["boy5"]);
			retlist.Add(l);

			if (DHHouse.SHA("mall") == 0x0B885DDE)
			{
				l = new List<DHObject>(5);
				l.Add(Uids["daddy101"]);
				l.Add(Uids["mummy101"]);
				l.Add(Uids["mummy102"]);
				l.Add(Uids["mummy103"]);
				retlist.Add(l);
			}

			l = new List<DHObject>(5);
			l.Add(Uids["baby4"]);
			l.Add(Uids["baby5"]);
			l.Add(Uids["baby6"]);
			l.Add(Uids["baby1"]);
			l.Add(Uids["baby2"]);
			l.Add(Uids["baby3"]);
			retlist.Add(l);

			l = new List<DHObject>(6);
			l.Add(Uids["granddad1"]);
			l.Add(Uids["grandma1"]);
			l.Add(Uids["granddad2"]);
			l.Add(Uids["grandma2"]);
			l.Add(Uids["granddad3"]);
			l.Add(Uids["grandma3"]);
			retlist.Add(l);
			l = new List<DHObject>(1);
			l.Add(Uids["dog1"]);
			retlist.Add(l);
			return retlist;
		}
		/// <summary>
		/// Looks only at objects placed directly in rooms, not at held objects.
		/// </summary>
		public NSArray GetObjectsOfType(string type)
		{
			NSArray v = new NSArray();
			foreach (DHRoom room in rooms)
			{
				foreach (DHObject o in room.Objects)
				{
					if (o.IsType(type))
					{
						v.Add(o);
					}
				}
			}
			return v;
		}

		/// <summary>
		/// Matches room-level objects by name, and searches the objects they hold only when the
		/// holder itself does not match.
		/// </summary>
		public NSArray GetObjectsNamed(string name)
		{
			NSArray v = new NSArray();
			foreach (DHRoom room in rooms)
			{
				foreach (DHObject o in room.Objects)
				{
					if (o.Name.IsEqualToString(name))
					{
						v.Add(o);
					} else
					{
						foreach (DHObject h in o.AllHeldObjects())
						{
							if (h.Name.IsEqualToString(name))
							{
								v.Add(h);
							}
						}

					}
				}
			}
			return v;
		}
		#endregion


		#region DHROOM

		/// <summary>
		/// Matches a room's configured default position values, not its current position.
		/// </summary>
		public DHRoom GetRoomAtDefaultPositionLeftHeight(int fromLeft, int fromGround)
		{
			foreach (DHRoom r in rooms)
			{
				if (r.Values["posFromLeft"].IntValue() == fromLeft
					&& r.Values["posFromGround"].IntValue() == fromGround)
				{
					return r;
				}

			}
			return null;
		}

		public DHRoom GetRoomAtPositionLeftHeight(int fromLeft, int fromGround)
		{
			if (rooms == null)
			{
				return null;
			}
			foreach (DHRoom r in rooms)
			{
				if (r.RoomNumFromLeft == fromLeft
					&& r.RoomNumFromGround == fromGround)
				{
					return r;
				}

			}
			return null;
		}

		#endregion


		/// <summary>
		/// Replaces every family entry with one per person, keyed by PersonType; later people of
		/// the same type replace earlier ones.
		/// </summary>
		public static void SetFamily(List<DHObject> people)
		{
			DHHouse house = SharedDHHouse();
			house.family.RemoveAllObjects();
			foreach (DHObject p in people)
			{
				house.family.SetObjectForKey(p.Uid, p.PersonType);
			}
		}

		/// <summary>
		/// Builds a query string of the UI culture, every installed app, the version code and, on
		/// Amazon-made devices, the model. For example:
		/// ?res=1.0&amp;l=en-GB&amp;apps[]=mybriroviahouse&amp;version=123.
		/// </summary>
		public static string GenerateURLparams()
		{
			DHHouse ds = SharedDHHouse();
			string s = "?res=1.0&l=" + Thread.CurrentThread.CurrentUICulture.ToString();
			foreach (string app in ds.Apps.Keys)
			{
				if (ds.Apps[app])
				{
					s = s + "&apps[]=" + app;
				}
			}
			var pInfo = Activity.PackageManager.GetPackageInfo(Activity.PackageName, 0);
			s = s + "&version="+pInfo.VersionCode;
			if ("Amazon".IsEqualToString(Android.OS.Build.Manufacturer))
			{
				s = s + "&kindle=" + Android.OS.Build.Model;
			}
			Utils.Log(s);
			return s;
		}

		/// <summary>
		/// Builds the save diff: new objects, each changed object's DiffSave, deleted Oids and the
		/// weather. One copy of changedObjects drives both loops, so temp ids given to new objects
		/// follow the same order as their "o" entries.
		/// </summary>
		public static NSDictionary DiffData()
		{
			DHHouse house = SharedDHHouse();
			NSDictionary d = new NSDictionary();
			NSArray changed = new NSArray(10000);
			NSArray news = new NSArray(10000);
			int tempid = 1;
			List<DHObject> changedcopy = new List<DHObject>(house.changedObjects);
			// The parsed data version picks the entry layout. The first branch emits [tempid,
			// source, uuid] under "n"; the second emits [uuid, source] under "new", where source
			// is the copied Oid or the start values.
			if (int.Parse("48") < 48)
			{
				foreach (DHObject o in changedcopy)
				{
					if (o.Oid == 0)
					{
						o.Tempid = tempid;
						tempid++;
						if (o.Copyofid > 0)
						{
							news.Add(new NSArray(NSObject.Wrap(o.Tempid),NSObject.Wrap(o.Copyofid), new NSString(o.uuid)));
						}
						else
						{
							news.Add(new NSArray(NSObject.Wrap(o.Tempid), o.GetStartValues(), new NSString(o.uuid)));
						}
					}
				}
				d["n"] = news;
			}
			else {
                foreach (DHObject o in changedcopy)
				{
					if (o.Oid == 0)
					{
						o.Tempid = tempid;
						tempid++;
						if (o.Copyofid > 0)
						{
							news.Add(new NSArray(new NSString(o.uuid), NSObject.Wrap(o.Copyofid)));
						}
						else
						{
							news.Add(new NSArray(new NSString(o.uuid), o.GetStartValues()));
						}
					}
				}
				d["new"] = news;
			}
			foreach (DHObject o in changedcopy)
			{
				changed.Add(o.DiffSave());
			}
			d["o"] = changed;

			NSArray decopy = new NSArray(house.deletedObjects.Count);
			foreach (DHObject o in new List<DHObject>(house.deletedObjects))
			{
				decopy.Add(NSNumber.Wrap(o.Oid));
			}
			d["d"] = decopy;
			d["day"] = NSNumber.Wrap(Day);
			d["rain"] = NSNumber.Wrap(Rain);
			d["snow"] = NSNumber.Wrap(Snow);
			d["snowfall"] = NSNumber.Wrap(SnowAmount);

			return d;
		}

		/// <summary>
		/// Does nothing while a save is running. Otherwise a new thread takes the lock and stores
		/// family and house; if the lock cannot be taken, nothing is saved.
		/// </summary>
		public static void SaveGame()
		{
			if (_savinggame)
			{
				return;
			}
			Thread thread = new Thread(delegate ()
			{
				if (LockPasteboard())
				{
					_savinggame = true;

					StoreFamily();
					StoreHouse();

					UnlockPasteboard();
					_savinggame = false;
					return;
				}
			});
			thread.Start();
		}

		/// <summary>
		/// Writes the family as a gzip-compressed XML plist to savegame/family.plist, the file
		/// LoadDefaultFamily reads.
		/// </summary>
		public static void StoreFamily()
		{
			DHHouse ds = SharedDHHouse();
			string data = ds.family.ToXmlPropertyList();

			Utils.Log("writing family to disk");
			string datapath = Activity.FilesDir.AbsolutePath + "/savegame";
			Directory.CreateDirectory(datapath);
			string filename = System.IO.Path.Combine(datapath, "family.plist");
			byte[] savedata = Encoding.ASCII.GetBytes(data);
			using (FileStream fs = new FileStream(filename, FileMode.Create))
			{
				using (GZipStream compressed = new GZipStream(fs, CompressionMode.Compress, false))
				{
					compressed.Write(savedata, 0, savedata.Length);
				}
			}
		}

		/// <summary>
		/// Finds the neighbouring room right columns across and up floors above. A blocked side
		/// gives null, but BlockRight only applies when up is 0. Moving left also tries one more
		/// column to the left; moving right with a vertical step tries the same column above or
		/// below. Either fallback rejects a room 1024 wide. From column 3 with right -1, column 2
		/// is tried and then column 1.
		/// </summary>
		public DHRoom GetRoomAlongRightUp(DHRoom room, int right, int up = 0)
		{
			if (right >= 1 && room.BlockRight) if (up == 0) return null;
			if (right == -1 && room.BlockLeft) return null;
			if (up == 1 && room.BlockUp) return null;
			if (up == -1 && room.BlockDown) return null;

			DHRoom foundroom = GetRoomAtPositionLeftHeight(room.RoomNumFromLeft + right, room.RoomNumFromGround + up);
			if (foundroom == null && right < 0) {
				foundroom = GetRoomAtPositionLeftHeight(room.RoomNumFromLeft + right - 1, room.RoomNumFromGround + up);
				if (foundroom != null) if (foundroom.Width == 1024) foundroom = null;
			}
			else if (foundroom == null && right > 0) {
				if (up != 0) {
					foundroom = GetRoomAtPositionLeftHeight(room.RoomNumFromLeft, room.RoomNumFromGround + up);
					if (foundroom != null) if (foundroom.Width == 1024) foundroom = null;
				}
			}
			return foundroom;
		}

		public static void WriteStoredHouseToServer()
		{ }

		public static async void RegisterAppWithServer()
		{ }

		internal static async Task TrackError(Exception e)
		{
		}

		/// <summary>
		/// Sends the exception to the crash-reporting client, which must already be created.
		/// </summary>
		internal static void TrackCrash(Exception e)
		{
			bugsplat.Post(e);
		}

		/// <summary>
		/// Before the native libraries load, events are only written to the log.
		/// </summary>
		internal async static void TrackEvent(string v)
		{
			if (!AndroidActivity.LibsLoaded)
			{
				Utils.Log("Libs not loaded");
				Utils.Log("Event: " + v);
				return;
			}
			Analytics.TrackEvent(v);
		}
		/// <summary>
		/// Kotlin-function form of the offerings callback: stores the offerings and clears the
		/// billing-unavailable flag.
		/// </summary>
		private class OfferingsRecievedListener : Java.Lang.Object, IFunction1
		{
			public Java.Lang.Object Invoke(Java.Lang.Object p0)
			{
				Utils.Log("OfferingsRecievedListener");
				SubscriptionOfferings = (Offerings)p0;
				Utils.Log(SubscriptionOfferings.All.Count + " offerings found");
				GooglePlayUnavailable = false;
				return null;
			}
		}
		/// <summary>
		/// Only an underlying message containing BILLING_UNAVAILABLE marks billing as unavailable;
		/// other errors are just logged.
		/// </summary>
		private class OfferingsErrorListener : Java.Lang.Object, IFunction1
		{
			public Java.Lang.Object Invoke(Java.Lang.Object p0)
			{
				Utils.Log("OfferingsErrorListener");
				Utils.Log(((PurchasesError)p0).Message);
				PurchasesError er = (PurchasesError)p0;
				if (er.UnderlyingErrorMessage.Contains("BILLING_UNAVAILABLE")) {
					GooglePlayUnavailable = true;
				}
				return null;
			}
		}

		/// <summary>
		/// Interface form of the offerings callback passed by FetchIAPInfo, with the same success
		/// and error handling as the two function classes.
		/// </summary>
		private class OfferingsListener : Java.Lang.Object, IReceiveOfferingsCallback
		{
			public void OnError(PurchasesError error)
			{
				Utils.Log("OfferingsErrorListener");
				Utils.Log(error.Message);
				PurchasesError er = error;
				if (er.UnderlyingErrorMessage.Contains("BILLING_UNAVAILABLE"))
				{
					GooglePlayUnavailable = true;
				}
			}

			public void OnReceived(Offerings offerings)
			{
				Utils.Log("OfferingsRecievedListener");
				SubscriptionOfferings = offerings;
				Utils.Log(SubscriptionOfferings.All.Count + " offerings found");
				GooglePlayUnavailable = false;
			}
		}
		/// <summary>
		/// Forwards customer info to PurchaserInfoRecieved and then shows the support id on the
		/// start screen when it exists.
		/// </summary>
		private class SubscriberRecievedListener : Java.Lang.Object, IFunction1
		{
			public Java.Lang.Object Invoke(Java.Lang.Object p0)
			{
				Utils.Log("SubscriberRecievedListener");
				DHHouse.PurchaserInfoRecieved((CustomerInfo)p0);
				DHHouse.Controller?.StartViewController?.ShowSupportID();
				GooglePlayUnavailable = false;
				return null;
			}
		}

		private class SubscriberErrorListener : Java.Lang.Object, IFunction1
		{
			public Java.Lang.Object Invoke(Java.Lang.Object p0)
			{
				Utils.Log("SubscriberErrorListener");
				Utils.Log(((PurchasesError)p0).Message);
				return null;
			}
		}
		/// <summary>
		/// Callback passed by FetchSubscriberInfo; errors are only logged.
		/// </summary>
		private class SubscriberListener : Java.Lang.Object, IReceiveCustomerInfoCallback
		{
			public void OnError(PurchasesError error)
			{
				Utils.Log("SubscriberErrorListener");
				Utils.Log(error.Message);
			}

			public void OnReceived(CustomerInfo p0)
			{
				Utils.Log("SubscriberRecievedListener");
				DHHouse.PurchaserInfoRecieved(p0);
				DHHouse.Controller?.StartViewController?.ShowSupportID();
				GooglePlayUnavailable = false;
			}
		}

		public static string GetSaveGamePath()
		{
			return "";
		}

		/// <summary>
		/// Reads another package's lock timestamp and polls every 250 ms, at most 100 times (about
		/// 25 seconds), while the lock is less than 15 seconds old. A missing or unparseable lock
		/// ends the wait. A lock written 5 seconds ago is waited on for about 40 polls. The result
		/// is always true.
		/// </summary>
		public static bool WaitForPasteboard(string package)
        {
			Utils.Log("wait for " + package + " pastedboard at " +DateTime.Now);
			string bulp = "content://" + package + ".savegame/game/lock";
			Android.Net.Uri uri = Android.Net.Uri.Parse(bulp);
			DateTime? date = null;
			try
			{
				Stream insr = Activity.ContentResolver.OpenInputStream(uri);
				using (var memoryStream = new Java.IO.ByteArrayOutputStream())
				{
					byte[] buffer = new byte[1024];
					int bytesRead;

					while ((bytesRead = insr.Read(buffer, 0, buffer.Length)) > 0)
					{
						memoryStream.Write(buffer, 0, bytesRead);
					}

					// Assuming the data is UTF-8 encoded
					string res = memoryStream.ToString("UTF-8");
					Utils.Log(res);
					date = DateTime.Parse(res);
				}
			}catch
            {

            }
			Utils.Log("wait string "+date);
			int count = 100;
			while (count > 0 && date.HasValue && DateTime.Compare(DateTime.Now.AddSeconds(-15), date.Value)<0)
			{
				Utils.Log("lock = "+date);
				Thread.Sleep(250);
				date = null;
				try
				{
					Stream insr = Activity.ContentResolver.OpenInputStream(uri);
					using (var memoryStream = new Java.IO.ByteArrayOutputStream())
					{
						byte[] buffer = new byte[1024];
						int bytesRead;

						while ((bytesRead = insr.Read(buffer, 0, buffer.Length)) > 0)
						{
							memoryStream.Write(buffer, 0, bytesRead);
						}

						// Assuming the data is UTF-8 encoded
						string res = memoryStream.ToString("UTF-8");
						Utils.Log(res);
						date = DateTime.Parse(res);
					}
				}
				catch
				{

				}
				count--;
			}
			return true;
		}

		/// <summary>
		/// Takes the in-process flag, then writes the current time to savegame/lock, the file other
		/// packages poll in WaitForPasteboard. Returns false when already locked or when the write
		/// fails, and the flag is cleared in that failure case.
		/// </summary>
		public static bool LockPasteboard()
		{
			if (_pasteboardlocked){
				Utils.Log("Already Locked Pasteboard");
				return false;
			}
			_pasteboardlocked = true;
			Utils.Log("lock pastedboard at " +DateTime.Now);
			try{
				DateTime date = DateTime.Now;
                using (StreamWriter outputFile = new StreamWriter(Activity.FilesDir.AbsolutePath + "/savegame/lock", false))
                {
					outputFile.WriteLine(date.ToString());
                }
			}catch(Exception e)
            {
				Utils.Log("Failed writing lock");
				_pasteboardlocked = false;
				return false;
            }
			return true;
		}

		/// <summary>
		/// Deletes the lock file if present and always clears the in-process flag.
		/// </summary>
		public static void UnlockPasteboard()
		{
			Utils.Log("unlock pastedboard");
			if (System.IO.File.Exists(Activity.FilesDir.AbsolutePath + "/savegame/lock"))
			{
				File.Delete(Activity.FilesDir.AbsolutePath + "/savegame/lock");
			}
			_pasteboardlocked = false;
		}

		object _fixPlist(object plist)
		{
			return null;
		}

		public static void ForceNextSave()
		{
			Utils.Log("Force next save...");
			// One minute back is well past the 5-second throttle in StoreHouse.
			SharedDHHouse().lastsaved = DateTime.Now.Subtract(new TimeSpan(0, 1, 0));
		}

		/// <summary>
		/// Writes the lastsave marker (time, then "48", the layout SaveTime parses) and then the
		/// gzip diff. Refuses while the house is not loaded or has no rooms, or within 5 seconds of
		/// the last save.
		/// </summary>
		public static bool StoreHouse()
		{
			Utils.Log("store house");
			DHHouse house = SharedDHHouse();
			if (!house.HouseLoaded
				|| house.rooms == null
				|| house.rooms.Count == 0)
			{ //don't save a valid game if it isn't loaded into the house yet
				Utils.Log("house not loaded - not saving");
				return false;
			}

			if (DateTime.Now.Subtract(house.lastsaved).TotalSeconds < 5)
			{
				Utils.Log("Not saving - just saved");
				return false;
			}

			DateTime now = DateTime.Now;
			using (StreamWriter outputFile =new StreamWriter(Utils.GetSavePath()+"/savegame/lastsave",false))
			{
				outputFile.WriteLine(now.ToString());
				outputFile.WriteLine("48");
			}

			// serialize
			NSDictionary plist = DiffData();

			byte[] data = Encoding.ASCII.GetBytes(plist.ToXmlPropertyList());
			Utils.Log("data size is " + data.Length + " bytes");

			Utils.Log("writing to disk");
			string datapath = Utils.GetSavePath()+"/savegame";
			Directory.CreateDirectory(datapath);
			// Compressed to a temp file first and then moved over savegame.plist, the file
			// RestoreHouseFromDiff reads.
			string filename = System.IO.Path.Combine(datapath, "d48.plist.temp");
			using (FileStream fs = new FileStream(filename, FileMode.Create))
			{
				using (GZipStream compressed = new GZipStream(fs, CompressionMode.Compress, false))
				{
					compressed.Write(data, 0, data.Length);
				}
			}
			string filef = System.IO.Path.Combine(datapath, "savegame.plist");
			File.Delete(filef);
			File.Move(filename, filef);
			Utils.Log("finished writing to disk - " + new FileInfo(filef).Length);

			Utils.Log("Full");
			house.lastsaved = DateTime.Now;
			return true;
		}

		/// <summary>
		/// Loads the full-state format from d48.plist through InitWithPlist. Fails when the file
		/// cannot be read or yields fewer than four rooms.
		/// </summary>
		public static bool RestoreHouse()
		{
			Utils.Log("restore house");
			DHHouse house = SharedDHHouse();
			house._loaded = false;
			house._loading = true;
			house.DHObjects.Clear();
			house.DHOUUID = 1;

			string savedata = null;
			string datapath = Utils.GetSavePath() + "/savegame";
			string bulp = "file://" + System.IO.Path.Combine(datapath,"d48.plist");
			Utils.Log("reading savegame " + bulp);
			try
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse(bulp);
				using (Stream compressedStream = Activity.ContentResolver.OpenInputStream(uri))
				using (Stream gzipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
				using (StreamReader sr = new StreamReader(gzipStream))
				{
					savedata = sr.ReadToEnd();
				}
				Utils.Log("got save data - " + savedata.Length);
			}
			catch (Exception e)
			{
				savedata = null;
				Utils.Log("Could not read savegame file");
			}
			if (savedata == null)
			{
				Utils.Log("RestoreHouse failed");
				house._loading = false;
				return false;
			}
			byte[] b = Encoding.ASCII.GetBytes(savedata);
			Utils.Log("got bytes");
			NSDictionary p = (NSDictionary)PropertyListParser.Parse(b);
			Utils.Log("Loaded plist");

			house.DHObjects.Clear();
			house.DHViews.Clear();
			house.DHSounds.Clear();
			house.InitWithPlist(p);
			p.Clear();
			Utils.Log("rooms = " + house.rooms.Count);
			if (house.rooms.Count < 4)
			{
				house._loading = false;
				return false;
			}
			Utils.Log("loaded rh");
			house._loaded = true;

			house._loading = false;
			return true;
		}

		/// <summary>
		/// Returns null for an unknown uid; Uids must already exist, which a load ensures.
		/// </summary>
		public static DHObject GetObjectWithUID(string uid)
		{
			DHObject d = null;
			Uids.TryGetValue(uid, out d);
			return d;

		}

		/// <summary>
		/// Needs the ring buffer from SetupMicDevice; clears it and the sample count before capture
		/// starts.
		/// </summary>
		public static void StartRecording()
		{
			DHHouse h = SharedDHHouse();
			h.Ringbuffer.Clear();
			h.BufferSize = 0;
			h.Recording = true;
		}


		public static void StopRecording()
		{
			SharedDHHouse().Recording = false;
		}


		/// <summary>
		/// Acts only when the state changes. Enabling starts a new recording thread; disabling lets
		/// the running loop exit on its next check.
		/// </summary>
		public static void EnableMic(bool enable)
		{
			if (SharedDHHouse()._micenabled != enable)
			{
				SharedDHHouse()._micenabled = enable;
				Utils.Log("mic enable : "+enable);
				if (enable){
					SharedDHHouse().StartRecordingThread();
				}
			}
		}

		/// <summary>
		/// Uses real metrics on API 19 to 27 unless the device reports the ARC device-management
		/// feature. Width and height are swapped when needed so width is the longer side: 1200x1920
		/// becomes 1920x1200.
		/// </summary>
		public static CCSize GetAndroidScreenSize()
		{
			Android.Views.Display display = Activity.WindowManager.DefaultDisplay;
			DisplayMetrics metrics = new DisplayMetrics();
			if ((int)Android.OS.Build.VERSION.SdkInt >= 19 && (int)Android.OS.Build.VERSION.SdkInt < 28 && !Activity.PackageManager.HasSystemFeature("org.chromium.arc.device_management"))
			{
				display.GetRealMetrics(metrics);
			}
			else
			{
				display.GetMetrics(metrics);
			}
			float width = metrics.WidthPixels;
			float height = metrics.HeightPixels;
			if (width < height)
			{
				width = height;
				height = metrics.WidthPixels;
			}
			CCSize size = new CCSize(width, height);

			return size;
		}

		/// <summary>
		/// Diagonal over 6 inches counts as a tablet. For example 1080x1920 at 440 dpi gives 2.45
		/// by 4.36 inches, about 5.0 diagonal, so false.
		/// </summary>
		public static bool IsTablet()
		{
			DisplayMetrics metrics = new DisplayMetrics();
			var display = Activity.WindowManager.DefaultDisplay;
			display.GetRealMetrics(metrics);

			float yInches = metrics.HeightPixels / metrics.Ydpi;
			float xInches = metrics.WidthPixels / metrics.Xdpi;
			double diagonalInches = Math.Sqrt(Math.Pow(xInches,2) + Math.Pow(yInches, 2));

			if (diagonalInches > 6)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Creates the savegame directory and grants each listed package read and write access to
		/// this app's d48.plist, lock, family.plist and lastsave provider paths.
		/// </summary>
		public static void SetupProvider()
        {
	        TrackEvent("Setup Provider");
	        Utils.Log("Setup Provider");
	        var aa = DHHouse.Activity;
			string datapath =aa.FilesDir.AbsolutePath+"/savegame";
	        Directory.CreateDirectory(datapath);
			string[] apps = {"com.brirovia", "com.brirovia.stores", "com.brirovia.school","com.brirovia.hospital","com.brirovia.plus"};

            foreach (string pacakgep in apps)
            {
				string package = pacakgep;

				if (package == null)
				{
					package = "";
				}
				string bulp = "content://" + aa.PackageName + ".savegame/game/d48.plist";
				Utils.Log("Setting up sharing for " + package + " - " + bulp);
	            Android.Net.Uri uri = Android.Net.Uri.Parse(bulp);
	            aa.GrantUriPermission(package, uri, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);

				bulp = "content://" + aa.PackageName + ".savegame/game/lock";
				Utils.Log("Setting up sharing for " + package + " - " + bulp);
				uri = Android.Net.Uri.Parse(bulp);
				aa.GrantUriPermission(package, uri, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);


				bulp = "content://" + aa.PackageName + ".savegame/game/family.plist";
				Utils.Log("Setting up sharing for " + package + " - " + bulp);
				uri = Android.Net.Uri.Parse(bulp);
				aa.GrantUriPermission(package, uri, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);


				bulp = "content://" + aa.PackageName + ".savegame/game/lastsave";
				Utils.Log("Setting up sharing for " + package + " - " + bulp);
				uri = Android.Net.Uri.Parse(bulp);
				aa.GrantUriPermission(package, uri, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
			}
        }
	}

}
