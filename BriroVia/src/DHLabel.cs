/*
 * Shows text in a fixed frame using a CocosSharp CCLabel. Setting Font maps the font name to a
 * bundled bitmap or TrueType file, and setting Font or TextColor rebuilds the label. Setting text
 * only rebuilds it while no label exists yet. Rendering shrinks the font size until the text fits
 * the bounds' height, then restores the stored size.
 */
using System;
using CocosSharp;
using ExtensionMethods;

namespace BriroVia
{
	public class DHLabel : DHView
	{
		private string text;
		private CCLabel label;
		private string fontname ;
		private float basefontsize ;
		private float fontsize;
		private CCColor4B tcol;
		private CCColor3B col;
		private bool ttf;

		private UIFont font;
		public bool AdjustsFontSizeToFitWidth{ get; set;}

		public UIFont Font { 
			get { 
				return font; 
			} 
			set {
				font = value;
				ttf = true;	


				basefontsize = font.fontsize;

				fontname = font.fontname;
				// LCDMono uses a bitmap font with a fixed base size of 70, so non-TrueType
				// rendering scales by fontsize/70; a size of 35 gives a scale of 0.5.
				if (font.fontname.IsEqualToString ("LCDMono")) {
					ttf = false;
					fontname = "fonts/lcdmono.fnt";
					basefontsize = 70;
				} else if (font.fontname.IsEqualToString ("system")) {
					ttf = false;
				} else if (font.fontname.IsEqualToString ("UniversCondensed-Bold")) {
					fontname = "fonts/UNVR67W.TTF";
				} else if (font.fontname.IsEqualToString ("UniversCondensed-Medium")) {
					fontname = "fonts/UNVR57W.TTF";
				} else if (font.fontname.IsEqualToString ("Square721BT-Roman")) {
					fontname = "fonts/sqr721n.TTF";
				} else if (font.fontname.IsEqualToString ("digital")) {
					fontname = "fonts/digital-7-mono-italic.ttf";
				}
				fontsize = font.fontsize;


				_render ();
			}
		}

		public CCColor4B TextColor { 
			get {
				return tcol;
			} 
			set { 
				tcol = value; 
				col = new CCColor3B (tcol.R, tcol.G, tcol.B);
				_render ();
			}
		}

		public CCTextAlignment TextAlignment { get; set;}

		public CCSize TextSize(){
			return label.ContentSize;
		}

		public DHLabel()
		{
			fontsize = 16;
			fontname = "system";
			text = "";
			TextColor = CCColor4B.Black;
		}
		public DHLabel(CGRect r) : this()
		{
			Frame = r;
		}

		public void SetText(string t){
			if (t.Equals (text))
				return;
			text = t;
				// Once a label exists, a new text only replaces its Text, without refitting the
				// font size.
				if (label != null) {
				label.Text = t;
			} else {
				_render ();
			}


		}

		public string Text
		{
			get
			{
				return text;
			}

			set
			{
				SetText (value);
			}
		}
	
		void _render(){
			if (text == "")
				return;
			RemoveChild (label);
			float scale = 1;
			if (basefontsize > 0)
				scale = fontsize / basefontsize;
			float oldfontsize = fontsize;
			// Texts longer than 10 characters are built at double size in a doubled box, and scale
			// 1/2 shrinks them back.
			float scaleup = (text.Length > 10) ? 2 : 1;

			while (true) {

				if (ttf) {
					scale = 1 / scaleup;
					label = new CCLabel (text, fontname, new CCSize(Bounds.size.Width * scaleup, Bounds.size.Height * scaleup), CCLabelFormat.SystemFont);

					label.SystemFontSize = fontsize*scaleup;
					label.HorizontalAlignment = TextAlignment;
				} else {
					label = new CCLabel (text, fontname, fontsize, TextAlignment);
				}

				// The loop stops when the height fits or the size reaches 4.
				if (label.ContentSize.Height <= Bounds.size.Height * scaleup)
					break;
				fontsize -= 1;
				if (fontsize <= 4)
					break;
			}

			fontsize = oldfontsize;

			label.Color = col;
			label.Scale = scale;
			// A negative ScaleY flips the label vertically.
			label.ScaleY = -label.ScaleY;

			AddChild (label);

		}
	}
}
