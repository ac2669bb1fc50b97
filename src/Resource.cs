#pragma warning disable 1591

namespace BlindDateGuardian
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Color
		{
			
			// aapt resource value: 0x7f050000
			public const int app_background = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int button_background = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int button_background1 = 2131034115;
			
			// aapt resource value: 0x7f050007
			public const int caption = 2131034119;
			
			// aapt resource value: 0x7f050001
			public const int dark_background = 2131034113;
			
			// aapt resource value: 0x7f050006
			public const int darkgrey = 2131034118;
			
			// aapt resource value: 0x7f050005
			public const int line = 2131034117;
			
			// aapt resource value: 0x7f050004
			public const int white = 2131034116;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int back = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int close = 2130837505;
			
			// aapt resource value: 0x7f02000e
			public const int contact = 2130837518;
			
			// aapt resource value: 0x7f020002
			public const int contact_plus = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int help = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int icon = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int logo = 2130837509;
			
			// aapt resource value: 0x7f02000f
			public const int logosmall = 2130837519;
			
			// aapt resource value: 0x7f020006
			public const int note = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int notificationIcon = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int offswitch = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int onswitch = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int reset = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int settime = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int silohuette1 = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int Title = 2130837517;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f09002d
			public const int AlarmTimeText = 2131296301;
			
			// aapt resource value: 0x7f090009
			public const int CheckinButton = 2131296265;
			
			// aapt resource value: 0x7f09000a
			public const int ContactImage = 2131296266;
			
			// aapt resource value: 0x7f09000b
			public const int ContactName = 2131296267;
			
			// aapt resource value: 0x7f09000c
			public const int ContactsListView = 2131296268;
			
			// aapt resource value: 0x7f090030
			public const int FirstContactText = 2131296304;
			
			// aapt resource value: 0x7f09002e
			public const int IsActive = 2131296302;
			
			// aapt resource value: 0x7f090001
			public const int Logo = 2131296257;
			
			// aapt resource value: 0x7f090004
			public const int MessageText = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int NoteButtonsLayout = 2131296261;
			
			// aapt resource value: 0x7f090032
			public const int SecondContactText = 2131296306;
			
			// aapt resource value: 0x7f090034
			public const int ThirdContactText = 2131296308;
			
			// aapt resource value: 0x7f09003a
			public const int ad = 2131296314;
			
			// aapt resource value: 0x7f090042
			public const int btnActive = 2131296322;
			
			// aapt resource value: 0x7f090007
			public const int btnCancelNote = 2131296263;
			
			// aapt resource value: 0x7f09001c
			public const int btnDone = 2131296284;
			
			// aapt resource value: 0x7f090013
			public const int btnFirstContactDelete = 2131296275;
			
			// aapt resource value: 0x7f090039
			public const int btnHelp = 2131296313;
			
			// aapt resource value: 0x7f090006
			public const int btnOKNote = 2131296262;
			
			// aapt resource value: 0x7f090038
			public const int btnReset = 2131296312;
			
			// aapt resource value: 0x7f090017
			public const int btnSecondContactDelete = 2131296279;
			
			// aapt resource value: 0x7f090037
			public const int btnSetNote = 2131296311;
			
			// aapt resource value: 0x7f09002b
			public const int btnSetupCheckin = 2131296299;
			
			// aapt resource value: 0x7f090002
			public const int btnSupport = 2131296258;
			
			// aapt resource value: 0x7f09001b
			public const int btnThirdContactDelete = 2131296283;
			
			// aapt resource value: 0x7f09002f
			public const int contactImageButton1 = 2131296303;
			
			// aapt resource value: 0x7f090031
			public const int contactImageButton2 = 2131296305;
			
			// aapt resource value: 0x7f090033
			public const int contactImageButton3 = 2131296307;
			
			// aapt resource value: 0x7f090011
			public const int ibContact1 = 2131296273;
			
			// aapt resource value: 0x7f090015
			public const int ibContact2 = 2131296277;
			
			// aapt resource value: 0x7f090019
			public const int ibContact3 = 2131296281;
			
			// aapt resource value: 0x7f090046
			public const int ibFirstContactDelete = 2131296326;
			
			// aapt resource value: 0x7f090047
			public const int ibSecondContactDelete = 2131296327;
			
			// aapt resource value: 0x7f090048
			public const int ibThirdContactDelete = 2131296328;
			
			// aapt resource value: 0x7f090008
			public const int imageView1 = 2131296264;
			
			// aapt resource value: 0x7f090049
			public const int imgContactsPhoto = 2131296329;
			
			// aapt resource value: 0x7f09001e
			public const int imgStep1 = 2131296286;
			
			// aapt resource value: 0x7f090021
			public const int imgStep2 = 2131296289;
			
			// aapt resource value: 0x7f090024
			public const int imgStep3 = 2131296292;
			
			// aapt resource value: 0x7f090027
			public const int imgStep4 = 2131296295;
			
			// aapt resource value: 0x7f090040
			public const int lblTime = 2131296320;
			
			// aapt resource value: 0x7f09000d
			public const int linearLayoutContactAndTime = 2131296269;
			
			// aapt resource value: 0x7f09003b
			public const int llContactList = 2131296315;
			
			// aapt resource value: 0x7f09000f
			public const int llContacts = 2131296271;
			
			// aapt resource value: 0x7f090035
			public const int llControls = 2131296309;
			
			// aapt resource value: 0x7f09002c
			public const int llDashboard = 2131296300;
			
			// aapt resource value: 0x7f090010
			public const int llFirstContact = 2131296272;
			
			// aapt resource value: 0x7f090029
			public const int llMain = 2131296297;
			
			// aapt resource value: 0x7f090041
			public const int llNotes = 2131296321;
			
			// aapt resource value: 0x7f09002a
			public const int llPadding = 2131296298;
			
			// aapt resource value: 0x7f090014
			public const int llSecondContact = 2131296276;
			
			// aapt resource value: 0x7f09003f
			public const int llSetTime = 2131296319;
			
			// aapt resource value: 0x7f090018
			public const int llThirdContact = 2131296280;
			
			// aapt resource value: 0x7f090044
			public const int miAbout = 2131296324;
			
			// aapt resource value: 0x7f090045
			public const int miContactUs = 2131296325;
			
			// aapt resource value: 0x7f090043
			public const int miReset = 2131296323;
			
			// aapt resource value: 0x7f090036
			public const int pickTime = 2131296310;
			
			// aapt resource value: 0x7f09000e
			public const int svContacts = 2131296270;
			
			// aapt resource value: 0x7f09003c
			public const int txtContact1 = 2131296316;
			
			// aapt resource value: 0x7f09003d
			public const int txtContact2 = 2131296317;
			
			// aapt resource value: 0x7f09003e
			public const int txtContact3 = 2131296318;
			
			// aapt resource value: 0x7f09004a
			public const int txtDisplayName = 2131296330;
			
			// aapt resource value: 0x7f090012
			public const int txtFirstContact = 2131296274;
			
			// aapt resource value: 0x7f090003
			public const int txtNoteLabel = 2131296259;
			
			// aapt resource value: 0x7f090016
			public const int txtSecondContact = 2131296278;
			
			// aapt resource value: 0x7f09001d
			public const int txtStep1 = 2131296285;
			
			// aapt resource value: 0x7f09001f
			public const int txtStep1Description = 2131296287;
			
			// aapt resource value: 0x7f090020
			public const int txtStep2 = 2131296288;
			
			// aapt resource value: 0x7f090022
			public const int txtStep2Description = 2131296290;
			
			// aapt resource value: 0x7f090023
			public const int txtStep3 = 2131296291;
			
			// aapt resource value: 0x7f090025
			public const int txtStep3Description = 2131296293;
			
			// aapt resource value: 0x7f090026
			public const int txtStep4 = 2131296294;
			
			// aapt resource value: 0x7f090028
			public const int txtStep4Description = 2131296296;
			
			// aapt resource value: 0x7f09001a
			public const int txtThirdContact = 2131296282;
			
			// aapt resource value: 0x7f090000
			public const int txtTitle = 2131296256;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int About = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AddNotes = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Checkin = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ContactListItem = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ContactPicker = 2130903044;
			
			// aapt resource value: 0x7f03000a
			public const int ContactPickerFieldGroup = 2130903050;
			
			// aapt resource value: 0x7f030005
			public const int Contacts = 2130903045;
			
			// aapt resource value: 0x7f03000b
			public const int ContactsPicker = 2130903051;
			
			// aapt resource value: 0x7f030006
			public const int Help = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Main = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int PlanCheckin = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Setup = 2130903049;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Menu
		{
			
			// aapt resource value: 0x7f080000
			public const int optionsmenu = 2131230720;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f060012
			public const int AlarmTime = 2131099666;
			
			// aapt resource value: 0x7f060006
			public const int ApplicationName = 2131099654;
			
			// aapt resource value: 0x7f060014
			public const int Back = 2131099668;
			
			// aapt resource value: 0x7f060011
			public const int Cancel = 2131099665;
			
			// aapt resource value: 0x7f06000d
			public const int Checkin = 2131099661;
			
			// aapt resource value: 0x7f060001
			public const int Contact1 = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int Contact2 = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int Contact3 = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int ContactSupport = 2131099652;
			
			// aapt resource value: 0x7f060016
			public const int Done = 2131099670;
			
			// aapt resource value: 0x7f060008
			public const int FirstContact = 2131099656;
			
			// aapt resource value: 0x7f060013
			public const int NextStep = 2131099667;
			
			// aapt resource value: 0x7f06000e
			public const int Notes = 2131099662;
			
			// aapt resource value: 0x7f060010
			public const int OK = 2131099664;
			
			// aapt resource value: 0x7f060009
			public const int SecondContact = 2131099657;
			
			// aapt resource value: 0x7f06000b
			public const int Set = 2131099659;
			
			// aapt resource value: 0x7f06000f
			public const int SetNote = 2131099663;
			
			// aapt resource value: 0x7f06000c
			public const int SetTime = 2131099660;
			
			// aapt resource value: 0x7f060000
			public const int SetupCheckin = 2131099648;
			
			// aapt resource value: 0x7f060015
			public const int Start = 2131099669;
			
			// aapt resource value: 0x7f06000a
			public const int ThirdContact = 2131099658;
			
			// aapt resource value: 0x7f060007
			public const int To = 2131099655;
			
			// aapt resource value: 0x7f060005
			public const int app_name = 2131099653;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f070000
			public const int Theme_NoTitle = 2131165184;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Xml
		{
			
			// aapt resource value: 0x7f040000
			public const int preferences = 2130968576;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591
