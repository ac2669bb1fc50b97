// Stand-in for the small parts of Mono.Android and its Java bindings that the app calls: Android.Resource,
// Android.OS, Android.Runtime, Android.Util, Android.Graphics, Android.Telephony, Java.Lang and Java.IO. The
// namespaces the app names in a using but calls nothing from hold one empty class each.
using System;

namespace Android
{
	public static class Resource
	{
		public static class Drawable
		{
			public const int IcDialogAlert = 0x01080027;
			public const int IcDialogInfo = 0x0108009b;
		}
	}
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		// The app's ids are its own constants in Resource.cs: there are no library ids to update.
		public static void UpdateIdValues()
		{
		}
	}
}

namespace Android.Util
{
	public class DisplayMetrics
	{
		public int HeightPixels { get; internal set; }
	}
}

namespace Android.Util.Xml
{
	class Namespace
	{
	}
}

namespace Android.Database
{
	class Namespace
	{
	}
}

namespace Android.Provider
{
	class Namespace
	{
	}
}

namespace Java.Util
{
	class Namespace
	{
	}
}

namespace Android.Graphics
{
	public enum Color
	{
		Blue = unchecked((int)0xff0000ff)
	}
}

namespace Android.Telephony
{
	public class SmsManager
	{
		public static SmsManager Default { get; } = new SmsManager();

		// Each text goes to the phone's outbox.
		public void SendTextMessage(string destinationAddress, string scAddress, string text,
			Android.App.PendingIntent sentIntent, Android.App.PendingIntent deliveryIntent)
		{
			Android.Emulator.Phone.Current.RequirePermission("SEND_SMS");
			Android.Emulator.Phone.Current.Send(destinationAddress, text);
		}
	}
}

namespace Java.Lang
{
	public class Object
	{
	}

	public static class JavaSystem
	{
		public static long CurrentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}

namespace Java.IO
{
	// Mono.Android's binding of java.io.IOException, as the geocoder throws it without a network.
	public class IOException : Exception
	{
		public IOException(string message) : base(message)
		{
		}
	}
}
