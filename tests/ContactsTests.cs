/*
 * Tests of the contact slots, each on a fresh phone from Phones.New. Text commands drive the app,
 * and the tests check the screen text that Do returns, the top activity and the stored
 * preferences; Rows reads the picker's list off the screen.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Android.Emulator;
using Xunit;

namespace BlindDateGuardian.Tests
{
	public class ContactsTests
	{
		/// <summary>
		/// Takes lines made of leading spaces, a number, a dot and a space; for "  3. Carl Jensen"
		/// it gives "Carl Jensen". Multiline lets ^ and $ match each line.
		/// </summary>
		static string[] Rows(string screen)
		{
			return Regex.Matches(screen, @"^ +\d+\. (.*)$", RegexOptions.Multiline).Select(row => row.Groups[1].Value).ToArray();
		}

		[Fact]
		public void PickStoresNameAndFirstNumberInTheSlotAndSetupShowsIt()
		{
			Phone phone = Phones.New();
			// "pick 2" chooses the second row of the sorted picker, which is Ben Carter.
			string screen = phone.Do("launch", "tap llContacts", "tap ibContact2", "pick 2");
			Assert.IsType<Contacts>(phone.Top);
			Assert.Contains("txtSecondContact TextView \"Ben Carter\"", screen);
			// A filled slot no longer shows its delete button as hidden.
			Assert.DoesNotContain("ibSecondContactDelete ImageButton [close] (hidden)", screen);
			Assert.Equal("Ben Carter", phone.Preferences.GetString("SecondContactName", null));
			Assert.Equal("555-0102", phone.Preferences.GetString("SecondContactNumber", null));
			// Done goes back to setup, where the slot line reads "2) " followed by the name.
			Assert.Contains("txtContact2 TextView \"2) Ben Carter\"", phone.Do("tap btnDone"));
		}

		[Fact]
		public void PickerListsNamedContactsWithNumbersSortedWithoutChosenNumbers()
		{
			Phone phone = Phones.New();
			string screen = phone.Do("launch", "tap llContacts", "tap llFirstContact");
			Assert.Equal(new[] { "Anna Berg", "Ben Carter", "Carl Jensen", "Zoe Walker" }, Rows(screen));

			// After Anna Berg goes into the first slot, the third slot's picker leaves her out and
			// keeps the sorted order.
			screen = phone.Do("pick 1", "tap txtThirdContact");
			Assert.Equal(new[] { "Ben Carter", "Carl Jensen", "Zoe Walker" }, Rows(screen));
		}

		[Fact]
		public void DeleteAsksFirstAndClearsTheSlotOnOk()
		{
			Phone phone = Phones.New();
			phone.Do("launch", "tap llContacts", "tap ibContact1", "pick 1");
			Assert.Contains("dialog: Delete?", phone.Do("tap ibFirstContactDelete"));
			phone.Do("no");
			Assert.Equal("Anna Berg", phone.Preferences.GetString("FirstContactName", null));

			// A long press on the name asks the same question as the delete button.
			phone.Do("hold txtFirstContact");
			string screen = phone.Do("ok");
			Assert.Contains("txtFirstContact TextView \"\"", screen);
			Assert.Contains("ibFirstContactDelete ImageButton [close] (hidden)", screen);
			// A cleared slot stores empty strings, not missing keys, because the null default
			// would show if the key were gone.
			Assert.Equal(string.Empty, phone.Preferences.GetString("FirstContactName", null));
			Assert.Equal(string.Empty, phone.Preferences.GetString("FirstContactNumber", null));
			// An empty slot asks nothing on a long press.
			Assert.DoesNotContain("dialog:", phone.Do("hold txtFirstContact"));
		}
	}
}
