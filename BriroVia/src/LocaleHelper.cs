/*
 * Builds a context whose configuration uses the given language, and also sets that language as the
 * Java default locale.
 */
using Android.Content;
using Android.OS;
using Android.Views;

public static class LocaleHelper
{
    public static Context SetLocale(Context context, string languageCode)
    {
        var locale = new Java.Util.Locale(languageCode);
        Java.Util.Locale.Default = locale;
        var configuration = new Android.Content.Res.Configuration(context.Resources.Configuration);

        // Check API level
        if ((int)Build.VERSION.SdkInt >= 24)  // Android 7.0 (Nougat) and above
        {
            configuration.SetLocale(locale);
            // From API 24 the caller must use the returned context, because the original one keeps
            // its old locale.
            return context.CreateConfigurationContext(configuration);
        }
        else // Android 6.0 (Marshmallow) and below
        {
            configuration.Locale = locale;
            // Older versions change the given context's resources in place.
            context.Resources.UpdateConfiguration(configuration, context.Resources.DisplayMetrics);
            return context;
        }
    }
}
