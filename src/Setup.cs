/*
 * Main setup screen for a session. The user picks contacts, a check-in time and a note. The switch
 * then marks the session active in shared preferences and schedules a wake-up alarm that
 * broadcasts the notification action at the check-in time. While active, the time cannot be
 * changed and the shown time is read back from the stored "CheckinTime" string. Switching off, or
 * choosing Reset from the options menu, cancels both the notification alarm and the alert alarm.
 * The editor field, created in OnCreate, is shared by the switch, SetActive and ClearContact.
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

using Com.Google.Ads;

namespace BlindDateGuardian
{
	[Activity (Theme = "@style/Theme.NoTitle", ScreenOrientation= Android.Content.PM.ScreenOrientation.Portrait)]
	public class Setup : Activity
	{
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
		/// <summary>
		/// In-memory check-in time, starting one hour after the activity is created; e.g. created
		/// at 19:40, it starts at 20:40.
		/// </summary>
		DateTime CheckinTime = DateTime.Now.AddHours(1);
		Intent AlertIntent = new Intent("BlindDateGuardian.BlindDateGuardian.ALERT_START_SERVICE");
		
		AdView adView;
		
		LinearLayout llContacts;
		LinearLayout llSetTime;
		LinearLayout llNotes;
		LinearLayout llPadding;
		
		TextView txtContact1;
		TextView txtContact2;
		TextView txtContact3;
		
		TextView lblTime;
		
		ImageButton btnActive;

		/// <summary>
		/// One editor serves the whole activity, so staged changes reach storage only when some
		/// path calls Commit.
		/// </summary>
		ISharedPreferencesEditor editor;
		
		private const int TIME_DIALOG_ID = 0;
		/// <summary>
		/// Pixel height subtracted from the screen height to size the padding block in OnCreate.
		/// </summary>
		private const int fixedHeight = 688;
		private int pendingHour;
		private int pendingMinute;
		
		PendingIntent alertPI;
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Set our view from the "Main" layout resource
			SetContentView (Resource.Layout.Setup);
			
			// Request code 0 plus the alert action identify the same PendingIntent that Checkin
			// builds, so either screen can cancel that alarm.
			alertPI = PendingIntent.GetBroadcast(this, 0, AlertIntent, PendingIntentFlags.UpdateCurrent);
			editor = preferences.Edit();
			
			ShowAd();
			
			llContacts = FindViewById<LinearLayout>(Resource.Id.llContacts);
			llContacts.Click += (sender, e) => {
				StartActivity(typeof(Contacts));
			};
			
			llSetTime = FindViewById<LinearLayout>(Resource.Id.llSetTime);
			llSetTime.Click+= (sender, e) => {
				// While a session is active, the picker is blocked so the stored time and the
				// scheduled alarm stay in step.
				if(preferences.GetBoolean("IsActive",false))
				{
					Alert("Alarm is set", "You cannot change the time while the Alarm is set.");
					return;
				}
				ShowDialog(TIME_DIALOG_ID);
			};
			
			llNotes = FindViewById<LinearLayout>(Resource.Id.llNotes);
			llNotes.Click += (sender, e) => {
				StartActivity(typeof(AddNotes));
			};
			
			btnActive = FindViewById<ImageButton>(Resource.Id.btnActive);
			
			btnActive.Click += (sender, e) => {
				if(preferences.GetBoolean("IsActive",false))
				{
					btnActive.SetImageResource(Resource.Drawable.offswitch);
					editor.PutBoolean("ServiceRunning",false);
					editor.PutBoolean("IsActive",false);
					
					//cancel alarm
					CancelAlarms();
				}
				else
				{
					// lblTime is first assigned in UpdateTimeDisplay, which OnResume runs before
					// the user can tap, so it holds the displayed time here.
					Alert("Active","You have have turned on your Alert for " + lblTime.Text);
					
					SetActive();
				}
				// Commits the switch-off changes; on the switch-on path SetActive has already
				// committed.
				editor.Commit();
			};
			
			llPadding = FindViewById<LinearLayout>(Resource.Id.llPadding);
			
			// Example: on a 1280-pixel-tall display the padding becomes 1280 - 688 = 592 pixels.
			llPadding.LayoutParameters.Height = (Resources.DisplayMetrics.HeightPixels - fixedHeight);
			
			txtContact1 = FindViewById<TextView>(Resource.Id.txtContact1);
			txtContact2 = FindViewById<TextView>(Resource.Id.txtContact2);
			txtContact3 = FindViewById<TextView>(Resource.Id.txtContact3);
		}
		
		private void SetActive()
		{
			// Both sent flags are cleared so a new session starts fresh, and the time is stored as
			// a string that UpdateTimeDisplay parses back.
			editor.PutBoolean("ServiceRunning",true);
			editor.PutBoolean("IsActive",true);
			editor.PutBoolean("NotificationSent",false);
			editor.PutBoolean("AlertSent",false);
			editor.PutString("CheckinTime",CheckinTime.ToString());
			editor.Commit();
			
			btnActive.SetImageResource(Resource.Drawable.onswitch);
			// Runs after the commit, so the active state is stored before the alarm is scheduled.
			SetNotificationAlarm();
		}
		
		//delete alarm
		private void CancelAlarms() {
			//create alarm pending intent
			string alarm = Context.AlarmService;
			AlarmManager am = (AlarmManager)GetSystemService(alarm);
			Intent NotificationIntent = new Intent("BlindDateGuardian.BlindDateGuardian.NOTIFICATION_START_SERVICE");

			//check for old alarm
			PendingIntent pi = PendingIntent.GetBroadcast(this, 0, NotificationIntent, PendingIntentFlags.NoCreate);
			
			// NoCreate returns null when no matching notification PendingIntent exists, so only a
			// scheduled one is cancelled. Cancelling the PendingIntent as well as the alarm makes
			// later NoCreate lookups return null.
			if (pi != null)
			{
				am.Cancel(pi);
				pi.Cancel();
			}
			
			if (alertPI != null)
			{
				am.Cancel(alertPI);
				alertPI.Cancel();
			}
			
	    }
		
		//always from resume
		protected override void OnResume()
		{
			base.OnResume();
			// An unset name leaves just the prefix, e.g. "1) ".
			txtContact1.Text = "1) "+ preferences.GetString("FirstContactName",string.Empty);	
			txtContact2.Text = "2) "+ preferences.GetString("SecondContactName",string.Empty);	
			txtContact3.Text = "3) "+ preferences.GetString("ThirdContactName",string.Empty);	
			
			if(preferences.GetBoolean("IsActive",false))
			{
				btnActive.SetImageResource(Resource.Drawable.onswitch);
			}
			else
			{
				btnActive.SetImageResource(Resource.Drawable.offswitch);
			}
			
			UpdateTimeDisplay();
		}
		
		protected override Dialog OnCreateDialog(int id)
		{
			int hour = CheckinTime.Hour;
			int minute = CheckinTime.Minute;
			// Seeds the picker with the current check-in time; the false argument selects the
			// 12-hour view.
			return new TimePickerDialog(this, TimePickerCallback, hour, minute, false);
		}
		
		// the callback received when the user "sets" the Time in the TimePickerDialog
        void TimePickerCallback(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            bool bTomorrow = false;
            
            // Kept in fields because the tomorrow dialog's OK handler needs the picked time after
            // this callback returns.
            pendingHour = e.HourOfDay;
            pendingMinute = e.Minute;
            
            // Compares minutes since midnight. At 21:30 (1290), picking 20:00 (1200), or exactly
            // 21:30, asks whether to move the check-in to tomorrow; picking 22:15 (1335) sets it
            // for today.
            if((e.HourOfDay * 60 + e.Minute) <= ((DateTime.Now.Hour * 60) + DateTime.Now.Minute))
			{
				bTomorrow = true;
			}
			
			if(bTomorrow)
			{
				ConfirmTomorrow();
				return;
			}
			
			DateTime dt = DateTime.Now;
						
			CheckinTime = new DateTime(dt.Year, dt.Month, dt.Day, pendingHour, pendingMinute,0);
			UpdateTimeDisplay();
        }
		
		public void ConfirmTomorrow()
	    {
	        AlertDialog.Builder alert = new AlertDialog.Builder(this);
	        alert.SetTitle("Tomorrow?");
	        alert.SetIcon(Android.Resource.Drawable.IcDialogInfo);
            alert.SetMessage("Are you sure you want to to set the Checkin for tomorrow?");
            // Passes the private overload with the dialog-click signature, not the public method
            // that builds this dialog.
            alert.SetPositiveButton("OK", ConfirmTomorrow);
	        alert.SetNegativeButton("No", CancelTomorrow);
	        alert.Show();
	    }
		
	    private void ConfirmTomorrow(object sender, DialogClickEventArgs e)
	    {
	        // AddDays handles month and year rollover, so a pick on a month's last day lands on
	        // the first of the next month.
	        DateTime dt = DateTime.Now.AddDays(1);
						
			CheckinTime = new DateTime(dt.Year, dt.Month, dt.Day, pendingHour, pendingMinute,0);
			UpdateTimeDisplay();
	    }
	    
	    /// <summary>
	    /// Choosing No leaves CheckinTime as it was.
	    /// </summary>
	    private void CancelTomorrow(object sender, DialogClickEventArgs e)
	    {
       
	    }
		
		private void UpdateTimeDisplay()
		{
			if(preferences.GetBoolean("IsActive",false))
			{
				// While active, the stored string overrides the in-memory value. DateTime.Parse
				// reads it with the current culture, the same one ToString used in SetActive. A
				// missing key falls back to the current time.
				CheckinTime = DateTime.Parse(preferences.GetString("CheckinTime",DateTime.Now.ToString()));
			}
			
			lblTime = FindViewById<TextView>(Resource.Id.lblTime);
			
			// ToShortTimeString drops the date and seconds, so a check-in set for tomorrow shows
			// only its clock time.
			lblTime.Text = CheckinTime.ToShortTimeString ();
		}
		
		private void ShowAd()
		{
			adView = FindViewById<AdView>(Resource.Id.ad);
			AdRequest request = new AdRequest();
			request.SetTesting(true);
			request.AddKeyword("Date");
			request.AddKeyword("Dating");
			request.AddKeyword("Blind Date");
			request.AddKeyword("eharmony");
			request.AddKeyword("match.com");
			adView.LoadAd(request);
		}
		
		public void Alert(string title, string message)
		{
			AlertDialog.Builder alert = new AlertDialog.Builder(this);
	        alert.SetTitle(title);
	        alert.SetIcon(Android.Resource.Drawable.IcDialogInfo);
            alert.SetMessage(message);
            alert.SetPositiveButton("OK", AlertOK);
	        alert.Show();
		}
		
		private void AlertOK(object sender, DialogClickEventArgs e)
	    {
			//alert clicked
	    }
		
		public override bool OnCreateOptionsMenu(IMenu menu)
	    {
	        MenuInflater.Inflate(Resource.Menu.optionsmenu, menu);
	        return true;
	    }
	    
	    public override bool OnOptionsItemSelected (IMenuItem item)
		{            
			// Matches on the item's title text, so renaming a title in the menu resource stops its
			// case from running; every item returns true.
			switch (item.TitleFormatted.ToString())
			{
				case "Contact Us":
					Intent ContactUsIntent = new Intent(Intent.ActionSend);
					ContactUsIntent.PutExtra(Intent.ExtraEmail, new string[]{"support@mail.example"});
					ContactUsIntent.PutExtra(Intent.ExtraSubject, "BlindDate Guardian Support");
					ContactUsIntent.SetType("message/rfc822");
					this.StartActivity(ContactUsIntent);
				break;
				
				case "About":
					StartActivity(typeof(About));
				break;
				
				case "Reset":
					//turn off active state
					ClearContact(1);
					ClearContact(2);
					ClearContact(3);
					// ClearContact commits through the shared field editor; the local editor
					// declared below hides that field for the rest of this case.
					CheckinTime = DateTime.Now.AddHours(1);
					
					//clear preferences
					ISharedPreferencesEditor editor = preferences.Edit();
					editor.PutString("FirstContactName",string.Empty);
					editor.PutString("FirstContactNumber",string.Empty);
					editor.PutString("SecondContactName",string.Empty);
					editor.PutString("SecondContactNumber",string.Empty);
					editor.PutString("ThirdContactName",string.Empty);
					editor.PutString("ThirdContactNumber",string.Empty);
					
					editor.PutBoolean("IsActive",false);
					editor.PutString("Notes",string.Empty);
					editor.PutBoolean("ServiceRunning",false);
					editor.PutBoolean("NotificationSent",false);
					editor.PutBoolean("AlertSent",false);
					
					editor.Commit();
					
					//cancel alarm
					CancelAlarms();
					
					//reset toggle button
					btnActive.SetImageResource(Resource.Drawable.offswitch);
					// Calling OnResume directly refreshes the contact labels, switch image and
					// time label from the cleared preferences.
					OnResume();//reloads settings screen
				break;
			}
            return true;
		}
		
		/// <summary>
		/// Numbers other than 1 to 3 write nothing but still commit.
		/// </summary>
		private void ClearContact(int contactNumber)
		{
			switch(contactNumber)
			{
				case 1:
					editor.PutString("FirstContactName",string.Empty);
					editor.PutString("FirstContactNumber",string.Empty);
				break;
					
				case 2:
					editor.PutString("SecondContactName",string.Empty);
					editor.PutString("SecondContactNumber",string.Empty);
				break;
					
				case 3:
				editor.PutString("ThirdContactName",string.Empty);
				editor.PutString("ThirdContactNumber",string.Empty);
				break;
			}
			
			editor.Commit();
		}
		
		public void SetNotificationAlarm() {
				            
            //create alarm pending intent
			string alarm = Context.AlarmService;
			AlarmManager am = (AlarmManager)GetSystemService(alarm);
			Intent NotificationIntent = new Intent("BlindDateGuardian.BlindDateGuardian.NOTIFICATION_START_SERVICE");

			// UpdateCurrent reuses the PendingIntent with request code 0, so each activation
			// replaces the earlier notification alarm instead of adding another.
			PendingIntent pi = PendingIntent.GetBroadcast(this, 0, NotificationIntent, PendingIntentFlags.UpdateCurrent);
			
			//use alarm manager to fire notification at the checkin time
			long startTime = JavaSystem.CurrentTimeMillis() + ((long)(CheckinTime - DateTime.Now).TotalMilliseconds);
			// The offset from now is added to the epoch clock; a check-in 45 minutes ahead gives
			// CurrentTimeMillis() + 2,700,000. RtcWakeup wakes the device when that wall-clock
			// time arrives.
			am.Set(AlarmType.RtcWakeup, startTime , pi); 
	    }
	}
}
