/*
 * Static factories that return fixed CCColor4B values as red, green, blue and alpha bytes, plus a
 * small holder for a font name and size. Every color is opaque (alpha 255) except ClearColor,
 * whose components are all zero. LightGrayColor returns the same components as GrayColor.
 */
using CocosSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Color = Microsoft.Xna.Framework.Color;

namespace BriroVia
{
    public class UIColor
    {
		public UIColor()
		{
		}

        public static CCColor4B ClearColor()
        {
            return new CCColor4B(0, 0, 0, 0);
        }
        public static CCColor4B BlackColor()
        {
            return new CCColor4B(0, 0, 0, 255);
        }
        public static CCColor4B DarkGrayColor()
        {
            return new CCColor4B(85, 85, 85, 255);
        }
        public static CCColor4B WhiteColor()
        {
            return new CCColor4B(255, 255, 255, 255);
        }
        public static CCColor4B RedColor()
        {
            return new CCColor4B(255, 0, 0, 255);
        }
        public static CCColor4B OrangeColor()
        {
            return new CCColor4B(255, 128, 0, 255);
        }
        public static CCColor4B GreenColor()
        {
            return new CCColor4B(0, 255, 0, 255);
        }
        public static CCColor4B GrayColor()
        {
            return new CCColor4B(170, 170, 170, 255);
        }
        /*  Light gray: 170,170,170     */
        public static CCColor4B LightGrayColor()
        {
            return new CCColor4B(170, 170, 170, 255);
        }
    }
    public class UIFont
    {
        public string fontname;
        public float fontsize;
        public UIFont(string name, float size)
        {
            fontname = name;
            fontsize = size;
        }
        /// <summary>
        /// Any name and size, including null or zero, are stored exactly as given.
        /// </summary>
        public static UIFont FontWithNameSize(string name, float size)
        {
            return new UIFont(name, size);
        }
    }
}
