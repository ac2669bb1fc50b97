/*
 * Check-in screen that ends an active session. On open it rebuilds the alert PendingIntent and, if
 * the "IsActive" preference is false, cancels that alarm and opens MainActivity. Pressing the
 * button wipes the contacts, note and status flags, records the check-in hour and minute, cancels
 * the alert alarm and disables the button.
 */
using System;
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
	[Activity (Label = "Blind Date Guardian",Theme = "@style/Theme.NoTitle", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class Checkin : Activity
	{
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
		/// <summary>
		/// The action must match the one Setup uses with request code 0, or the PendingIntent would
		/// not match the scheduled alarm and cancelling would have no effect.
		/// </summary>
		Intent AlertIntent = new Intent("BlindDateGuardian.BlindDateGuardian.ALERT_START_SERVICE");
		PendingIntent alertPI;
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// UpdateCurrent gives the PendingIntent of the alert alarm that is set, so that checking in,
			// not opening this screen, cancels it.
			alertPI = PendingIntent.GetBroadcast(this, 0, AlertIntent, PendingIntentFlags.UpdateCurrent);
			
			//default layout
			SetContentView (Resource.Layout.Checkin);
			
			
			if(!preferences.GetBoolean("IsActive",false))
			{
				//if not active go back to main screen
				CancelAlarm();
				StartActivity(typeof(MainActivity));
			}
			
			Button btnCheckin = FindViewById<Button>(Resource.Id.CheckinButton);
			
			btnCheckin.Click+= (sender, e) => {
				Toast.MakeText(this, "You have Checked In", ToastLength.Short).Show(); 
				ISharedPreferencesEditor editor = preferences.Edit();
					
				editor.PutString("FirstContactName", string.Empty);
				editor.PutString("FirstContactNumber", string.Empty);
				editor.PutString("SecondContactName", string.Empty);
				editor.PutString("SecondContactNumber", string.Empty);
				editor.PutString("ThirdContactName", string.Empty);
				editor.PutString("ThirdContactNumber", string.Empty);
				// Hour and minute are stored as strings without padding, e.g. a check-in at 21:05
				// stores "21" and "5".
				editor.PutString("CheckinHour",DateTime.Now.Hour.ToString());
				editor.PutString("CheckinMinute",DateTime.Now.Minute.ToString());
					
				editor.PutBoolean("IsActive",false);
				editor.PutString("Notes",string.Empty);
				editor.PutBoolean("ServiceRunning",false);
				editor.PutBoolean("NotificationSent",false);
				editor.PutBoolean("AlertSent",false);

				editor.Commit();
				
				// Runs after the commit, so the session is already marked inactive when the alarm
				// goes away.
				CancelAlarm();
				
				btnCheckin.Text = "You have checked in";
				// A disabled button stops a second tap from repeating the reset.
				btnCheckin.Enabled = false;
			};
		}
		
		//delete alarm
		private void CancelAlarm() {
			
			string alarm = Context.AlarmService;
			AlarmManager am = (AlarmManager)GetSystemService(alarm);
			
			// Only the AlarmManager entry is cancelled here; unlike Setup's CancelAlarms, the
			// PendingIntent itself is not cancelled.
			if (alertPI != null)
			{
				am.Cancel(alertPI);
			}
			
	    }
	}
}
