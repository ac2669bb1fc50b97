/*
 * Checks which activity "launch" puts on top, how setup first looks, and where both support
 * entries hand the email.
 */
using Android.Emulator;
using Android.Widget;
using Xunit;

namespace BlindDateGuardian.Tests
{
	public class LaunchTests
	{
		[Fact]
		public void SetupOpensOnTopUnlessArmed()
		{
			Phone phone = Phones.New();
			phone.Do("launch");
			Assert.IsType<Setup>(phone.Top);
			phone.Do("back");
			Assert.IsType<MainActivity>(phone.Top);

			// This arms the alert from the main screen and then relaunches. While armed, launch
			// leaves MainActivity on top, and Setup is reached through btnSetupCheckin.
			phone.Do("tap llMain", "tap btnActive", "ok", "back", "back", "launch");
			Assert.IsType<MainActivity>(phone.Top);
			phone.Do("tap btnSetupCheckin");
			Assert.IsType<Setup>(phone.Top);
		}

		[Fact]
		public void SetupShowsEmptySlotsTimeAnHourAheadSwitchAndAd()
		{
			Phone phone = Phones.New();
			string screen = phone.Do("launch");

			Assert.Contains("txtContact1 TextView \"1) \"", screen);
			Assert.Contains("txtContact2 TextView \"2) \"", screen);
			Assert.Contains("txtContact3 TextView \"3) \"", screen);
			// The label is checked within a minute, because the clock can tick between launch and
			// the check.
			Phones.AssertHourAhead(phone.Top.FindViewById<TextView>(Resource.Id.lblTime).Text);
			Assert.Contains("btnActive ImageButton [offswitch]", screen);
			Assert.Contains("ad AdView (test ad requested: Date, Dating, Blind Date", screen);
		}

		[Fact]
		public void AboutAndContactUsHandOnTheSupportEmail()
		{
			// Both About's button and the Contact Us menu must hand on this exact send request.
			const string email = "handed on: android.intent.action.SEND type=message/rfc822 android.intent.extra.EMAIL=support@mail.example android.intent.extra.SUBJECT=BlindDate Guardian Support";
			Phone phone = Phones.New();
			phone.Do("launch", "menu About");
			Assert.IsType<About>(phone.Top);
			Assert.Contains(email, phone.Do("tap btnSupport"));
			Assert.Contains(email, phone.Do("back", "menu Contact Us"));
		}
	}
}
