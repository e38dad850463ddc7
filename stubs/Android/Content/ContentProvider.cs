// Stand-in for Mono.Android's android.content.ContentProvider, ContentValues and android.database.Cursor
// (Android.Content, Android.Database): a provider the app's manifest declares. The content resolver creates it
// on first use and opens its files; the other calls are the provider's to answer and nothing here makes them.
using System;
using Android.Database;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/ContentProvider", DoNotGenerateAcw = true)]
	public abstract class ContentProvider : Java.Lang.Object
	{
		protected ContentProvider() { }

		public Context Context => Android.App.Application.Context;

		public abstract bool OnCreate();

		public abstract ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder);

		public abstract string GetType(Android.Net.Uri uri);

		public abstract Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values);

		public abstract int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs);

		public abstract int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs);

		// A provider without files has none to open.
		public virtual ParcelFileDescriptor OpenFile(Android.Net.Uri uri, string mode)
			=> throw new Java.IO.FileNotFoundException("No files supported by provider at " + uri);
	}

	[Register("android/content/ContentValues", DoNotGenerateAcw = true)]
	public sealed class ContentValues : Java.Lang.Object
	{
	}
}

namespace Android.Database
{
	[Register("android/database/Cursor")]
	public interface ICursor : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}
}
