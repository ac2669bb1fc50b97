using System;
using System.IO;
using Android.Emulator;

namespace BlindDateGuardian.Example
{
	/// <summary>
	/// Plays the phone: loads its data, launches the app, then runs one command a line from standard
	/// input and prints the screen after each, until quit.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			var phone = new Phone(typeof(MainActivity).Assembly, File.ReadAllLines(args[0]));
			Console.WriteLine(phone.Run("launch"));
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				Console.WriteLine(phone.Run(line));
			}
		}
	}
}
