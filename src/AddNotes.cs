/*
 * Lets the user edit a free-text note kept under the "Notes" shared preference. OnResume loads the
 * saved text into the box, OK writes it back and returns to Setup, and Cancel returns to Setup
 * without saving.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Widget;

namespace BlindDateGuardian
{
	[Activity (Label = "Blind Date Guardian" ,Theme = "@style/Theme.NoTitle", ScreenOrientation= Android.Content.PM.ScreenOrientation.Portrait)]
	public class AddNotes : Activity
	{
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
		
			// Set our view from the "main" layout resource
			SetContentView (Resource.Layout.AddNotes);
				
			TextView MessageText = FindViewById<TextView>(Resource.Id.MessageText);
			Button btnOKNote = FindViewById<Button>(Resource.Id.btnOKNote);
			
			btnOKNote.Click += (sender, e) => {
				// Commit writes synchronously, so the note is stored before Setup opens and reads
				// it.
				ISharedPreferencesEditor editor = preferences.Edit();
				editor.PutString("Notes", MessageText.Text);
				editor.Commit();
				
				StartActivity(typeof(Setup));
			};
			
			Button btnCancelNote = FindViewById<Button>(Resource.Id.btnCancelNote);
			
			btnCancelNote.Click += (sender, e) => {
				StartActivity(typeof(Setup));
			};
		}
		
		/// <summary>
		/// Runs each time the screen is shown, so the box holds the last saved note; an unset key
		/// gives an empty box.
		/// </summary>
		protected override void OnResume()
		{
			base.OnResume();
			TextView MessageText = FindViewById<TextView>(Resource.Id.MessageText);
			MessageText.Text = preferences.GetString("Notes",string.Empty);
		}
	}
}
