/*
 * Shows the address book contacts that are not already chosen. When one is tapped, it passes that
 * contact's name and number, along with the slot being filled, back to the Contacts screen. The
 * slot number arrives as the ContactNumber extra and is only carried through. ApplicationState
 * builds the contact list on another thread, so this screen waits for it before creating the
 * adapter.
 */
using System.Net.Mail;
using System.Threading;

using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using Android.Preferences;



using Xamarin.Contacts;

namespace BlindDateGuardian
{
	[Activity(Theme="@style/Theme.NoTitle", ScreenOrientation = ScreenOrientation.Portrait)]			
	
	public class ContactPicker : Activity
	{	
		protected override void OnCreate(Bundle bundle)
		{
			
			base.OnCreate(bundle);
            SetContentView(Resource.Layout.ContactsPicker);
        
			int ContactNumber = Intent.GetIntExtra("ContactNumber",0);
            
			EnsureContactListIsAvailable();

            var adapter = new ContactsAdapter(this);
            var contactsListView = FindViewById<ListView>(Resource.Id.ContactsListView);
            contactsListView.Adapter = adapter;

            contactsListView.ItemClick += (sender, e) =>
                                       	{
											
                                       		var item = (ContactsAdapter.WrappedContact) contactsListView.GetItemAtPosition(e.Position);
                                						
											string phoneNumber = item.MyContact.PhoneNumber;
											string displayName = item.MyContact.DisplayName;	
											
	
											Intent contact = new Intent(this,typeof(Contacts));
											contact.PutExtra ("PhoneNumber",phoneNumber);
											contact.PutExtra("DisplayName",displayName);
											contact.PutExtra("ContactNumber",ContactNumber);
											
											StartActivity(contact);
                                       	};

        }

        private void EnsureContactListIsAvailable()
        {
            if (ApplicationState.IsContactListReady) return;

            ApplicationState.FillContacts(this);

            // Blocks the UI thread in 50 ms steps until the background load finishes, so a large
            // address book delays the screen from appearing.
            while (!ApplicationState.IsContactListReady)
                Thread.Sleep(50);
        }

		
	}
}
