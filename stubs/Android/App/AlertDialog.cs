// Stand-in for Mono.Android's android.app.Dialog and AlertDialog (Android.App): the dialog on screen is kept
// in AlertDialog.Showing for the device, which reads its title, message and buttons and presses one.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register("android/app/Dialog", DoNotGenerateAcw = true)]
	public class Dialog : Java.Lang.Object
	{
		readonly Window _window;

		protected Dialog(Context context) { _window = new Window(context); }

		public Window Window => _window;

		public bool IsShowing { get; private set; }

		public virtual void Show()
		{
			IsShowing = true;
			AlertDialog.Showing = this as AlertDialog;
		}

		public virtual void Dismiss()
		{
			IsShowing = false;
			if (AlertDialog.Showing == this)
				AlertDialog.Showing = null;
		}
	}

	[Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Dialog
	{
		// Android's ids of the dialog's buttons, as DialogClickEventArgs.Which gives them.
		const int ButtonPositive = -1;

		readonly List<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)> _buttons = new List<(string, int, EventHandler<DialogClickEventArgs>)>();

		AlertDialog(Context context) : base(context) { }

		// The alert dialog on screen, or null.
		public static AlertDialog Showing { get; internal set; }

		public string Title { get; private set; }
		public string Message { get; private set; }

		// The button labels, left to right as Android lays them out (neutral, negative, positive).
		public IReadOnlyList<string> Buttons
		{
			get
			{
				var labels = new List<string>();
				foreach (var b in _buttons)
					labels.Add(b.Text);
				return labels;
			}
		}

		// The user presses button n (0 = leftmost): its handler runs, then the dialog closes.
		public void Press(int n)
		{
			var button = _buttons[n];
			button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
			Dismiss();
		}

		[Register("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog _dialog;

			public Builder(Context context) { _dialog = new AlertDialog(context); }

			public virtual Builder SetTitle(string title)
			{
				_dialog.Title = title;
				return this;
			}

			public virtual Builder SetMessage(string message)
			{
				_dialog.Message = message;
				return this;
			}

			public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, ButtonPositive, handler);

			Builder SetButton(string text, int which, EventHandler<DialogClickEventArgs> handler)
			{
				_dialog._buttons.RemoveAll(b => b.Which == which);
				_dialog._buttons.Add((text, which, handler));
				_dialog._buttons.Sort((a, b) => a.Which.CompareTo(b.Which));
				return this;
			}

			public virtual AlertDialog Create() => _dialog;
		}
	}
}

namespace Android.Content
{
	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }

		public int Which { get; }
	}
}
