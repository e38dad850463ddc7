/*
 * Shows a full-screen overlay that asks for four random digits, spelled out as words, on a 3×3
 * keypad, and calls a success action only when all four are entered correctly. The constructor
 * generates the code, builds the whole view tree and attaches it to the root at once. The three
 * touch handlers cover press, release and cancel on the keys. pressNumber counts matches position
 * by position and decides the result after the fourth key. Success tints the background green,
 * slides the overlay away and then runs the callback. Failure tints it red and then slides it
 * away.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CocosSharp;

namespace BriroVia
{
    public class ParentalGate
    {
        /// <summary>
        /// code holds the four expected digits. codePos is the index of the next key press.
        /// codeCount is how many presses so far matched their position.
        /// </summary>
        int[] code;
        int codePos;
        int codeCount;
        Action success;
        DHView baseView;
        UIControllerView parentview;
        DHView bg;
        DHLabel codeView;

        public ParentalGate(UIControllerView root, Action succes)
        {
            success = succes;
            parentview = root;
            // Screen size is measured in the superview's unscaled units. screenEnd is the visible
            // height in the 1024-wide design space. For example, 2048×1536 gives scaleHeight 0.5
            // and screenEnd 768.
            float screenHeight = (root.superview.superview.Frame.Size.Height) / root.superview.Scale;
            float screenWidth = (root.superview.superview.Frame.Size.Width) / root.superview.Scale;
            float scaleHeight = 1024 / screenWidth;
            float screenEnd = screenHeight * scaleHeight;

            // Maps the 1024-unit-wide layout onto the superview's width. For example, a 2048-wide
            // superview at scale 1 gives scale 2.
            float scale = root.Superview.Frame.Size.Width / root.Superview.Scale / 1024;
            baseView = new DHView(new CGRect(0, 0, 1024, root.Frame.size.Height));
            baseView.Scale = scale;
            root.AddSubview(baseView);
            baseView.UserInteractionEnabled = true;
            // With the anchor at bottom-centre, placing the centre at (512, 0) pins the overlay's
            // bottom edge to the bottom of the root.
            baseView.Center = new CCPoint(1024 / 2, 0);
            baseView.AnchorPoint = new CCPoint(0.5f, 0.0f);

            DHView background = new DHView(baseView.Bounds);
            baseView.AddSubview(background);
            background.BackgroundColor = new CCColor4B(255, 255, 255, 250);
            background.UserInteractionEnabled = true;

            DHButton close = new DHButton();
            DHImage closeImage = DHImage.ImageNamed("purchase_close_button.png");
            close.SetImageForState(closeImage, UIControlState.Normal);
            close.Frame = CGRect.Make(0, 0, closeImage.Size.Width, closeImage.Size.Height);
            background.AddSubview(close);
            close.AddTargetActionForControlEvents(ClosePage, UIControlEvent.TouchUpInside);

            // The word displayed for digit d is the string at index d-1 of this list, so each
            // entry's position must match its digit.
            List<int> numbers = new List<int>() { Resource.String.txt_parental_nine, Resource.String.txt_parental_three, Resource.String.txt_parental_two,
                Resource.String.txt_parental_one, Resource.String.txt_parental_zero, Resource.String.txt_parental_five, Resource.String.txt_parental_four,
                Resource.String.txt_parental_doodle, Resource.String.txt_parental_six};

            String message = "";
            code = new int[4];
            for (int i = 0; i < 4; i++)
            {
                // For a non-negative random value this yields 1–9. That range fits the index
                // code[i]-1 into the nine-entry list and matches the button tags 1–9.
                code[i] = Utils.arc4random() % 9 + 1;
                message = message + " " + DHHouse.Activity.Resources.GetString(numbers[code[i]-1]).ToUpper()+",";
            }
            codePos = 0;
            codeCount = 0;
            // Removes the trailing comma, so the message becomes " A, B, C, D" for four words.
            message = message.Substring(0, message.Length - 1);
            Utils.Log(message);

            int size = 90;

            float scale2 = 1.35f;
            // The key box is 3 × 90 × 1.35 = 364.5 units square.
            DHView boxView = new DHView(CGRect.Make(210, 220, size * 3 * scale2, size * scale2 * 3));

            background.AddSubview(boxView);
            // Keys start inset by 15.75 and step 121.5 units. After every third key, x returns to
            // 15.75 and y moves down one row. Key 1 sits at (15.75, 15.75), key 4 at (15.75,
            // 137.25), and after key 9 y ends at 380.25.
            float x = size * 0.35f / 2;
            float y = size * 0.35f / 2;
            for (int i = 1; i < 10; i++)
            {
                DHButton button = new DHButton(CGRect.Make(x, y, size, size));

                DHLabel label = new DHLabel(button.Bounds);
                String text = i.ToString();

                label.SetText(text);
                label.TextColor = UIColor.BlackColor();
                label.Font = UIFont.FontWithNameSize("arial", size * 0.7f);
                label.UserInteractionEnabled = false;
                button.Tag = i;
                button.AddSubview(label);
                button.AddTargetActionForControlEvents(pressNumberDown, UIControlEvent.TouchDown);
                button.AddTargetActionForControlEvents(pressNumber, UIControlEvent.TouchUpInside);
                button.AddTargetActionForControlEvents(pressNumberCancel, UIControlEvent.TouchUpOutside);

                x += size * scale2;
                if (i % 3 == 0)
                {
                    x -= size * 3 * scale2;
                    y += size * scale2;
                }
                boxView.AddSubview(button);
            }
            // When the keypad's final y exceeds the visible height, the box shrinks to fit. For
            // example, screenEnd 300 gives 300 / 380.25 ≈ 0.79.
            if (y > screenEnd)
            {
                boxView.Scale = screenEnd / y;
            }
            boxView.Center = new CCPoint(787 + 1, screenEnd / 2);

            // The labels are placed relative to the box's origin, so they move with any scaling
            // and centring applied above.
            DHLabel title = new DHLabel(new CGRect(30, boxView.Frame.origin.Y + 70, 482, 60));
            title.Font = new UIFont("UniversCondensed-Medium", 30);
            title.TextAlignment = CCTextAlignment.Center;
            title.SetText(DHHouse.Activity.Resources.GetString(Resource.String.txt_parental));
            baseView.AddSubview(title);

            DHLabel question = new DHLabel(new CGRect(30, boxView.Frame.origin.Y + 140, 482, 60));
            question.Font = new UIFont("UniversCondensed-Bold", 50);
            question.TextAlignment = CCTextAlignment.Center;
            question.SetText(message);

            baseView.AddSubview(question);

            codeView = new DHLabel(new CGRect(30, boxView.Frame.origin.Y + 220, 482, 60));
            codeView.Font = new UIFont("UniversCondensed-Medium", 40);
            codeView.TextColor = UIColor.GrayColor();
            codeView.TextAlignment = CCTextAlignment.Center;
            baseView.AddSubview(codeView);

            Utils.isTablet();
        }

        public void pressNumber(DHButton button)
        {
            // Presses after the fourth are ignored, which stops input while the close animation is
            // running.
            if (codePos >= code.Length)
                return;
            ((DHLabel)button.Subviews[0]).TextColor = new CCColor4B(0, 0, 0);
            Utils.Log("" + button.Tag);
            // A wrong digit does not end entry early; the result is judged only after all four.
            // For example, code 3,7,1,9 entered as 3,7,2,9 leaves codeCount at 3 and fails.
            if (button.Tag == code[codePos])
            {
                codeCount++;
            }
            codePos++;
            codeView.SetText(codeView.Text + " " + button.Tag);
            if (codePos == 4)
            {
                if (codeCount == 4)
                {
                    Utils.Log("parental gate : success");
                    DHHouse.TrackEvent("Parental Gate: Success");
                    // Subviews[0] is the white background added first in the constructor.
                    baseView.Subviews[0].BackgroundColor = new CCColor4B(100, 255, 100);
                    ClosePage();
                    // The animation has an empty body and serves only as a 0.5-second delay, so
                    // the success action runs about when the slide-out from ClosePage finishes.
                    DHView.Animate(0.5, delegate { }, delegate (bool f)
                    {
                        if (success != null)
                        {
                            success();
                        }
                    });
                }
                else
                {
                    Utils.Log("parental gate : fail");
                    DHHouse.TrackEvent("Parental Gate: Fail");
                    baseView.Subviews[0].BackgroundColor = new CCColor4B(255, 100, 100);
                    // On failure, the red tint stays visible for 0.5 seconds before the overlay
                    // closes.
                    DHView.Animate(0.5, delegate { }, delegate (bool f)
                    {
                        ClosePage();
                    });
                }
            }
        }

        public void pressNumberDown(DHButton button)
        {
            if (codePos >= code.Length)
                return;
            ((DHLabel)button.Subviews[0]).TextColor = new CCColor4B (0,200,10);
        }

        /// <summary>
        /// Restores black when the touch ends outside the key. Unlike the other handlers, it has no
        /// completion guard.
        /// </summary>
        public void pressNumberCancel(DHButton button)
        {
            ((DHLabel)button.Subviews[0]).TextColor = new CCColor4B(0, 0, 0);
        }

		public void DoBuy(DHButton button)
		{
            Utils.Log("hello");
		}

		public void ShowPage()
		{
			// The constructor has already attached baseView to this same root.
			parentview.AddSubview(baseView);
		}

		public void ClosePage()
		{
            // Slides the overlay down by its own height over 0.5 seconds and detaches it only once
            // the animation completes.
            DHView.Animate(0.5, delegate {
                baseView.Center = new CCPoint(baseView.Center.X, baseView.Center.Y + baseView.Bounds.Size.Height);
            }, delegate (bool e)
            {
                baseView.RemoveFromSuperview();
            });
		}
   }
}
