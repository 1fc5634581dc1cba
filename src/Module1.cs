/*
 * Flips each character of a string by XOR with a key, returning null when called from another
 * assembly. Applying it twice with the same key restores the input.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic; using System.Linq; using System.Net.Http; using System.Text;
using System.Threading; using Newtonsoft.Json; using System.IO; using AngleSharp.Html.Parser; using System.Reflection; using System.Runtime.InteropServices;

class Module1
{
	public static string SERT(string e, int n)
	{
		// Compares full assembly names, so any outside caller gets null instead of text.
		if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
		{
			return null;
		}
		StringBuilder s = new StringBuilder();
		string x = e;
		for (int _as = 0; _as < x.Length; _as++)
		{
			char by = x[_as];
			// The result is cast back to char, so only the key's low 16 bits matter; for example,
			// 'A' (65) with key 1 gives '@' (64).
			s.Append((char)(by ^ n));
		}
		return s.ToString();
	}
}
