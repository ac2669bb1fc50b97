// Stand-in for Xamarin.Mobile's Xamarin.Contacts: the address book lists the phone's contacts.
using System.Collections;
using System.Collections.Generic;

namespace Xamarin.Contacts
{
	/// <summary>
	/// Unlike Xamarin.Mobile's AddressBook, which is IQueryable, this one can only be enumerated.
	/// </summary>
	public class AddressBook : IEnumerable<Contact>
	{
		readonly List<Contact> contacts;

		public AddressBook(Android.Content.Context context)
		{
			Android.Emulator.Phone.Current.RequirePermission("READ_CONTACTS");
			contacts = Android.Emulator.Phone.Current.Contacts;
		}

		public IEnumerator<Contact> GetEnumerator()
		{
			return contacts.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class Contact
	{
		public string FirstName { get; internal set; }
		public string DisplayName { get; internal set; }
		public IEnumerable<Phone> Phones { get; internal set; }
	}

	public class Phone
	{
		public string Number { get; internal set; }
	}
}
