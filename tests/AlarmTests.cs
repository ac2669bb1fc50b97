using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Emulator;
using Xunit;

namespace BlindDateGuardian.Tests
{
	public class AlarmTests
	{
		const string Reminder = "BlindDateGuardian.BlindDateGuardian.NOTIFICATION_START_SERVICE";
		const string Alert = "BlindDateGuardian.BlindDateGuardian.ALERT_START_SERVICE";
		const string Notification = "notification: Blind Date Guardian: Checkin";

		// Armed with Anna Berg in slot 1, Ben Carter in slot 2, slot 3 empty, and the note.
		static Phone Armed(string note, params string[] leftOut)
		{
			Phone phone = Phones.New(leftOut);
			phone.Do("launch", "tap llContacts", "tap ibContact1", "pick 1", "tap ibContact2", "pick 1", "tap btnDone", "tap llNotes");
			phone.Type("MessageText", note);
			phone.Do("tap btnOKNote", "tap btnActive", "ok");
			return phone;
		}

		static void AssertAlertIn15Minutes(Phone phone)
		{
			var alarm = Assert.Single(phone.PendingAlarms);
			Assert.Equal(Alert, alarm.Action);
			Assert.InRange(alarm.Time, DateTime.Now.AddMinutes(15).AddSeconds(-5), DateTime.Now.AddMinutes(15));
		}

		// The reminder, then the alert goes off; gives the texts each number got, joined, checking that
		// the alert ends within the 10 seconds Android gives a receiver and that every piece but the last
		// is 140 characters long.
		static string[] AlertTexts(Phone phone, out string[] reminderTimes)
		{
			phone.Do("next");
			string before = DateTime.Now.AddMinutes(-15).ToShortTimeString();
			Assert.True(Task.Run(() => phone.Do("next")).Wait(TimeSpan.FromSeconds(10)), "the alert took over 10 seconds");
			reminderTimes = new[] { before, DateTime.Now.AddMinutes(-15).ToShortTimeString() };
			return phone.Outbox.GroupBy(text => text.To).Select(texts =>
			{
				Assert.All(texts.SkipLast(1), text => Assert.Equal(140, text.Text.Length));
				Assert.InRange(texts.Last().Text.Length, 1, 140);
				return texts.Key + ": " + string.Concat(texts.Select(text => text.Text));
			}).ToArray();
		}

		static string Message(string to, string name, string reminderTime, params string[] lines)
		{
			return to + ": " + string.Concat(new[] { "Dear " + name, "", "I am on a date and set a scheduled reminder for " + reminderTime,
				"It has been 15 minutes and I have not checked in yet." }.Concat(lines).Select(line => line + Environment.NewLine));
		}

		[Fact]
		public void ReminderShowsTheNotificationAndSetsTheAlert15MinutesOn()
		{
			Phone phone = Armed("Meeting Sam");
			Assert.Contains(Notification, phone.Do("next"));
			Assert.True(phone.Preferences.GetBoolean("NotificationSent", false));
			AssertAlertIn15Minutes(phone);
		}

		[Fact]
		public void CheckinFromTheNotificationCancelsTheAlertAndClearsThePlan()
		{
			Phone phone = Armed("Meeting Sam");
			phone.Do("next", "notification");
			Assert.IsType<Checkin>(phone.Top);
			// Only checking in cancels the alert, not opening the screen.
			Assert.Equal(Alert, Assert.Single(phone.PendingAlarms).Action);

			string screen = phone.Do("tap CheckinButton");
			Assert.Contains("toast: You have Checked In", screen);
			Assert.Contains("CheckinButton Button \"You have checked in\" (disabled)", screen);
			Assert.Empty(phone.PendingAlarms);
			Assert.Equal("no alarm is set", phone.Do("next"));
			Assert.Equal(string.Empty, phone.Preferences.GetString("FirstContactNumber", null));
			Assert.Equal(string.Empty, phone.Preferences.GetString("SecondContactNumber", null));
			Assert.Equal(string.Empty, phone.Preferences.GetString("Notes", null));
			Assert.False(phone.Preferences.GetBoolean("IsActive", true));
			Assert.False(phone.Preferences.GetBoolean("NotificationSent", true));
			Assert.Empty(phone.Outbox);
		}

		[Fact]
		public void CheckinWhileNotArmedReturnsToTheMainScreen()
		{
			Phone phone = Armed("Meeting Sam");
			phone.Do("next", "tap btnActive", "notification");
			// The main screen opens Setup on top of itself, as it does whenever nothing is armed.
			Assert.IsType<Setup>(phone.Top);
			phone.Do("back");
			Assert.IsType<MainActivity>(phone.Top);
		}

		[Fact]
		public void AlertTextsEveryFilledSlotInPiecesThenDisarms()
		{
			Phone phone = Armed("Meeting Sam at the cafe");
			string[] texts = AlertTexts(phone, out string[] times);
			string[] address = { "Meeting Sam at the cafe", "", "My Location is:", "350 Fifth Avenue,", "New York, NY 10118,", "", "" };
			Assert.Equal(2, texts.Length);
			Assert.Contains(texts[0], times.Select(time => Message("555-0101", "Anna Berg", time, address)));
			Assert.Contains(texts[1], times.Select(time => Message("555-0102", "Ben Carter", time, address)));
			Assert.False(phone.Preferences.GetBoolean("IsActive", true));
			Assert.Empty(phone.PendingAlarms);
		}

		// Without an address for the point or a network for the lookup: the coordinates. With every
		// location provider disabled or no last known location: none.
		[Theory]
		[InlineData("address", "Longitude -73.9857", "Latitude 40.7484")]
		[InlineData("online", "Longitude -73.9857", "Latitude 40.7484")]
		[InlineData("provider", "Unknown")]
		[InlineData("location", "Unknown")]
		public void AlertLeavesOutABlankNoteAndGivesWhatIsKnownOfTheLocation(string leftOut, params string[] location)
		{
			Phone phone = Armed("   ", leftOut);
			string[] texts = AlertTexts(phone, out string[] times);
			Assert.Contains(texts[0], times.Select(time =>
				Message("555-0101", "Anna Berg", time, new[] { "My Location is:" }.Concat(location).Concat(new[] { "", "" }).ToArray())));
		}

		[Fact]
		public void AlertSendsNothingWhenNotArmed()
		{
			Phone phone = Phones.New();
			// Disarming cancels the alert that Setup holds; the one set after Setup re-armed still goes off.
			phone.Do("launch", "tap btnActive", "ok", "tap btnActive", "tap btnActive", "ok", "next", "tap btnActive");
			Assert.Equal(Alert, Assert.Single(phone.PendingAlarms).Action);
			phone.Do("next");
			Assert.Empty(phone.Outbox);
		}

		[Fact]
		public void RebootSetsTheReminderAgainOrTheAlertOnceTheReminderWasShown()
		{
			Phone phone = Phones.New();
			phone.Do("launch", "reboot");
			Assert.Empty(phone.PendingAlarms);

			phone.Do("launch", "tap btnActive", "ok", "reboot");
			DateTime checkin = DateTime.Parse(phone.Preferences.GetString("CheckinTime", null));
			var alarm = Assert.Single(phone.PendingAlarms);
			Assert.Equal(Reminder, alarm.Action);
			Assert.InRange(alarm.Time, checkin.AddSeconds(-1), checkin.AddSeconds(1));

			Assert.Contains(Notification, phone.Do("next", "reboot"));
			AssertAlertIn15Minutes(phone);
		}
	}
}
