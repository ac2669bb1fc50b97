using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Telephony;
using Android.Widget;
using System.Diagnostics;

namespace BlindDateGuardian
{
	[BroadcastReceiver(Exported = false)]
	[IntentFilter(new [] {"BlindDateGuardian.BlindDateGuardian.ALERT_START_SERVICE"},
						Categories = new[] {"android.intent.category.DEFAULT"})]
	
	public class AlarmStartServiceReceiver: BroadcastReceiver
	{
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences (Application.Context);

		Context myContext;

		ISharedPreferencesEditor editor;
		
		LocationManager _locationManager;
		
		string _locationProvider;
		
		Location _currentLocation;

		public override void OnReceive(Context context, Intent intent)
		{
			myContext = context;
				
			if (preferences.GetBoolean("IsActive",false))
			{
				// IsActive is cleared and the alert cancelled even if sending throws, so that no
				// location update sends the messages again.
				try
				{
					SendOutMessages();
				}
				finally
				{
					editor = preferences.Edit();
					// Clearing IsActive stops any later alarm from sending the messages again.
					editor.PutBoolean ("IsActive", false);
					editor.Commit();
					
					CancelAlert();
				}
			}
			
			

		}
		
		/// <summary>
		/// As the backup alarm has now fired, we no longer need to have it scheduled, so it has to be cancelled.
		/// </summary>
    	private void CancelAlert()
        {
			AlarmManager alertAM = (AlarmManager)myContext.GetSystemService(Context.AlarmService);
			Intent alertIntent = new Intent("BlindDateGuardian.BlindDateGuardian.ALERT_START_SERVICE");			
			PendingIntent alertPI = PendingIntent.GetBroadcast (myContext, 0, alertIntent, 
				                                                    PendingIntentFlags.UpdateCurrent);
			
			if (alertPI != null)
			{
				System.Diagnostics.Debug.WriteLine("Alert Alarm - Cancel ");

				alertAM.Cancel(alertPI);
				alertPI.Cancel();
			}
        }

       private void SendOutMessages()
		{
			_locationManager = (LocationManager)myContext.GetSystemService(Context.LocationService);
			
        	var criteriaForLocationService = new Criteria
        		                                 	{
        		                                 		Accuracy = Accuracy.Coarse
        		                                 	};

			// Only providers that are currently enabled and allow coarse accuracy are considered.
			// The first one found is used. With none enabled the messages go out without a location.
			var acceptableLocationProviders = _locationManager.GetProviders(criteriaForLocationService, true);

			if (acceptableLocationProviders.Count > 0)
			{
	        	_locationProvider = acceptableLocationProviders[0];
				
				Intent alertIntent = new Intent("BlindDateGuardian.BlindDateGuardian.ALERT_START_SERVICE");
				
				PendingIntent alertPI = PendingIntent.GetBroadcast (myContext, 0, alertIntent, 
					                                                    PendingIntentFlags.UpdateCurrent);
				
				// Location updates are delivered as ALERT broadcasts to this receiver. While
				// IsActive is false, they do nothing.
				_locationManager.RequestLocationUpdates(_locationProvider,2000,1,alertPI);
				
	        	_currentLocation = _locationManager.GetLastKnownLocation(_locationProvider);
				
				// Waits up to 5 seconds, a second at a time, for the provider to report a last known
				// location; without one the messages go out without it.
				DateTime giveUp = DateTime.Now.AddSeconds(5);
				while (_currentLocation == null && DateTime.Now < giveUp)
				{
					System.Threading.Thread.Sleep(1000);
					_currentLocation = _locationManager.GetLastKnownLocation(_locationProvider);
				}
			}
		
			GetLocation();
			
		}
		
		  public void GetLocation()
        {
            var geocoder = new Geocoder(myContext);
            IList<Address> addressList = null;
            // Looks up as many as 50 addresses, but only the first is used. Without a network the
            // lookup throws, and the coordinates are given instead.
            try
            {
            	addressList = _currentLocation == null ? null : geocoder.GetFromLocation
					(_currentLocation.Latitude, _currentLocation.Longitude, 50);
            }
            catch (Java.IO.IOException)
            {
            }
			
            Address address = (addressList != null && addressList.Count > 0) ? addressList[0] : null;
			
            var sb = new StringBuilder();
			
			if (address != null)
            {
                // MaxAddressLineIndex is inclusive, so index 0 through that value covers every
                // line.
                for (int ctr = 0; ctr <= address.MaxAddressLineIndex; ctr++)
                {
                    sb.Append(address.GetAddressLine(ctr)).AppendLine(",");
                }
            }
			var sb2 = new StringBuilder();
			sb2.AppendLine("My Location is:");
			
			// Falls back to raw coordinates when no address is found or every address line is
			// empty, and to "Unknown" when there is no location.
			if (sb.ToString() != string.Empty)
            {
				sb2.Append(sb.ToString());	
			}
			else if (_currentLocation != null)
			{
				sb2.AppendLine("Longitude " + _currentLocation.Longitude);
				sb2.AppendLine("Latitude " + _currentLocation.Latitude);
			}
			else
			{
				sb2.AppendLine("Unknown");
			}
			
			sb2.AppendLine("");

			string note = preferences.GetString("Notes",string.Empty);
			
			string firstContactNumber = preferences.GetString("FirstContactNumber",string.Empty);
			string firstContactName = preferences.GetString("FirstContactName",string.Empty);
			
			// A slot whose number is blank or only whitespace gets no text.
			if (firstContactNumber.Trim() != string.Empty)
			{
				SendMessage(firstContactName,firstContactNumber, note,sb2.ToString());
			}	
			
			
			string secondContactNumber = preferences.GetString("SecondContactNumber",string.Empty);
			string secondContactName = preferences.GetString("SecondContactName",string.Empty);
			
			if (secondContactNumber.Trim() != string.Empty)
			{
				SendMessage(secondContactName,secondContactNumber, note,sb2.ToString());
			}			
			
			string thirdContactNumber = preferences.GetString("ThirdContactNumber",string.Empty);
			string thirdContactName = preferences.GetString("ThirdContactName",string.Empty);
			
			if (thirdContactNumber.Trim() != string.Empty)
			{
				SendMessage(thirdContactName,thirdContactNumber, note,sb2.ToString());
			}		
			
			
					
        }
		
	private void SendMessage(string contactName, string contactNumber,string note, string messageBody)
	{
		
		StringBuilder msg = new StringBuilder();
	string strMsg;
	string outMsg = "";
	
	msg.AppendLine("Dear " + contactName );
    msg.AppendLine();
	// The check-in time is worked out as now minus 15 minutes. For example, a send at 21:15
	// reports 21:00.
	msg.AppendLine("I am on a date and set a scheduled reminder for " +
				DateTime.Now.AddMinutes(-15).ToShortTimeString());	
	
	msg.AppendLine("It has been 15 minutes and I have not checked in yet.");
		
	// The note is added only if it holds something other than whitespace.
	if (note.Trim() != string.Empty)
	{
		msg.AppendLine(note);
		msg.AppendLine();
	}

    msg.AppendLine(messageBody);

	//android limits the number of text message character's to 140. If string is longer need to break it up.
	strMsg = msg.ToString();
		
	// Splits the text into 140-character pieces and sends each one in order. For example, 300
	// characters go out as 140 + 140 + 20.
	while(strMsg.Length > 0)
	{
		if (strMsg.Length >= 140)
		{
			outMsg = strMsg.Substring(0,140);
			strMsg = strMsg.Substring(140,strMsg.Length-140);
		}
		else
		{
			outMsg = strMsg;
			strMsg = string.Empty;
		}
		SmsManager.Default.SendTextMessage
			(contactNumber, null, outMsg, null, null);
	}
		
	}
		
		public void OnLocationChanged(Location location)
        {
            _currentLocation = location;
        }

	}
}
