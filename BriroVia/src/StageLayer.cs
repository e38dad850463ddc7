/*
 * Hosts a CocosSharp layer that wraps a DHView and turns CocosSharp touch events into view-level
 * touch calls. GameScene builds the scene, adds the layer, creates a DHView the size of the layer
 * and scales it so the shorter window side spans 768 units, with Y flipped. The constructor wires
 * all four touch callbacks and polls the gamepad Back button every frame. When a touch begins, the
 * layer hit-tests the view tree, registers the touched view with DHView and forwards a fake touch,
 * either to DHHouse.Controller for an ObjectView or to the view itself. Moved and ended touches
 * look up that registered fake touch and are forwarded the same way, and ended touches are then
 * released.
 */
using System;
using Android.App;
using CocosSharp;
using Claunia.PropertyList;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Android.Graphics;

namespace BriroVia
{
    public class StageLayer : CCLayer
    {
        public DHView View { get; private set; }

        public static CCScene GameScene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            CCSize windowSize = mainWindow.WindowSizeInPixels;

            // Create layer
            var layer = new StageLayer();
            scene.AddChild(layer, 0);
            layer.View = new DHView(CGRect.Make(0, 0, layer.BoundingBox.Size.Width, layer.BoundingBox.Size.Height));
            Utils.Log("bounding box " + layer.BoundingBox.Size.Width.ToString());
            layer.View.ScaleY = -1;
            layer.AddChild(layer.View, 0);
            layer.View.AnchorPoint = new CCPoint(0, 0);

            var realsize = windowSize;
            float hr;
            float lr;
            // lr becomes the shorter window side whatever the orientation, e.g. 1920x1080 gives lr
            // = 1080, so the view scale is 1080/768 = 1.40625, and ScaleY is negated to flip the
            // vertical axis.
            if (realsize.Width < realsize.Height)
            {
                hr = realsize.Height;
                lr = realsize.Width;
            }
            else
            {
                hr = realsize.Width;
                lr = realsize.Height;
            }
            layer.View.ScaleX = lr / 768;
            layer.View.ScaleY = -lr / 768;

            return scene;
        }
        

        /// <summary>
        /// Remembers that Back is already held, so BackButton fires once per press rather than on
        /// every frame the button stays down.
        /// </summary>
        private Boolean _backbuttondown = false;

        CCEventListenerTouchAllAtOnce touchListener;


             public StageLayer()
        {



            touchListener = new CCEventListenerTouchAllAtOnce();
            touchListener.OnTouchesBegan = (touches, evt) => OnTouchesBegan(touches, evt);
            touchListener.OnTouchesMoved = (touches, evt) => OnTouchesMoved(touches, evt);
            touchListener.OnTouchesEnded = (touches, evt) => OnTouchesEnded(touches, evt);
            // A cancelled touch is handled as an ended one, so its registered fake touch is still
            // delivered and released.
            touchListener.OnTouchesCancelled = (touches, evt) => OnTouchesEnded(touches, evt);
            AddEventListener(touchListener);

            Schedule((dt) => {
                ButtonState state = GamePad.GetState(PlayerIndex.One).Buttons.Back;
                if (state == ButtonState.Pressed && !_backbuttondown)
                {
                    CCLog.Log("back button pressed");
                    _backbuttondown = true;
                    ((BriroViaAppDelegate)Window.Application.ApplicationDelegate).BackButton();
                }

                // Clears the flag only after the button is released, arming the next press.
                if (_backbuttondown && state != ButtonState.Pressed)
                {
                    _backbuttondown = false;
                }
            });

        }

        public void OnTouchesBegan(System.Collections.Generic.List<CCTouch> touches, CCEvent theEvent)
        {
            Utils.Log("OnTouchesBegan");


            if (touches.Count>1)
            {
                Utils.Log("multiple touches");
            }

            foreach (CCTouch touch in touches)
            {
                // Touches are dropped while a room change is in progress and the app view accepts
                // interaction.
                if (DHHouse.Controller.IsRoomMoving() && DHHouse.Controller.StartViewController.Appview.UserInteractionEnabled == true)
                {
                    //don't allow touches while changing room
                    Utils.Log("Abandoning touch");
                    continue;
                }
           

                // A fake touch already existing for this touch in the Began phase means it was
                // registered before, so it is skipped rather than registered twice.
                if (DHView.GetFakeTouch(touch, UITouchPhase.Began) != null)
                {//weird!
                    continue;
                };

                CCPoint onScreenPosition =  touch.LocationOnScreen;

                //get the view that was touched

                {

                    onScreenPosition = View.WorldToParentspace(onScreenPosition);
                    // Horizontal offset of the first subview's centre from 512, e.g. Center.X =
                    // 612 gives 100, so a touch at X = 300 is tested at X = 200; Y is then negated
                    // to match the flipped view.
                    float actualTouchX = View.Subviews[0].Center.X-512;

                    onScreenPosition = new CCPoint(onScreenPosition.X- actualTouchX, -onScreenPosition.Y);
                    //hit test any non-object views using bounding boxes (imprecise)
                    DHView a = View.Subviews[0].HitTest(onScreenPosition);
                    if (a!=null)
                    {

                        DHView testview = a;
                        // For a tag-23 DHButton hotspot, its interaction is switched off briefly
                        // so View.HitTest can find what lies beneath, then restored; the hotspot
                        // is kept unless that result is an ObjectView.
                        if (testview.Tag == 23 && testview is DHButton)
                        {//this is the toucheable hotspot of a stream object. Is there another toucheable object in the bounding box that is a subview?
                         //switch off any hotspots this object has
                            a.UserInteractionEnabled = false;
                            testview = View.HitTest(onScreenPosition);
                            a.UserInteractionEnabled = true;
                            if (!(testview is ObjectView))
                            {//object view still return the hotspot though
                                testview = a;
                            }
                        }

                        a = testview;

                    }

                    if (a!=null)
                    {
						//Log out the touched object

						Utils.Log("found touch view " + a.ToString());
						// Forwarding happens only if registration succeeds, after which
						// GetFakeTouch returns the fake touch for this touch.
						if (DHView.RegisterTouchView(touch, a))
                        {
                            if (a is ObjectView)
                            {//send into the DH
                                DHHouse.Controller.TouchesBegan(new NSSet(DHView.GetFakeTouch(touch, UITouchPhase.Began)));
                            }
                            else
                            {
                                a.TouchesBegan(new NSSet(DHView.GetFakeTouch(touch, UITouchPhase.Began)));
                            }
                        }
                    }
                }
                
                 
            }

        }

        private void OnTouchesMoved(System.Collections.Generic.List<CCTouch> touches, CCEvent theEvent)
        {


            foreach (CCTouch touch in touches)
            {
                // Null when the touch was never registered, e.g. one abandoned during a room
                // change, so such touches produce no moved events.
                FakeTouch ft = DHView.GetFakeTouch(touch, UITouchPhase.Moved);
                if (ft!=null)
                {
                    if (ft.View is ObjectView)
                    {//send into the DH
                        DHHouse.Controller.DHTouchesMoved(new NSSet(ft));
                    }
                    else
                    {
                        ft.View.TouchesMoved(new NSSet(ft));
                    }
                }
            }
        }

        private void OnTouchesEnded(System.Collections.Generic.List<CCTouch> touches, CCEvent theEvent)
        {

      
            foreach (CCTouch touch in touches)
            {
                FakeTouch ft = DHView.GetFakeTouch(touch, UITouchPhase.Ended);
                if (ft!=null)
                {
                    if (ft.View is ObjectView)
                    {//send into the DH
                        DHHouse.Controller.DHTouchesEnded(new NSSet(ft));
                    }
                    else
                    {
                        ft.View.TouchesEnded(new NSSet(ft));
                    }
                }

                // Runs for every ending touch, even one without a fake touch, after the end
                // handlers, so the registration is cleared once delivery is done.
                DHView.TouchEnded(touch);

            }
        }

    }
}
