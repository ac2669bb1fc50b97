/*
 * Sets the check-in alarms again after the device restarts, but only when a date is active. If the
 * first notification has not gone out yet, it schedules the notification broadcast for the stored
 * check-in time. Otherwise it shows the check-in notification again and schedules the alert
 * broadcast 15 minutes ahead. It works from the IsActive, NotificationSent and CheckinTime values
 * in the shared preferences.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Widget;
using Android.Graphics;



namespace BlindDateGuardian
{
	[BroadcastReceiver]
	[IntentFilter(new [] {"android.intent.action.BOOT_COMPLETED"})]
	
	public class BootReceiver: BroadcastReceiver
	{
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences (Application.Context);

		Intent NotificationIntent = new Intent("BlindDateGuardian.BlindDateGuardian.NOTIFICATION_START_SERVICE");
		Intent AlertIntent = new Intent("BlindDateGuardian.BlindDateGuardian.ALERT_START_SERVICE");
		
		PendingIntent notificationPI;
		PendingIntent alertPI ;
		
		Context myContext;

		public override void OnReceive(Context context, Intent intent)
		{
			myContext = context;
			
			if (preferences.GetBoolean("IsActive",false))
			{

				AlarmManager alertAM = (AlarmManager)myContext.GetSystemService(Context.AlarmService);
			
				DateTime checkinTime = DateTime.Parse(preferences.GetString("CheckinTime",null)); 
			
				if (!preferences.GetBoolean("NotificationSent",false) )
				{
				
					// Turns the check-in time into epoch milliseconds by adding its offset from
					// now to the system clock. For example, a check-in 30 minutes away adds
					// 1,800,000 ms. A check-in already past gives a time before now, which the
					// alarm manager fires at once.
					long notificationT = Java.Lang.JavaSystem.CurrentTimeMillis() + (long)((checkinTime - DateTime.Now).TotalMilliseconds);
					notificationPI = PendingIntent.GetBroadcast (context, 0, NotificationIntent,
				                                          PendingIntentFlags.UpdateCurrent);

					alertAM.Set (AlarmType.RtcWakeup, notificationT,notificationPI);
				}
				else
				{
					// 900000 ms is 15 minutes, the same gap NotificationStartServiceReceiver waits
					// before the alert.
					long alertT = Java.Lang.JavaSystem.CurrentTimeMillis() + 900000L;
					
					alertPI = PendingIntent.GetBroadcast (context, 0, AlertIntent,
				                                          PendingIntentFlags.UpdateCurrent);
					
					alertAM.Set (AlarmType.RtcWakeup, alertT,alertPI);
					ShowNotification();
					
				}

				
			}
		}

		private void ShowNotification()
		{
			
			NotificationManager notificationManager = (NotificationManager) myContext.GetSystemService
					(Context.NotificationService);
			
			Notification notification = new Notification(Resource.Drawable.logosmall, "Blind Date Guardian");
			
			PendingIntent contentIntent =  PendingIntent.GetActivity(myContext,0,
			                 new Intent(myContext,typeof(Checkin)),0);
			
			notification.SetLatestEventInfo(myContext, "Blind Date Guardian", "Checkin", contentIntent);
			
			notification.Defaults = NotificationDefaults.All;
			
			notification.Flags = NotificationFlags.AutoCancel;

			notification.LedARGB = (int) Color.Blue; 
			
			notification.Vibrate = new long[] {10,0,10};

			// Id 0 is also used by NotificationStartServiceReceiver, so a new notification
			// replaces the one already shown.
			notificationManager.Notify(0, notification);

		}		
	}
}
