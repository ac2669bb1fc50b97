using System;
using System.IO;
using System.Linq;
using Android.Emulator;
using Xunit;

// The app keeps static state, and the phone is one at a time: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BlindDateGuardian.Tests
{
	static class Phones
	{
		// A phone with the data of stubs/phone.txt, less the lines that start with one of leftOut.
		public static Phone New(params string[] leftOut)
		{
			return new Phone(typeof(MainActivity).Assembly, File.ReadAllLines("phone.txt").Where(line => !leftOut.Any(line.StartsWith)));
		}

		// Runs the commands as the example does and gives the last screen.
		public static string Do(this Phone phone, params string[] commands)
		{
			string screen = null;
			foreach (string command in commands)
			{
				screen = phone.Run(command);
			}
			return screen;
		}

		// The default check-in time, one hour ahead, as shown within the last minute.
		public static void AssertHourAhead(string shown)
		{
			DateTime hourAhead = DateTime.Now.AddHours(1);
			Assert.Contains(shown, new[] { hourAhead.AddMinutes(-1).ToShortTimeString(), hourAhead.ToShortTimeString() });
		}
	}
}
