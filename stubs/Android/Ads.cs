// Stand-in for the AdMob SDK's Com.Google.Ads: there is no ad network here, so a loaded request is only
// kept, and shown on the phone's screen.
using System.Collections.Generic;
using Android.Emulator;

namespace Com.Google.Ads
{
	public class AdRequest
	{
		internal bool Testing;
		internal readonly List<string> Keywords = new List<string>();

		public void SetTesting(bool testing)
		{
			Testing = testing;
		}

		public void AddKeyword(string keyword)
		{
			Keywords.Add(keyword);
		}
	}

	public class AdView : Android.Views.View
	{
		internal AdRequest Request;

		// As the SDK does, no ad is requested without the INTERNET permission.
		public void LoadAd(AdRequest request)
		{
			Request = Phone.Current.HasPermission("INTERNET") ? request : null;
		}
	}
}
