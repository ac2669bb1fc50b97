/*
 * Feeds the picker's list with the loaded address book contacts, minus any whose number already
 * fills one of the three saved slots. The constructor builds the exclusion list from preferences,
 * waits for ApplicationState to finish loading, and then copies the remaining contacts into its
 * own list. Every row, count and item lookup reads that list. The list is fixed when the adapter
 * is created, so later changes to the saved contacts appear only in a new adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Views;
using Android.Widget;

using Xamarin.Contacts;

namespace BlindDateGuardian
{
    public class ContactsAdapter : BaseAdapter
    {
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences (Application.Context);
		
		List<ApplicationState.MyContact> TempContactList ;
		List<string> _excludeList;
        private Activity _activity;

        public ContactsAdapter(Activity activity)
        {
			_activity = activity;
            
			BuildExludedPhoneNumberList();
		
			BuildContactListRemovingExcludedNumbers();
		}
        
		private void BuildExludedPhoneNumberList()
		{
			
			_excludeList = new List<string>();
			//first Contact
			string firstPhoneNumber = preferences.GetString("FirstContactNumber",string.Empty);
			// Blank slots are skipped. Matching is exact string equality, so the same number
			// written differently is still listed.
			if (firstPhoneNumber != string.Empty)
			{
				_excludeList.Add(firstPhoneNumber);
			}
			
			string secondPhoneNumber = preferences.GetString("SecondContactNumber",string.Empty);
			if (secondPhoneNumber != string.Empty)
			{
				_excludeList.Add(secondPhoneNumber);
			}
			
			string thirdPhoneNumber = preferences.GetString("ThirdContactNumber",string.Empty);
			if (thirdPhoneNumber  != string.Empty)
			{
				_excludeList.Add(thirdPhoneNumber);
			}
			
		}
		
		private void BuildContactListRemovingExcludedNumbers()
		{
	        while (!ApplicationState.IsContactListReady)
				System.Threading.Thread.Sleep(50);
			
			TempContactList = new List<ApplicationState.MyContact>();
			foreach (ApplicationState.MyContact Contact in ApplicationState.ContactList)
			{
				if (! _excludeList.Contains(Contact.PhoneNumber))
				{
					TempContactList.Add(Contact);	
				}
			}
			
		}
    	
        public override int Count
        {
            get { return TempContactList.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Each call wraps the contact in a new Java object so the list view can return it;
            // ContactPicker casts the result back to WrappedContact.
            return new WrappedContact {MyContact = TempContactList[position]};
        }

        public override long GetItemId(int position)
        {
            return -1;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses a recycled row when one is given and inflates a new row otherwise. Every row
            // gets the same placeholder image.
            View view = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.ContactPickerFieldGroup, parent, false);
            var txtDisplayName = view.FindViewById<TextView>(Resource.Id.txtDisplayName);
            var imgContactsPhoto = view.FindViewById<ImageView>(Resource.Id.imgContactsPhoto);

            txtDisplayName.Text = TempContactList[position].DisplayName;
			imgContactsPhoto.SetImageResource(Resource.Drawable.contact);
			
            return view;
        }

		public class WrappedContact : Java.Lang.Object
        {
            public ApplicationState.MyContact MyContact;
        }
    }
}
