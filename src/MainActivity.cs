/*
 * Launcher screen: it lays out the title, logo and a padding block, sends any tap on the setup
 * button or the main layout to Setup, calls ApplicationState.FillContacts, and opens Setup
 * straight away when the "IsActive" preference is not true.
 */
using Android.Runtime;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace BlindDateGuardian 
{
	[Activity (MainLauncher = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.NoTitle")]
	public class MainActivity : Activity
	{
		
		LinearLayout llMain;
		TextView txtTitle;
		ImageView logo;
		LinearLayout padding;
		Button btnSetupCheckin;
		
		ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Set our view from the "Main" layout resource
			SetContentView (Resource.Layout.Main);
			
			llMain = FindViewById<LinearLayout>(Resource.Id.llMain);
			txtTitle = FindViewById<TextView>(Resource.Id.txtTitle);
			logo = FindViewById<ImageView>(Resource.Id.Logo);
			padding = FindViewById<LinearLayout>(Resource.Id.llPadding);
			btnSetupCheckin = FindViewById<Button>(Resource.Id.btnSetupCheckin);
			
			//height of menu stuff
			int height = txtTitle.Height;
			height += logo.Height;
			int padh = 120;
			
			//set dynamic padding
			LinearLayout.LayoutParams p = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.FillParent,  ViewGroup.LayoutParams.WrapContent);
			// SetMargins takes pixels, so the gap above the padding block is 120 px whatever the
			// screen density.
			p.SetMargins(0,padh,0,0);
			padding.LayoutParameters = p;
			
			btnSetupCheckin.Click += (sender, e) => {
				NextScreen();
			};
			// Tapping anywhere on the main layout does the same as the button.
			llMain.Click += (sender, e) => {
				NextScreen();
			};
			
			ApplicationState.FillContacts(this);
			
			// With the false default, a first run with no stored key also goes straight to Setup.
			if(!preferences.GetBoolean("IsActive",false))
			{
				StartActivity(typeof(Setup));	
			}
		}
		
		private void NextScreen()
		{
			StartActivity(typeof(Setup));
		}
	}
}
