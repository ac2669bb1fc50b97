// Stand-in for Mono.Android's Android.Locations: the phone's one enabled provider, if any, its last known
// location and the addresses its data holds for a point, which it gives only while online.
using System.Collections.Generic;
using System.Linq;
using Android.Emulator;

namespace Android.Locations
{
	public enum Accuracy
	{
		Coarse = 2
	}

	public class Criteria
	{
		public Accuracy Accuracy { get; set; }
	}

	public class Location
	{
		public double Latitude { get; internal set; }
		public double Longitude { get; internal set; }
	}

	public class LocationManager : Java.Lang.Object
	{
		public IList<string> GetProviders(Criteria criteria, bool enabledOnly)
		{
			Phone.Current.RequirePermission("ACCESS_COARSE_LOCATION");
			return Phone.Current.Provider == null ? new List<string>() : new List<string> { Phone.Current.Provider };
		}

		// The phone never gets a new fix, so no update is delivered.
		public void RequestLocationUpdates(string provider, long minTime, float minDistance, Android.App.PendingIntent intent)
		{
			Phone.Current.RequirePermission("ACCESS_COARSE_LOCATION");
		}

		public Location GetLastKnownLocation(string provider)
		{
			return provider == Phone.Current.Provider ? Phone.Current.Location : null;
		}
	}

	public class Address
	{
		readonly IList<string> lines;

		internal Address(IList<string> lines)
		{
			this.lines = lines;
		}

		public int MaxAddressLineIndex
		{
			get { return lines.Count - 1; }
		}

		public string GetAddressLine(int index)
		{
			return lines[index];
		}
	}

	public class Geocoder
	{
		public Geocoder(Android.Content.Context context)
		{
		}

		public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults)
		{
			if (!Phone.Current.Online)
			{
				throw new Java.IO.IOException("Service not Available");
			}
			return Phone.Current.Addresses.Where(a => a.Latitude == latitude && a.Longitude == longitude)
				.Take(maxResults).Select(a => new Address(a.Lines)).ToList();
		}
	}
}
