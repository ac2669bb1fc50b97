// Stand-in for Mono.Android's Android.Content (contexts, intents, receivers, shared preferences),
// Android.Content.PM, Android.Content.Res and Android.Preferences.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Emulator;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string AlarmService = "alarm";
		public const string LocationService = "location";
		public const string NotificationService = "notification";

		public Android.Content.Res.Resources Resources
		{
			get { return new Android.Content.Res.Resources(); }
		}

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case AlarmService:
					return new Android.App.AlarmManager();
				case LocationService:
					return new Android.Locations.LocationManager();
				case NotificationService:
					return new Android.App.NotificationManager();
			}
			return null;
		}

		// As on Android, the start takes effect once the current callback has returned.
		public void StartActivity(Intent intent)
		{
			Phone.Current.Start(new Intent(intent));
		}

		public void StartActivity(Type type)
		{
			StartActivity(new Intent(this, type));
		}
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";

		internal string Action;
		internal Type Component;
		internal string MimeType;
		internal Dictionary<string, object> Extras = new Dictionary<string, object>();

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(Context packageContext, Type type)
		{
			Component = type;
		}

		// The copy that a start or a PendingIntent keeps, as Android parcels the intent.
		internal Intent(Intent other)
		{
			Action = other.Action;
			Component = other.Component;
			MimeType = other.MimeType;
			Extras = new Dictionary<string, object>(other.Extras);
		}

		public Intent PutExtra(string name, string value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, int value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, string[] value)
		{
			Extras[name] = value;
			return this;
		}

		public int GetIntExtra(string name, int defaultValue)
		{
			// A value of another type under the name throws InvalidCastException here, where
			// Android logs a warning and returns the default.
			return Extras.TryGetValue(name, out object value) ? (int)value : defaultValue;
		}

		public string GetStringExtra(string name)
		{
			// Here too a value of another type throws, where Android logs a warning and gives
			// null.
			return Extras.TryGetValue(name, out object value) ? (string)value : null;
		}

		public Intent SetType(string type)
		{
			MimeType = type;
			return this;
		}

		public override string ToString()
		{
			return string.Join(" ", new[] { Action ?? Component.Name, MimeType == null ? null : "type=" + MimeType }.Concat(Extras.Select(e =>
				e.Key + "=" + (e.Value is string[] list ? string.Join(",", list) : e.Value))).Where(s => s != null));
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class BroadcastReceiverAttribute : Attribute
	{
		public bool Exported { get; set; }
	}

	// The actions a receiver takes, as the manifest made from this attribute routes them.
	[AttributeUsage(AttributeTargets.Class)]
	public class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
		public string[] Categories { get; set; }
	}

	public class DialogClickEventArgs : EventArgs
	{
	}

	public interface ISharedPreferences
	{
		bool GetBoolean(string key, bool defValue);
		string GetString(string key, string defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		bool Commit();
	}

	// The app's default preferences; they outlive a reboot.
	class SharedPreferences : ISharedPreferences
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public bool GetBoolean(string key, bool defValue)
		{
			return values.TryGetValue(key, out object value) ? (bool)value : defValue;
		}

		public string GetString(string key, string defValue)
		{
			return values.TryGetValue(key, out object value) ? (string)value : defValue;
		}

		public ISharedPreferencesEditor Edit()
		{
			return new Editor(this);
		}

		// Keeps its changes until Commit writes them all at once.
		class Editor : ISharedPreferencesEditor
		{
			readonly SharedPreferences preferences;
			readonly Dictionary<string, object> changes = new Dictionary<string, object>();

			public Editor(SharedPreferences preferences)
			{
				this.preferences = preferences;
			}

			public ISharedPreferencesEditor PutString(string key, string value)
			{
				// A null value is stored, so GetString later gives null rather than the default;
				// on Android, putting null removes the key.
				changes[key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutBoolean(string key, bool value)
			{
				changes[key] = value;
				return this;
			}

			public bool Commit()
			{
				foreach (var change in changes)
				{
					preferences.values[change.Key] = change.Value;
				}
				changes.Clear();
				// Always reports success; Android's commit returns false when the write to storage
				// fails.
				return true;
			}
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Portrait = 1
	}
}

namespace Android.Content.Res
{
	public class Resources
	{
		public Android.Util.DisplayMetrics DisplayMetrics
		{
			get { return new Android.Util.DisplayMetrics { HeightPixels = Phone.Current.HeightPixels }; }
		}
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
		{
			return Phone.Current.Preferences;
		}
	}
}
