/*
 * The forms that translate themselves, and the debug line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
	public static class App
	{
		public static List<Form> TranslateForms {get; set;} = new List<Form>();

		public static void Debug(string message, string tag)
		{
			Console.WriteLine($"[{tag}] {message}");
		}
	}
}
