/*
 * Shows the About screen and wires its support button to open an email composer with the support
 * recipient and a fixed subject already filled in.
 */
using System.Net.Mail;

using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Util.Xml;
using Android.Widget;

using Android.OS;
using Java.Lang;
using Android.Views;

using System.Timers;
using Java.Util;
using Android.Locations;
using Android.Telephony;

namespace BlindDateGuardian
{
	[Activity (Label = "About",Theme = "@style/Theme.NoTitle", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class About : Activity
	{
		Button btnSupport;
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Set our view from the "Main" layout resource
			SetContentView (Resource.Layout.About);
			
			btnSupport = FindViewById<Button>(Resource.Id.btnSupport);
					
			btnSupport.Click += (sender, e) => {
				//contact support
				Intent SupportIntent = new Intent(Intent.ActionSend);
				// ExtraEmail takes a string array, even when there is only one recipient.
				SupportIntent.PutExtra(Intent.ExtraEmail, new string[]
                      	{"support@mail.example"});
				SupportIntent.PutExtra(Intent.ExtraSubject, "BlindDate Guardian Support");
				// The message/rfc822 type steers the system chooser toward email apps rather than
				// every app that accepts shared text.
				SupportIntent.SetType("message/rfc822");
				this.StartActivity(SupportIntent);
			};
		}
	}
}
