// Stand-in for Mono.Android's Android.Views and Android.Widget: the views that layouts inflate to, menus,
// adapters and toasts. Nothing is drawn: the phone prints the views as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Emulator;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	public class View : Java.Lang.Object
	{
		internal readonly List<View> Children = new List<View>();

		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		// Nothing is laid out, so every view measures 0.
		public int Height
		{
			get { return 0; }
		}

		public event EventHandler Click;
		public event EventHandler<LongClickEventArgs> LongClick;

		public T FindViewById<T>(int id) where T : View
		{
			return (T)Find(id);
		}

		internal View Find(int id)
		{
			// A view without android:id keeps Id 0, so a search for 0 finds it; Android's default
			// id is -1 and findViewById never matches that.
			return Id == id ? this : Children.Select(child => child.Find(id)).FirstOrDefault(found => found != null);
		}

		internal void PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
		}

		internal void PerformLongClick()
		{
			LongClick?.Invoke(this, new LongClickEventArgs());
		}

		public class LongClickEventArgs : EventArgs
		{
		}
	}

	public class ViewGroup : View
	{
		public class LayoutParams
		{
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				// The width is dropped and no Width property is kept, unlike Android's
				// ViewGroup.LayoutParams.
				Height = height;
			}

			public int Height { get; set; }
		}
	}

	public interface IMenu
	{
	}

	public interface IMenuItem
	{
		string TitleFormatted { get; }
	}

	class Menu : IMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem>();
	}

	class MenuItem : IMenuItem
	{
		public string TitleFormatted { get; set; }
	}

	// Reads Resources/menu/<name>.xml: each item's id must be one of the app's ids.
	public class MenuInflater
	{
		public void Inflate(int menuRes, IMenu menu)
		{
			XNamespace android = Phone.AndroidNamespace;
			foreach (XElement item in XElement.Load(Phone.Current.FileOf("menu", Phone.Current.NameOf("Menu", menuRes), ".xml")).Elements("item"))
			{
				Phone.Current.ValueOf("Id", ((string)item.Attribute(android + "id")).Split('/')[1]);
				((Menu)menu).Items.Add(new MenuItem { TitleFormatted = (string)item.Attribute(android + "title") });
			}
		}
	}

	// Reads Resources/layout/<name>.xml: each element becomes the view of that type; android:id,
	// android:text and android:src take their values from the app's Resource class.
	public class LayoutInflater
	{
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			// root and attachToRoot are ignored; Android, given a root and true, adds the view to
			// root and returns root.
			return Build(XElement.Load(Phone.Current.FileOf("layout", Phone.Current.NameOf("Layout", resource), ".xml")));
		}

		static View Build(XElement element)
		{
			XNamespace android = Phone.AndroidNamespace;
			string tag = element.Name.LocalName;
			Type type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(View)) && (tag.Contains('.')
				? string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase) : t.Name == tag));
			if (type == null)
			{
				throw new InvalidDataException("Binary XML: error inflating class " + tag);
			}
			var view = (View)Activator.CreateInstance(type);
			var id = (string)element.Attribute(android + "id");
			if (id != null)
			{
				view.Id = Phone.Current.ValueOf("Id", id.Split('/')[1]);
			}
			var text = (string)element.Attribute(android + "text");
			// The text is taken as written, so a @string/ reference stays literal, where Android
			// resolves it to the string.
			if (text != null)
			{
				((Android.Widget.TextView)view).Text = text;
			}
			var src = (string)element.Attribute(android + "src");
			if (src != null)
			{
				((Android.Widget.ImageView)view).SetImageResource(Phone.Current.ValueOf("Drawable", src.Split('/')[1]));
			}
			foreach (XElement child in element.Elements())
			{
				View childView = Build(child);
				// Every child gets wrap-content sizes; Android would read its layout_width and
				// layout_height.
				childView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
				view.Children.Add(childView);
			}
			return view;
		}
	}
}

namespace Android.Widget
{
	using Android.Views;

	public class TextView : View
	{
		public string Text { get; set; } = string.Empty;
	}

	public class EditText : TextView
	{
	}

	public class Button : TextView
	{
	}

	public class ImageView : View
	{
		internal string Image;

		public void SetImageResource(int resId)
		{
			Image = Phone.Current.Drawable(resId);
		}
	}

	public class ImageButton : ImageView
	{
	}

	public class LinearLayout : ViewGroup
	{
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			// Nothing is laid out, so margins change nothing.
			public void SetMargins(int left, int top, int right, int bottom)
			{
			}
		}
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
	}

	public class ListView : ViewGroup
	{
		public BaseAdapter Adapter { get; set; }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public Java.Lang.Object GetItemAtPosition(int position)
		{
			return Adapter.GetItem(position);
		}

		internal void PerformItemClick(int position)
		{
			ItemClick?.Invoke(this, new ItemClickEventArgs(position));
		}

		public class ItemClickEventArgs : EventArgs
		{
			internal ItemClickEventArgs(int position)
			{
				Position = position;
			}

			public int Position { get; }
		}
	}

	public enum ToastLength
	{
		Short = 0
	}

	public class Toast
	{
		readonly string text;

		Toast(string text)
		{
			this.text = text;
		}

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			return new Toast(text);
		}

		public void Show()
		{
			Phone.Current.Log("toast: " + text);
		}
	}

	public class PopupWindow
	{
		public PopupWindow(Context context)
		{
		}
	}
}
