/*
 * Converts the Android content view's pixel size into a landscape size and uses it to rescale the
 * root DHView and pick DHHouse's view height. ApplyWindowResize reads the view size, makes width
 * the long edge and skips sizes within half a pixel of the last applied one. It then calls
 * ConfigureDhRootView and clears the controller's fingers, so only a changed size reaches the
 * view.
 */
using CocosSharp;
using System;
using static System.Net.Mime.MediaTypeNames;
using Application = CocosSharp.CCApplication;

namespace BriroVia;

/// <summary>
/// Coordinates brirovia logical space vs landscape window pixels; reapplies design resolution on surface resize
/// (multi-window / split-screen).
/// </summary>
public static class BriroViaViewport
{
    public const float LogicalWidth = 1024f;
    /// <summary>Half of <see cref="LogicalWidth"/>.</summary>
    public const float LogicalHalfWidth = 512f;

    /// <summary>
    /// Starts at 0, so the first call with a positive size always passes the half-pixel check.
    /// </summary>
    public static float LastAppliedLandscapeWidth { get; private set; }

    public static float LastAppliedLandscapeHeight { get; private set; }

    /// <summary>Orders View width/height so width is the long edge (BriroVia landscape) before computing scale.</summary>
    public static CCSize NormalizeLandscapePixels(float widthPixels, float heightPixels)
    {
        var w = widthPixels;
        var h = heightPixels;
        // A 1080x2400 portrait view becomes 2400x1080; equal sides are left as given.
        if (w < h)
        {
            w = heightPixels;
            h = widthPixels;
        }

        return new CCSize(w, h);
    }

    /// <param name="landscapeW">Landscape width (long edge), same semantics as <see cref="NormalizeLandscapePixels"/>.</param>
    public static void ConfigureDhRootView(DHView dhrootview, float landscapeW, float landscapeH)
    {
        if ((object)dhrootview == null)
        {
            return;
        }

        float maxScaleY = 1f;
        float scaleX = landscapeH;
        float scaleY = landscapeW;
        // The intermediate values cancel: for 2400x1080, newWidth is about 1706.7 and newHeight is
        // 1706.7 / 2400 * 1080 = 768, so Scale becomes 768 / 700, about 1.097.
        float newWidth = landscapeW / (landscapeH / 768f);
        float newHeight = newWidth / scaleY * scaleX;
        newHeight /= maxScaleY;
        dhrootview.Scale = newHeight / 700f;
        DHHouse.viewHeight = 700f;
        // At that scale the logical width needs about 1123 pixels; narrower windows fall back to
        // scale 1 and view height 768, wider ones switch DHHouse to widescreen.
        if (LogicalWidth * dhrootview.Scale > landscapeW)
        {
            dhrootview.Scale = 1f;
            DHHouse.viewHeight = 768f;
        }
        else
        {
            DHHouse.SetWidescreen();
        }

        // The square root softens the scale: 1.097 becomes about 1.047, and 1 stays 1.
        dhrootview.Scale = (float)Math.Sqrt(dhrootview.Scale);
    }

    /// <summary>Call after the Cocos application's view geometry changes (split-screen, foldables).</summary>
    public static void ApplyWindowResize()
    {
        try
        {
            Application app = AndroidActivity.application;
            if ((object)app == null)
            {
                return;
            }

            Android.Views.View androidView = app.AndroidContentView;
            if (androidView == null)
            {
                return;
            }

            int widthPixels = androidView.Width;
            int heightPixels = androidView.Height;
            if (widthPixels <= 0 || heightPixels <= 0)
            {
                return;
            }

            CCSize normalized = NormalizeLandscapePixels(widthPixels, heightPixels);
            float landscapeW = normalized.Width;
            float landscapeH = normalized.Height;

            if (Math.Abs(landscapeW - LastAppliedLandscapeWidth) < 0.5f && Math.Abs(landscapeH - LastAppliedLandscapeHeight) < 0.5f)
            {
                return;
            }

            // The size is recorded before the view is configured, so a repeat call with the same
            // size returns early even if the steps below threw.
            LastAppliedLandscapeWidth = landscapeW;
            LastAppliedLandscapeHeight = landscapeH;

            Utils.Log($"BriroViaViewport.ApplyWindowResize {landscapeW}x{landscapeH}");

            if (app.ApplicationDelegate is BriroViaAppDelegate del)
            {
                ConfigureDhRootView(del.viewController?.View(), landscapeW, landscapeH);
            }

            DHHouse.Controller?.ClearFingers();
        }
        catch (ObjectDisposedException ex)
        {
            // Both catches log and swallow the error, so a resize never throws to its caller.
            Utils.Log("BriroViaViewport.ApplyWindowResize: disposed (possible GL surface loss; activity may recreate): " + ex.Message);
        }
        catch (Exception ex)
        {
            Utils.Log("BriroViaViewport.ApplyWindowResize failed: " + ex);
        }
    }
}
