using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.OS;

namespace BriroVia
{
	// The save's content provider, content://<package>.savegame/game/<name> (declared in the manifest with
	// grantUriPermissions): the sibling apps that SetupActivity granted (DHHouse.SetupProvider) read the save
	// folder's four files through it.
	public class SaveGameProvider : ContentProvider
	{
		// The granted names and the files of FilesDir/savegame: DHHouse.StoreHouse writes the house as savegame.plist
		// and its time in lastsave, LockPasteboard the lock, StoreFamily family.plist.
		static readonly Dictionary<string, string> files = new Dictionary<string, string>
		{
			{ "/game/d48.plist", "savegame.plist" },
			{ "/game/lock", "lock" },
			{ "/game/family.plist", "family.plist" },
			{ "/game/lastsave", "lastsave" },
		};

		public override bool OnCreate()
		{
			return true;
		}

		public override ParcelFileDescriptor OpenFile(Android.Net.Uri uri, string mode)
		{
			string name;
			if (!files.TryGetValue(uri.Path, out name))
				throw new Java.IO.FileNotFoundException(uri.ToString());
			return ParcelFileDescriptor.Open(new Java.IO.File(Context.FilesDir.AbsolutePath + "/savegame/" + name), ParcelFileMode.ReadOnly);
		}

		public override ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			return null;
		}

		public override string GetType(Android.Net.Uri uri)
		{
			return null;
		}

		public override Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
		{
			return null;
		}

		public override int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs)
		{
			return 0;
		}

		public override int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs)
		{
			return 0;
		}
	}
}
