/*
 * Tests of the setup screen, covering the check-in time, notes, arming the alert and reset, each
 * on a fresh phone. Shown reads displayed text, and stored values come from the preferences.
 */
using System;
using Android.Emulator;
using Android.Widget;
using Xunit;

namespace BlindDateGuardian.Tests
{
	public class SetupTests
	{
		/// <summary>
		/// Text of the view with this resource id on the current top activity.
		/// </summary>
		static string Shown(Phone phone, int id)
		{
			return phone.Top.FindViewById<TextView>(id).Text;
		}

		[Fact]
		public void TimeLaterTodayIsShown()
		{
			Phone phone = Phones.New();
			// 23:59 is later today at every minute but the last one.
			phone.Do("launch", "tap llSetTime", "time 23:59");
			// The expected text is built with the same short time format, so it matches the label
			// on any locale.
			Assert.Equal(DateTime.Today.AddHours(23).AddMinutes(59).ToShortTimeString(), Shown(phone, Resource.Id.lblTime));
		}

		[Fact]
		public void TimeAtOrBeforeNowAsksTomorrowAndNoKeepsTheOldTime()
		{
			Phone phone = Phones.New();
			// "H:mm" gives 24-hour input, so 9:05 becomes "time 9:05". The current minute counts
			// as not later than now.
			DateTime now = DateTime.Now;
			string time = "time " + now.ToString("H:mm");
			phone.Do("launch");
			string before = Shown(phone, Resource.Id.lblTime);

			Assert.Contains("dialog: Tomorrow?", phone.Do("tap llSetTime", time));
			phone.Do("no");
			// Answering no leaves the label at its earlier value.
			Assert.Equal(before, Shown(phone, Resource.Id.lblTime));

			phone.Do("tap llSetTime", time, "ok", "tap btnActive");
			// Answering ok moves the stored check-in to tomorrow at the same hour and minute, so
			// 21:30 on day D becomes 21:30 on day D+1.
			Assert.Equal(now.Date.AddDays(1).AddHours(now.Hour).AddMinutes(now.Minute), DateTime.Parse(phone.Preferences.GetString("CheckinTime", null)));
		}

		[Fact]
		public void TimeIsRefusedWhileArmed()
		{
			// Once armed, opening the time asks a question instead of showing the picker.
			string screen = Phones.New().Do("launch", "tap btnActive", "ok", "tap llSetTime");
			Assert.Contains("dialog: Alarm is set", screen);
			Assert.DoesNotContain("Set time", screen);
		}

		[Fact]
		public void NotesAreSavedOnOkShownAgainAndKeptOnCancel()
		{
			Phone phone = Phones.New();
			phone.Do("launch", "tap llNotes", "type MessageText Meeting Sam at the cafe", "tap btnOKNote");
			Assert.IsType<Setup>(phone.Top);
			Assert.Equal("Meeting Sam at the cafe", phone.Preferences.GetString("Notes", null));

			phone.Do("tap llNotes");
			Assert.Equal("Meeting Sam at the cafe", Shown(phone, Resource.Id.MessageText));
			phone.Do("type MessageText Something else", "tap btnCancelNote");
			Assert.IsType<Setup>(phone.Top);
			// Cancel drops the typed text and keeps the saved note.
			Assert.Equal("Meeting Sam at the cafe", phone.Preferences.GetString("Notes", null));
		}

		[Fact]
		public void ArmSetsOneNotificationAlarmAndDisarmCancelsIt()
		{
			Phone phone = Phones.New();
			string screen = phone.Do("launch", "tap btnActive");
			Assert.Contains("dialog: Active: You have have turned on your Alert for " + Shown(phone, Resource.Id.lblTime), screen);
			Assert.Contains("btnActive ImageButton [onswitch]", screen);
			Assert.True(phone.Preferences.GetBoolean("IsActive", false));
			Assert.False(phone.Preferences.GetBoolean("NotificationSent", true));
			DateTime checkin = DateTime.Parse(phone.Preferences.GetString("CheckinTime", null));
			// Arming leaves exactly one pending alarm, with this action, set within a second of
			// the stored check-in.
			var alarm = Assert.Single(phone.PendingAlarms);
			Assert.Equal("BlindDateGuardian.BlindDateGuardian.NOTIFICATION_START_SERVICE", alarm.Action);
			Assert.InRange(alarm.Time, checkin.AddSeconds(-1), checkin.AddSeconds(1));

			// "ok" closes the dialog, and the next tap disarms and removes the alarm.
			Assert.Contains("btnActive ImageButton [offswitch]", phone.Do("ok", "tap btnActive"));
			Assert.False(phone.Preferences.GetBoolean("IsActive", true));
			Assert.Empty(phone.PendingAlarms);

			// Arming again leaves one alarm, not two.
			phone.Do("tap btnActive", "ok");
			Assert.Single(phone.PendingAlarms);
		}

		[Fact]
		public void ResetClearsSlotsNoteFlagsAndAlarms()
		{
			Phone phone = Phones.New();
			// Every part of setup is filled first so that reset has something to clear.
			phone.Do("launch", "tap llContacts", "tap ibContact1", "pick 1", "tap btnDone", "tap llNotes", "type MessageText Call me",
				"tap btnOKNote", "tap llSetTime", "time 23:59", "tap btnActive", "ok");

			string screen = phone.Do("menu Reset");
			Assert.Contains("txtContact1 TextView \"1) \"", screen);
			Assert.Contains("btnActive ImageButton [offswitch]", screen);
			Phones.AssertHourAhead(Shown(phone, Resource.Id.lblTime));
			Assert.Equal(string.Empty, phone.Preferences.GetString("FirstContactName", null));
			Assert.Equal(string.Empty, phone.Preferences.GetString("FirstContactNumber", null));
			Assert.Equal(string.Empty, phone.Preferences.GetString("Notes", null));
			Assert.False(phone.Preferences.GetBoolean("IsActive", true));
			Assert.Empty(phone.PendingAlarms);
		}
	}
}
