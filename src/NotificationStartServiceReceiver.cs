/*
 * Handles the check-in time broadcast. When a date is active, it shows the check-in notification,
 * records in preferences that it was sent, and schedules the alert broadcast 15 minutes later.
 * BootReceiver reads the NotificationSent flag to decide which of the two alarms to restore after
 * a restart. The alert PendingIntent uses request code 0 and UpdateCurrent, the same as the one
 * AlarmStartServiceReceiver creates to cancel this alarm.
 */
using System;

using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Widget;
using Android.Telephony;
using Android.Graphics;

namespace BlindDateGuardian
{
	[BroadcastReceiver(Exported = false)]
	[IntentFilter(new [] {"BlindDateGuardian.BlindDateGuardian.NOTIFICATION_START_SERVICE"},
						Categories = new[] {"android.intent.category.DEFAULT"})]
	
	public class NotificationStartServiceReceiver: BroadcastReceiver
	{
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences (Application.Context);
        
		Intent AlertIntent = new Intent("BlindDateGuardian.BlindDateGuardian.ALERT_START_SERVICE");
		
		ISharedPreferencesEditor editor;
		
		PendingIntent alertPI ;
		
		Context myContext;
		
		public override void OnReceive(Context context, Intent intent)
		{
			myContext = context;
			
			editor = preferences.Edit();
			
			alertPI = PendingIntent.GetBroadcast (myContext, 0, AlertIntent,
				                                      PendingIntentFlags.UpdateCurrent);
		
			if (preferences.GetBoolean("IsActive",false))
			{
				ShowNotification();

				// Committed before the alert alarm is set, so a restart after this point restores
				// the alert rather than the notification.
				editor.PutBoolean("NotificationSent", true);
				editor.Commit();
				
				SetAlertAlarm();
				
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

			notificationManager.Notify(0, notification);

		}
		
		public void SetAlertAlarm()
		{
			
			AlarmManager alertAM = (AlarmManager)myContext.GetSystemService(Context.AlarmService);
			
			//15 minutes after notification
			long alertT = Java.Lang.JavaSystem.CurrentTimeMillis() + 900000L;
			System.Diagnostics.Debug.WriteLine("Alert Alarm Set ");
			
			// RtcWakeup wakes the device at the wall-clock time. Setting it again with an equal
			// PendingIntent replaces the earlier alarm.
			alertAM.Set (AlarmType.RtcWakeup, alertT,alertPI);
		}
		
		
	}
}
