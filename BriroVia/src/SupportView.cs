/*
 * Shows a support page over a view, with a QR code of a support id, the id as text and the app's
 * version name. The built page is kept in the static baseView, so Show does nothing while it is
 * open, and ClosePage removes it and clears that reference. The id is OriginalAppUserId from
 * character 15 on, and Show returns early until SubscriberInfo provides it. Tapping the close
 * button or the full-screen backdrop calls ClosePage.
 */
using CocosSharp;
using Microsoft.Xna.Framework.Audio;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using Android.App;
using ExtensionMethods;
using Java.Util;
using Android.Content.PM;
using QRCoder;

namespace BriroVia
{
public class SupportView
{
    static DHView baseView = null;
    static DHView parentview;
    public static void Show(DHView root)
    {
        if (baseView != null) return;
        Utils.Log("Show Support View");
        if (DHHouse.SubscriberInfo == null || DHHouse.SubscriberInfo.OriginalAppUserId == null)
        {
            Utils.Log("Support ID not ready yet");
            return;
        }
        var qrGenerator = new QRCodeGenerator();
        // Substring(15) drops the first 15 characters and throws if the id is shorter than that.
        var qrCodeData = qrGenerator.CreateQrCode(DHHouse.SubscriberInfo.OriginalAppUserId.Substring(15), QRCodeGenerator.ECCLevel.Q);
        var qrCode = new PngByteQRCode(qrCodeData);
        // Draws 10 pixels per QR module and includes the quiet-zone border.
        var graph = qrCode.GetGraphic(10, true);

        DHImage qrimage;
        using (var stream = new MemoryStream(graph))
        {
            Microsoft.Xna.Framework.Graphics.Texture2D tex2d = Microsoft.Xna.Framework.Graphics.Texture2D.FromStream(CCApplication.XnaDeviceManager.GraphicsDevice, stream);
            var tex = new CocosSharp.CCTexture2D(tex2d);
            var spr = new CCSprite3D(tex);
            qrimage = new DHImage();
            qrimage.LoadSprite(spr);
        }

        parentview = root;
        // Maps a 1024-unit design width onto the superview. For example, a 2048-wide superview at
        // Scale 1 gives scale 2, so the page is 1024 wide and half the superview's height.
        float scale = root.Superview.Bounds.Size.Width / root.Superview.Scale / 1024;
        baseView = new UIControllerView(new CGRect(0, 0, 1024, root.Superview.Bounds.size.Height / root.Superview.Scale / scale));
        var width = root.superview.Frame.Size.Width / root.superview.Scale;
        var height = root.superview.Frame.Size.Height / root.superview.Scale;
        // myheight1 is the screen height in 1024-wide units; a 1920×1080 screen gives 1024/1920 ≈
        // 0.533 and a height of about 576.
        var mywidth1 = 1024 / width;
        var myheight1 = height * mywidth1;

        baseView.Scale = scale;
        root.AddSubview(baseView);
        baseView.UserInteractionEnabled = true;
        // Centred horizontally at x 512 and anchored on its bottom edge at y 0.
        baseView.Center = new CCPoint(512, 0);
        baseView.AnchorPoint = new CCPoint(0.5f, 0);

        // A near-opaque white button covering the whole page acts as the backdrop, so a tap
        // anywhere on it closes the page.
        var hider = new DHButton (baseView.Bounds);
        baseView.AddSubview (hider);
        hider.BackgroundColor = new CCColor4B (255, 255, 255, 250);
        hider.UserInteractionEnabled = true;

        var button = new DHButton();
        var closeimage = DHImage.ImageNamed("purchase_close_button.png", false);
        button.SetImageForState(closeimage, UIControlState.Normal);
        button.Frame = CGRect.Make(0,0,closeimage.Size.Width,closeimage.Size.Height);
        hider.AddSubview (button);
        button.AddTargetActionForControlEvents(ClosePage, UIControlEvent.TouchUpInside);
        hider.AddTargetActionForControlEvents (ClosePage, UIControlEvent.TouchUpInside);



        var qrview = new DHImageView(qrimage);
        hider.AddSubview(qrview);
        // The QR image is only shrunk, when it is taller than the screen, and is then centred at
        // half the screen height.
        if (qrimage.Size.Height > myheight1) {
            qrview.Scale = myheight1 / qrimage.Size.Height;
        }
        qrview.Center = new CCPoint(512, myheight1 / 2);
        qrview.UserInteractionEnabled = false;

        var label = new DHLabel (new CGRect (0, 0, 800, 40));
        hider.AddSubview (label);
        label.Font = new UIFont ("system", 25f);
        label.TextAlignment = CCTextAlignment.Center;
        // The id text sits 30 units beyond the QR view's maximum Y, and the version line sits 20
        // beyond the id label's.
        label.Center = new CCPoint (512, CGRect.GetMaxY(qrview.Frame) + 30);
        label.SetText (DHHouse.SubscriberInfo.OriginalAppUserId.Substring(15));
        label.UserInteractionEnabled = false;

        // GetPackageInfo throws if no package with this fixed name is installed.
        var version = DHHouse.Activity.PackageManager.GetPackageInfo("com.brirovia.plus", 0).VersionName;
        var label2 = new DHLabel(new CGRect(0, 0, 800, 20));
        hider.AddSubview(label2);
        label2.Font = new UIFont("system", 15f);
        label2.TextAlignment = CCTextAlignment.Center;
        label2.Center = new CCPoint(512, CGRect.GetMaxY(label.Frame) + 20);
        label2.SetText(version);
        label2.UserInteractionEnabled = false;

        parentview.AddSubview (baseView);

    }

    public static void ClosePage()
    {            

        // Does nothing when no page is open. Clearing baseView lets Show build the page again.
        if (baseView == null) return;
        baseView.RemoveFromSuperview ();
        baseView = null;

    }
}
}
