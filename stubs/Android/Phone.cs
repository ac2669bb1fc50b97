// Stand-in for the phone itself, which no Android host here can be: the OS state that the API stand-ins
// share (preferences, activities, alarms, pending intents, notifications, the open dialog, the outbox),
// the phone's data (stubs/phone.txt), and the calls that drive it, shared by the example and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Views;
using Android.Widget;
using Xamarin.Contacts;

namespace Android.Emulator
{
	// A call the phone can't take: it says why and changes nothing.
	public class PhoneException : Exception
	{
		public PhoneException(string message) : base(message)
		{
		}
	}

	public class Phone
	{
		public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

		internal static Phone Current;

		readonly Assembly app;
		readonly string folder;
		readonly Type resource;
		readonly HashSet<string> permissions;
		readonly List<Activity> stack = new List<Activity>();
		readonly Queue<Intent> starts = new Queue<Intent>();
		readonly List<string> news = new List<string>();

		internal int HeightPixels;
		internal string Provider;
		internal Location Location;
		internal bool Online;
		internal readonly List<Contact> Contacts = new List<Contact>();
		internal readonly List<(double Latitude, double Longitude, string[] Lines)> Addresses = new List<(double, double, string[])>();
		internal readonly List<Alarm> Alarms = new List<Alarm>();
		internal readonly Dictionary<string, PendingIntent> Tokens = new Dictionary<string, PendingIntent>();
		internal readonly SortedDictionary<int, Notification> Notifications = new SortedDictionary<int, Notification>();
		internal Dialog OpenDialog;

		internal record Alarm(long At, PendingIntent Operation);

		// The app's files (Resources/ and Properties/AndroidManifest.xml) are read from beside its assembly.
		public Phone(Assembly app, IEnumerable<string> data)
		{
			this.app = app;
			folder = Path.GetDirectoryName(app.Location);
			resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
			XNamespace android = AndroidNamespace;
			permissions = XElement.Load(Path.Combine(folder, "Properties", "AndroidManifest.xml")).Elements("uses-permission")
				.Select(permission => (string)permission.Attribute(android + "name")).ToHashSet();
			foreach (string line in data)
			{
				Load(line.Split(' ', 2));
			}
			Current = this;
			Application.Context = new Application();
		}

		public ISharedPreferences Preferences { get; } = new SharedPreferences();

		// Every text sent, with its number.
		public List<(string To, string Text)> Outbox { get; } = new List<(string, string)>();

		public Activity Top
		{
			get { return stack.Count > 0 ? stack[stack.Count - 1] : null; }
		}

		public IEnumerable<(string Action, DateTime Time)> PendingAlarms
		{
			get
			{
				return Alarms.OrderBy(alarm => alarm.At).Select(alarm =>
					(alarm.Operation.Intent.Action, DateTimeOffset.FromUnixTimeMilliseconds(alarm.At).LocalDateTime));
			}
		}

		// One line of the phone's data: height PIXELS, contact FIRST | DISPLAY | NUMBER ..., provider NAME,
		// location LATITUDE LONGITUDE, address LATITUDE LONGITUDE | LINE ..., online
		void Load(string[] words)
		{
			string[] fields = words.Length > 1 ? words[1].Split('|').Select(field => field.Trim()).ToArray() : null;
			switch (words[0])
			{
				case "height":
					HeightPixels = int.Parse(words[1]);
					break;
				case "contact":
					Contacts.Add(new Contact
					{
						FirstName = fields[0] == string.Empty ? null : fields[0],
						DisplayName = fields[1],
						Phones = fields.Skip(2).Where(number => number != string.Empty).Select(number => new Xamarin.Contacts.Phone { Number = number }).ToList()
					});
					break;
				case "provider":
					Provider = words[1];
					break;
				case "location":
					string[] location = words[1].Split(' ');
					Location = new Location { Latitude = Number(location[0]), Longitude = Number(location[1]) };
					break;
				case "address":
					string[] point = fields[0].Split(' ');
					Addresses.Add((Number(point[0]), Number(point[1]), fields.Skip(1).ToArray()));
					break;
				case "online":
					Online = true;
					break;
			}
		}

		static double Number(string text)
		{
			return double.Parse(text, CultureInfo.InvariantCulture);
		}

		internal bool HasPermission(string name)
		{
			return permissions.Contains("android.permission." + name);
		}

		internal void RequirePermission(string name)
		{
			if (!HasPermission(name))
			{
				throw new SecurityException("Permission Denial: requires android.permission." + name);
			}
		}

		FieldInfo Field(string kind, string name)
		{
			return resource.GetNestedType(kind).GetField(name);
		}

		internal string NameOf(string kind, int value)
		{
			FieldInfo field = resource.GetNestedType(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == value);
			return field?.Name ?? throw new KeyNotFoundException("Resource ID #0x" + value.ToString("x") + " is no " + kind);
		}

		internal int ValueOf(string kind, string name)
		{
			FieldInfo field = Field(kind, name) ?? throw new KeyNotFoundException("No resource found for " + kind + " " + name);
			return (int)field.GetRawConstantValue();
		}

		// A resource's file, which must exist, as a real build would fail without it.
		internal string FileOf(string kind, string name, string extension)
		{
			string path = Path.Combine(folder, "Resources", kind, name + extension);
			return File.Exists(path) ? path : throw new FileNotFoundException("No resource file " + kind + "/" + name + extension);
		}

		internal string Drawable(int id)
		{
			string name = NameOf("Drawable", id);
			FileOf("drawable", name, ".png");
			return name;
		}

		internal void Start(Intent intent)
		{
			starts.Enqueue(intent);
		}

		// Runs the starts that the last call asked for: each activity is made, its Intent set, then
		// OnCreate and OnResume, and it goes on the back stack. An intent that no activity of the app
		// takes is handed on.
		void Settle()
		{
			while (starts.Count > 0)
			{
				Intent intent = starts.Dequeue();
				var attribute = intent.Component?.GetCustomAttribute<ActivityAttribute>();
				if (attribute == null)
				{
					// Where Android would start another app's activity for this intent or throw
					// ActivityNotFoundException, this stub only logs it for the next screen and
					// goes on with the queue.
					Log("handed on: " + intent);
					continue;
				}
				string theme = attribute.Theme?.Split('/')[1];
				if (theme != null && !Directory.GetFiles(Path.Combine(folder, "Resources", "values"), "*.xml")
					.SelectMany(file => XElement.Load(file).Elements("style")).Any(style => (string)style.Attribute("name") == theme))
				{
					throw new KeyNotFoundException("No resource found for @style/" + theme);
				}
				var activity = (Activity)Activator.CreateInstance(intent.Component);
				activity.Intent = intent;
				stack.Add(activity);
				// Unlike Android, which calls OnStart between OnCreate and OnResume, this stub
				// calls only OnCreate, always with no saved state, and then OnResume.
				activity.OnCreate(null);
				activity.OnResume();
			}
		}

		// Reaches every receiver of the app whose IntentFilter lists the action, a new one each time.
		internal void Broadcast(Intent intent)
		{
			foreach (Type type in app.GetTypes().Where(t => t.GetCustomAttribute<IntentFilterAttribute>()?.Actions.Contains(intent.Action) == true))
			{
				((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(Application.Context, intent);
			}
		}

		internal void Log(string line)
		{
			news.Add(line);
		}

		internal void Send(string to, string text)
		{
			Outbox.Add((to, text));
			Log("sms to " + to + ": " + text.Replace("\n", "\\n"));
		}

		static IEnumerable<View> All(View view)
		{
			return new[] { view }.Concat(view.Children.SelectMany(All));
		}

		View Find(string id)
		{
			FieldInfo field = Field("Id", id) ?? throw new PhoneException("unknown id: " + id);
			View view = Top?.FindViewById<View>((int)field.GetRawConstantValue());
			return view ?? throw new PhoneException("no " + id + " on this screen");
		}

		// A hidden or disabled view takes no touch.
		View Touch(string id)
		{
			View view = Find(id);
			if (view.Visibility != ViewStates.Visible || !view.Enabled)
			{
				throw new PhoneException(id + " is " + (view.Enabled ? "hidden" : "disabled"));
			}
			return view;
		}

		public void Launch()
		{
			if (stack.Count == 0)
			{
				Start(new Intent(Application.Context, app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
			}
			Settle();
		}

		public void Tap(string id)
		{
			Touch(id).PerformClick();
			Settle();
		}

		public void Hold(string id)
		{
			Touch(id).PerformLongClick();
			Settle();
		}

		public void Type(string id, string text)
		{
			var edit = Find(id) as EditText ?? throw new PhoneException(id + " takes no text");
			edit.Text = text;
		}

		// Taps row n, counted from 1, of the screen's list.
		public void Pick(int n)
		{
			var list = (Top?.Content == null ? null : All(Top.Content).OfType<ListView>().FirstOrDefault()) ?? throw new PhoneException("no list on this screen");
			if (n < 1 || n > list.Adapter.Count)
			{
				throw new PhoneException("no row " + n);
			}
			list.PerformItemClick(n - 1);
			Settle();
		}

		public void Menu(string title)
		{
			Activity top = Top ?? throw new PhoneException("the app is closed");
			if (top.OptionsMenu == null)
			{
				var menu = new Menu();
				top.OptionsMenu = top.OnCreateOptionsMenu(menu) ? menu : new Menu();
			}
			IMenuItem item = top.OptionsMenu.Items.FirstOrDefault(i => i.TitleFormatted == title) ?? throw new PhoneException("no menu item " + title);
			top.OnOptionsItemSelected(item);
			Settle();
		}

		// Presses the open dialog's positive (ok) or negative (no) button.
		public void Press(bool positive)
		{
			var dialog = OpenDialog as AlertDialog ?? throw new PhoneException("no dialog is open");
			if ((positive ? dialog.PositiveText : dialog.NegativeText) == null)
			{
				throw new PhoneException("the dialog has no such button");
			}
			OpenDialog = null;
			(positive ? dialog.Positive : dialog.Negative)?.Invoke(dialog, new DialogClickEventArgs());
			Settle();
		}

		public void Time(int hour, int minute)
		{
			var picker = OpenDialog as TimePickerDialog ?? throw new PhoneException("no time picker is open");
			picker.Hour = hour;
			picker.Minute = minute;
			Press(true);
		}

		// Closes the open dialog, else pops the top activity and resumes the one under it.
		public void Back()
		{
			if (OpenDialog != null)
			{
				OpenDialog = null;
				return;
			}
			if (stack.Count == 0)
			{
				throw new PhoneException("the app is closed");
			}
			// Unlike Android, the popped activity gets no OnPause, OnStop or OnDestroy, and the
			// one under it gets only OnResume, with no OnRestart or OnStart first.
			stack.RemoveAt(stack.Count - 1);
			Top?.OnResume();
			Settle();
		}

		// The next alarm goes off: its broadcast is delivered.
		public void Next()
		{
			// Unlike AlarmManager, which waits for the trigger time, this stub fires the earliest
			// alarm at once, whatever its time.
			Alarm alarm = Alarms.OrderBy(a => a.At).FirstOrDefault() ?? throw new PhoneException("no alarm is set");
			Alarms.Remove(alarm);
			alarm.Operation.Send();
			Settle();
		}

		public void TapNotification()
		{
			if (Notifications.Count == 0)
			{
				throw new PhoneException("no notification");
			}
			// Only the notification with the lowest id can be tapped here, because the sorted
			// dictionary yields its keys in ascending order; on Android the user can tap any
			// notification that is shown.
			var notification = Notifications.First();
			if ((notification.Value.Flags & NotificationFlags.AutoCancel) != 0)
			{
				Notifications.Remove(notification.Key);
			}
			notification.Value.ContentIntent?.Send();
			Settle();
		}

		// Activities, alarms, notifications and pending intents are gone; preferences stay.
		public void Reboot()
		{
			stack.Clear();
			starts.Clear();
			OpenDialog = null;
			Alarms.Clear();
			Notifications.Clear();
			Tokens.Clear();
			Application.Context = new Application();
			if (HasPermission("RECEIVE_BOOT_COMPLETED"))
			{
				Broadcast(new Intent("android.intent.action.BOOT_COMPLETED"));
			}
			Settle();
		}

		// The top activity's views (id, type, text, image, hidden or disabled), the rows of a list, the open
		// dialog, the notifications, and what was texted, toasted or handed on since the last screen.
		public string Screen()
		{
			var screen = new StringBuilder();
			screen.AppendLine("== " + (Top?.GetType().Name ?? "home") + " ==");
			if (Top?.Content != null)
			{
				Print(screen, Top.Content, 0);
			}
			if (OpenDialog is TimePickerDialog picker)
			{
				screen.AppendLine("dialog: " + picker.Title + " " + picker.Hour.ToString("00") + ":" + picker.Minute.ToString("00") + " [" + picker.PositiveText + "]");
			}
			else if (OpenDialog is AlertDialog alert)
			{
				screen.AppendLine("dialog: " + alert.Title + ": " + alert.Message + " [" + alert.PositiveText + "]" + (alert.NegativeText == null ? "" : " [" + alert.NegativeText + "]"));
			}
			foreach (Notification notification in Notifications.Values)
			{
				screen.AppendLine("notification: " + notification.Title + ": " + notification.Text);
			}
			news.ForEach(line => screen.AppendLine(line));
			news.Clear();
			return screen.ToString().TrimEnd();
		}

		void Print(StringBuilder screen, View view, int depth)
		{
			screen.Append(' ', depth * 2).Append(view.Id == 0 ? "" : NameOf("Id", view.Id) + " ").Append(view.GetType().Name);
			if (view is TextView text)
			{
				screen.Append(" \"").Append(text.Text.Replace("\n", "\\n")).Append('"');
			}
			if (view is ImageView image && image.Image != null)
			{
				screen.Append(" [").Append(image.Image).Append(']');
			}
			if (view is Com.Google.Ads.AdView ad)
			{
				screen.Append(ad.Request == null ? " (no ad)" : " (" + (ad.Request.Testing ? "test " : "") + "ad requested: " + string.Join(", ", ad.Request.Keywords) + ")");
			}
			screen.AppendLine(view.Visibility != ViewStates.Visible ? " (hidden)" : view.Enabled ? "" : " (disabled)");
			if (view is ListView list && list.Adapter != null)
			{
				for (int i = 0; i < list.Adapter.Count; i++)
				{
					screen.Append(' ', depth * 2 + 2).Append(i + 1).Append(". ")
						.AppendLine(string.Join(" ", All(list.Adapter.GetView(i, null, list)).OfType<TextView>().Select(row => row.Text)));
				}
			}
			foreach (View child in view.Children)
			{
				Print(screen, child, depth + 1);
			}
		}

		// One command of the phone's command loop; it answers with the screen, or says why it can't.
		public string Run(string line)
		{
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
			try
			{
				switch (words[0])
				{
					case "screen":
						break;
					case "tap":
						Tap(argument);
						break;
					case "hold":
						Hold(argument);
						break;
					case "type":
						string[] typed = argument.Split(' ', 2);
						Type(typed[0], typed.Length > 1 ? typed[1] : string.Empty);
						break;
					case "pick":
						Pick(int.Parse(argument));
						break;
					case "menu":
						Menu(argument);
						break;
					case "ok":
					case "no":
						Press(words[0] == "ok");
						break;
					case "time":
						TimeSpan time = TimeSpan.ParseExact(argument, @"h\:mm", CultureInfo.InvariantCulture);
						Time(time.Hours, time.Minutes);
						break;
					case "back":
						Back();
						break;
					case "launch":
						Launch();
						break;
					case "alarms":
						return string.Join(Environment.NewLine, PendingAlarms.Select(alarm => alarm.Action + " at " + alarm.Time.ToString("yyyy-MM-dd HH:mm:ss"))
							.DefaultIfEmpty("no alarm is set"));
					case "next":
						Next();
						break;
					case "notification":
						TapNotification();
						break;
					case "reboot":
						Reboot();
						break;
					default:
						return "unknown command: " + words[0];
				}
			}
			catch (Exception e) when (e is PhoneException || e is FormatException || e is OverflowException)
			{
				return e.Message;
			}
			return Screen();
		}
	}
}
