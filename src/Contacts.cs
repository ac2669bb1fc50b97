/*
 * Lets the user fill or clear three contact slots. Each slot is stored in the shared preferences
 * as a name and number pair under First, Second and Third keys. Tapping a slot's button, row or
 * text records the slot in ContactNumber and opens ContactPicker with it. The picker then starts
 * this activity anew with the chosen contact, which OnCreate saves. Deleting goes through a
 * confirmation dialog whose OK handler clears the slot held in ContactNumber. OnResume reloads the
 * names and shows a delete button only beside filled slots.
 */
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Telephony;

namespace BlindDateGuardian
{
	 [Activity(Theme="@style/Theme.NoTitle", ScreenOrientation = ScreenOrientation.Portrait)]			
	
	public class Contacts : Activity
	{
		/// <summary>
		/// Holds the slot being picked or deleted, from 1 to 3. A value of 0 means the activity was
		/// not opened from the picker. Click handlers set it before opening the picker or the
		/// dialog, and the dialog handler reads it afterwards.
		/// </summary>
		int ContactNumber;
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
		
		LinearLayout llFirstContact;
		LinearLayout llSecondContact;
		LinearLayout llThirdContact;
		
		TextView txtFirstContact;
		TextView txtSecondContact;
		TextView txtThirdContact;
		
		ImageButton ibFirstContactDelete;
		ImageButton ibSecondContactDelete;
		ImageButton ibThirdContactDelete;
		
		ImageButton ibContact1 ;
		ImageButton ibContact2 ;
		ImageButton ibContact3 ;
			
		Button btnDone;
		
		Intent contactPickerIntent;
		ISharedPreferencesEditor editor;
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
 			SetContentView (Resource.Layout.Contacts);

			// One editor is kept for the activity's life. SetContact and ClearContact both write
			// through it and commit.
			editor = preferences.Edit();
			
			llFirstContact = FindViewById<LinearLayout> (Resource.Id.llFirstContact);
			llSecondContact = FindViewById<LinearLayout> (Resource.Id.llSecondContact);
			llThirdContact = FindViewById<LinearLayout> (Resource.Id.llThirdContact);
			
			txtFirstContact = FindViewById<TextView> (Resource.Id.txtFirstContact);
			ibFirstContactDelete = FindViewById<ImageButton> (Resource.Id.ibFirstContactDelete);
			
			txtSecondContact = FindViewById<TextView> (Resource.Id.txtSecondContact);
			ibSecondContactDelete = FindViewById<ImageButton> (Resource.Id.ibSecondContactDelete);
			
			txtThirdContact = FindViewById<TextView> (Resource.Id.txtThirdContact);
			ibThirdContactDelete = FindViewById<ImageButton> (Resource.Id.ibThirdContactDelete);
			
			ibContact1 = FindViewById<ImageButton> (Resource.Id.ibContact1);
			ibContact2 = FindViewById<ImageButton> (Resource.Id.ibContact2);
			ibContact3 = FindViewById<ImageButton> (Resource.Id.ibContact3);
			
			btnDone = FindViewById<Button> (Resource.Id.btnDone);
			
			ContactNumber = Intent.GetIntExtra("ContactNumber",0);
			
			// Saves the picked contact before OnResume runs, so the names shown there already
			// include it. Missing extras become empty strings rather than null.
			if(ContactNumber!=0) //coming back from ContactPicker
			{	
			string phoneNumber = Intent.GetStringExtra("PhoneNumber") ?? string.Empty;
			string displayName = Intent.GetStringExtra("DisplayName") ?? string.Empty;
			SetContact(ContactNumber,displayName,phoneNumber);
			}
			
			// Every handler reuses this one intent. PutExtra overwrites ContactNumber each time,
			// so the picker sees the slot clicked last.
			contactPickerIntent = new Intent(this,typeof(ContactPicker));
			
			ibContact1.Click += delegate{ 
				ContactNumber = 1;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			llFirstContact.Click += delegate{ 
				ContactNumber = 1;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			txtFirstContact.Click += delegate{ 
				ContactNumber = 1;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			
			ibFirstContactDelete.Click += delegate{ 
				ContactNumber = 1;
				ConfirmContactDeletion();
			};
			
			ibContact2.Click += delegate{ 
				ContactNumber = 2;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			llSecondContact.Click += delegate{ 
				ContactNumber = 2;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			txtSecondContact.Click += delegate{ 
				ContactNumber = 2;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			ibSecondContactDelete.Click += delegate{ 
				ContactNumber = 2;
				ConfirmContactDeletion();
			};
			
			ibContact3.Click += delegate{ 
				ContactNumber = 3;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			llThirdContact.Click += delegate{ 
				ContactNumber = 3;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			txtThirdContact.Click += delegate{ 
				ContactNumber = 3;
				contactPickerIntent.PutExtra("ContactNumber",ContactNumber);
				StartActivity (contactPickerIntent);
			};
			
			ibThirdContactDelete.Click += delegate{ 
				ContactNumber = 3;
				ConfirmContactDeletion();
			};
			
			// A long press deletes only when the slot shows a name; on an empty slot it does
			// nothing.
			txtFirstContact.LongClick+= delegate{
				if (txtFirstContact.Text != string.Empty)
				{

					ContactNumber = 1;
					ConfirmContactDeletion();
				}
			};

			txtSecondContact.LongClick += delegate{
				if (txtSecondContact.Text != string.Empty)
				{

					ContactNumber = 2;
					ConfirmContactDeletion();
				}
			};
			
			txtThirdContact.LongClick += delegate{
				if (txtThirdContact.Text != string.Empty)
				{

					ContactNumber = 3;
					ConfirmContactDeletion();
				}
			};
			// Starts Setup as a new activity; this screen is not finished.
			btnDone.Click +=delegate{
				StartActivity(typeof(Setup));
			};
			
		}//OnCreate
		
		/// <summary>
		/// Shows the confirmation dialog and returns at once. The deletion happens later in
		/// ConfirmContactDelete, using whatever ContactNumber holds at that time.
		/// </summary>
		public void ConfirmContactDeletion()
		{
			AlertDialog.Builder confirmDelete = new AlertDialog.Builder (this);
			confirmDelete.SetTitle("Delete?");
			confirmDelete.SetIcon (Android.Resource.Drawable.IcDialogAlert);
			confirmDelete.SetMessage ("Are you sure you want to delete this Contact?");
			confirmDelete.SetPositiveButton ("OK", ConfirmContactDelete);
			confirmDelete.SetNegativeButton ("NO", CancelContactDelete);
			
			confirmDelete.Show();
		}
		
		/// <summary>
		/// Reads the field rather than a captured value, so the slot set by the most recent delete
		/// click is the one cleared.
		/// </summary>
		void ConfirmContactDelete(object sender, DialogClickEventArgs e)
		{
			ClearContact(ContactNumber);
		}
		
		void CancelContactDelete(object sender, DialogClickEventArgs e)
		{
			//Do nothing
		}
		/// <summary>
		/// Blanks the stored name and number for the slot and hides its delete button. A slot
		/// outside 1 to 3 matches no case, so the commit writes nothing new.
		/// </summary>
		private void ClearContact(int contactNumber)
		{
			switch(contactNumber)
			{
			case 1:
				//firstcontact
				editor.PutString("FirstContactName",string.Empty);
				editor.PutString ("FirstContactNumber",string.Empty);
				txtFirstContact.Text = string.Empty;
				// Invisible keeps the button's space in the row, so the layout does not shift.
				ibFirstContactDelete.Visibility = ViewStates.Invisible;
				break;
			case 2:
				//secondcontact
				editor.PutString("SecondContactName",string.Empty);
				editor.PutString ("SecondContactNumber",string.Empty);
				txtSecondContact.Text = string.Empty;
				ibSecondContactDelete.Visibility = ViewStates.Invisible;
				break;
			case 3:
				//thirdcontact
				editor.PutString("ThirdContactName",string.Empty);
				editor.PutString ("ThirdContactNumber",string.Empty);
				txtThirdContact.Text = string.Empty;
				ibThirdContactDelete.Visibility = ViewStates.Invisible;
				break;
			}
			
			editor.Commit();
		}
		
		/// <summary>
		/// Reloads the three names from preferences each time the screen shows, including right
		/// after OnCreate. Each delete button is shown only when its name is not empty.
		/// </summary>
		protected override void OnResume()
		{
			base.OnResume();

			txtFirstContact.Text = preferences.GetString("FirstContactName",string.Empty);
			txtSecondContact.Text = preferences.GetString("SecondContactName",string.Empty);
			txtThirdContact.Text = preferences.GetString("ThirdContactName",string.Empty);
			
			if (txtFirstContact.Text == string.Empty)
			{
				ibFirstContactDelete.Visibility = ViewStates.Invisible;
			}
			else
			{
				ibFirstContactDelete.Visibility = ViewStates.Visible;
			}
			
			if (txtSecondContact.Text == string.Empty)
			{
				ibSecondContactDelete.Visibility = ViewStates.Invisible;
			}
			else
			{
				ibSecondContactDelete.Visibility = ViewStates.Visible;
			}
			
			if (txtThirdContact.Text == string.Empty)
			{
				ibThirdContactDelete.Visibility = ViewStates.Invisible;
			}
			else
			{
				ibThirdContactDelete.Visibility = ViewStates.Visible;
			}
		
		}
		
		/// <summary>
		/// Writes the picked name and number under the slot's keys; an unknown slot number writes
		/// nothing. The text views are not touched here because OnResume loads them next.
		/// </summary>
		private void SetContact(int contactNumber, string displayName, string phoneNumber)
		{
			switch (contactNumber)
			{
				case 1:
					//first contact
					editor.PutString("FirstContactName",displayName);
					editor.PutString("FirstContactNumber", phoneNumber);
					break;
				case 2:
					//second contact
					editor.PutString("SecondContactName",displayName);
					editor.PutString("SecondContactNumber", phoneNumber);
					break;
				case 3:
					//third contact
					editor.PutString("ThirdContactName",displayName);
					editor.PutString("ThirdContactNumber", phoneNumber);
					break;
					
					
			}
			
			editor.Commit();
			
			
		}
		
		/// <summary>
		/// Shows a dialog with one button, and OK simply closes it.
		/// </summary>
		public void Alert(string title,string message)
		{
			AlertDialog.Builder alertOk = new AlertDialog.Builder (this);
			alertOk.SetTitle(title);
			alertOk.SetIcon (Android.Resource.Drawable.IcDialogAlert);
			alertOk.SetMessage (message);
			alertOk.SetPositiveButton ("OK", AlertOK);

			alertOk.Show();
			
		}
		
		void AlertOK(object sender, DialogClickEventArgs e)
		{
			//Do nothing
		}
		
		private void Test()
		{
			PopupWindow pw = new PopupWindow (this);
		}
	}//End of class
}//End of namespace
