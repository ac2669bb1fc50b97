// Stand-in for Mono.Android's Android.App: activities, the application context, alarms, pending
// intents, notifications and dialogs, all kept in the phone's state (Android.Emulator.Phone).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Emulator;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
		public bool MainLauncher { get; set; }
	}

	public class Application : Context
	{
		// The phone sets it before it makes any activity or receiver.
		public static Context Context { get; internal set; }
	}

	public class Activity : Context
	{
		View content;
		readonly Dictionary<int, Dialog> dialogs = new Dictionary<int, Dialog>();
		internal Menu OptionsMenu;

		public Intent Intent { get; internal set; }

		public LayoutInflater LayoutInflater
		{
			get { return new LayoutInflater(); }
		}

		public MenuInflater MenuInflater
		{
			get { return new MenuInflater(); }
		}

		protected internal virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected internal virtual void OnResume()
		{
		}

		public void SetContentView(int layoutResID)
		{
			content = LayoutInflater.Inflate(layoutResID, null, false);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return content?.FindViewById<T>(id);
		}

		internal View Content
		{
			get { return content; }
		}

		// The dialog of an id is made once, then shown again.
		public void ShowDialog(int id)
		{
			if (!dialogs.TryGetValue(id, out Dialog dialog))
			{
				dialogs[id] = dialog = OnCreateDialog(id);
			}
			dialog.Show();
		}

		protected internal virtual Dialog OnCreateDialog(int id)
		{
			return null;
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu)
		{
			// Returns false, whereas Android's default Activity.onCreateOptionsMenu returns true,
			// the value that lets the menu be shown.
			return false;
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item)
		{
			return false;
		}
	}

	public enum AlarmType
	{
		RtcWakeup = 0
	}

	public class AlarmManager : Java.Lang.Object
	{
		// An alarm set again with the same PendingIntent replaces the one before.
		public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			Cancel(operation);
			Phone.Current.Alarms.Add(new Phone.Alarm(triggerAtMillis, operation));
		}

		public void Cancel(PendingIntent operation)
		{
			Phone.Current.Alarms.RemoveAll(alarm => alarm.Operation == operation);
		}
	}

	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 0x08000000,
		CancelCurrent = 0x10000000,
		NoCreate = 0x20000000
	}

	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly string key;
		readonly bool activity;
		internal Intent Intent;
		bool cancelled;

		PendingIntent(string key, bool activity, Intent intent)
		{
			this.key = key;
			this.activity = activity;
			Intent = intent;
		}

		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return Get(false, requestCode, intent, flags);
		}

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return Get(true, requestCode, intent, flags);
		}

		// One token for each kind, request code and action or component, as on Android.
		static PendingIntent Get(bool activity, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			var tokens = Phone.Current.Tokens;
			// The key is the action when there is one, else the component, and never the MIME
			// type, data or categories, which Android's intent matching also compares.
			string key = (activity ? "activity " : "broadcast ") + requestCode + " " + (intent.Action ?? intent.Component.FullName);
			tokens.TryGetValue(key, out PendingIntent token);
			if ((flags & PendingIntentFlags.NoCreate) != 0)
			{
				return token;
			}
			if (token != null && (flags & PendingIntentFlags.CancelCurrent) != 0)
			{
				token.Cancel();
				token = null;
			}
			if (token == null)
			{
				tokens[key] = token = new PendingIntent(key, activity, new Intent(intent));
			}
			else if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
			{
				token.Intent = new Intent(intent);
			}
			return token;
		}

		// Voids the token and drops its alarms.
		public void Cancel()
		{
			cancelled = true;
			var tokens = Phone.Current.Tokens;
			if (tokens.TryGetValue(key, out PendingIntent token) && token == this)
			{
				tokens.Remove(key);
			}
			Phone.Current.Alarms.RemoveAll(alarm => alarm.Operation == this);
		}

		internal void Send()
		{
			if (cancelled)
			{
				return;
			}
			if (activity)
			{
				Phone.Current.Start(new Intent(Intent));
			}
			else
			{
				Phone.Current.Broadcast(new Intent(Intent));
			}
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Notify(int id, Notification notification)
		{
			if (notification.Vibrate != null)
			{
				Phone.Current.RequirePermission("VIBRATE");
			}
			Phone.Current.Notifications[id] = notification;
		}
	}

	[Flags]
	public enum NotificationDefaults
	{
		All = -1
	}

	[Flags]
	public enum NotificationFlags
	{
		AutoCancel = 16
	}

	public class Notification : Java.Lang.Object
	{
		internal string Title;
		internal string Text;
		internal PendingIntent ContentIntent;

		public Notification(int icon, string tickerText)
		{
			// The ticker text is dropped here, where Android shows it in the status bar when the
			// notification arrives; the icon id is still looked up.
			Phone.Current.Drawable(icon);
		}

		public NotificationDefaults Defaults { get; set; }
		public NotificationFlags Flags { get; set; }
		public int LedARGB { get; set; }
		public long[] Vibrate { get; set; }

		public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
		{
			Title = contentTitle;
			Text = contentText;
			ContentIntent = contentIntent;
		}
	}

	public class Dialog : Java.Lang.Object
	{
		public void Show()
		{
			Phone.Current.OpenDialog = this;
		}
	}

	public class AlertDialog : Dialog
	{
		internal string Title;
		internal string Message;
		internal string PositiveText;
		internal string NegativeText;
		internal EventHandler<DialogClickEventArgs> Positive;
		internal EventHandler<DialogClickEventArgs> Negative;

		public class Builder
		{
			readonly AlertDialog dialog = new AlertDialog();

			public Builder(Context context)
			{
			}

			public Builder SetTitle(string title)
			{
				dialog.Title = title;
				return this;
			}

			public Builder SetIcon(int iconId)
			{
				// The icon is ignored here, while Android shows it beside the dialog's title.
				return this;
			}

			public Builder SetMessage(string message)
			{
				dialog.Message = message;
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.PositiveText = text;
				dialog.Positive = handler;
				return this;
			}

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.NegativeText = text;
				dialog.Negative = handler;
				return this;
			}

			public AlertDialog Show()
			{
				dialog.Show();
				return dialog;
			}
		}
	}

	// Its Set button hands the handler the time that the picker shows.
	public class TimePickerDialog : AlertDialog
	{
		internal int Hour;
		internal int Minute;

		public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
		{
			// The is24HourView argument is ignored, while Android uses it to choose between a
			// 24-hour and an AM/PM picker.
			Hour = hourOfDay;
			Minute = minute;
			Title = "Set time";
			PositiveText = "Set";
			Positive = (sender, e) => callBack(this, new TimeSetEventArgs(Hour, Minute));
		}

		public class TimeSetEventArgs : EventArgs
		{
			internal TimeSetEventArgs(int hourOfDay, int minute)
			{
				HourOfDay = hourOfDay;
				Minute = minute;
			}

			public int HourOfDay { get; }
			public int Minute { get; }
		}
	}
}
