/*
 * Loads the device address book on a background thread into a shared list of contacts that have a
 * phone number, sorted by display name, and then raises a ready flag. FillContacts stores the
 * activity and starts the thread. Readers poll IsContactListReady before touching ContactList,
 * because the list is filled in place while the flag is still false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Util;
using Xamarin.Contacts;
using System.Diagnostics;

namespace BlindDateGuardian
{
    public static class ApplicationState
    {
        public static List<MyContact> ContactList;
        /// <summary>
        /// Stays false until the list is complete and sorted, so readers waiting on it never see a
        /// partial list.
        /// </summary>
        public static bool IsContactListReady = false;
		
		static Activity StartActivity;

		public class MyContact
        {
            public string DisplayName { get; set; }
            public string PhoneNumber { get; set; }
        }

        public static void FillContacts(Activity activity)
        {
			StartActivity = activity;
            var thread = new Thread(FillContactThread);
            thread.Start();
        }

        private static void FillContactThread()
        {
			
			ContactList = new List<MyContact>();
            var addressBook = new AddressBook(StartActivity);
    	
			// Contacts with a null first name are skipped. Only the first listed phone is kept,
			// and a contact without one is left out.
			foreach (Contact Contact in addressBook
				          .Where(c => c.FirstName != null)
							)
			{
				string tempPhoneNumber = string.Empty;
				
				foreach (var pht in Contact.Phones)
                {
					tempPhoneNumber = pht.Number;
                    break;			
				}
				
				if (tempPhoneNumber != string.Empty)
				{
				ContactList.Add(new MyContact
                                	{
                                		DisplayName = Contact.DisplayName,
                                		PhoneNumber = tempPhoneNumber
									});
				}
			}
			
			ContactList.Sort(delegate(MyContact x, MyContact y)
				{
			          return string.Compare(x.DisplayName, y.DisplayName);
			    });
			
            IsContactListReady = true;
        }
 
    }
}
