/*
 * Flips each character of a string by XOR with a key, returning null when called from another
 * assembly. Applying it twice with the same key restores the input. Beside it, the string helpers
 * the forms call as extensions.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;

static class StringExtensions
{
	public static string SERT(this string e, int n)
	{
		// Compares full assembly names, so any outside caller gets null instead of text.
		if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
		{
			return null;
		}
		StringBuilder s = new StringBuilder();
		for (int i = 0; i < e.Length; i++)
		{
			// The result is cast back to char, so only the key's low 16 bits matter; for example,
			// 'A' (65) with key 1 gives '@' (64).
			s.Append((char)(e[i] ^ n));
		}
		return s.ToString();
	}

	// The text between the first start and the next end after it; "" when either is missing.
	public static string GetBetween(this string e, string start, string end)
	{
		int i = e.IndexOf(start, StringComparison.Ordinal);
		int j = i < 0 ? -1 : e.IndexOf(end, i + start.Length, StringComparison.Ordinal);
		return j < 0 ? "" : e.Substring(i + start.Length, j - i - start.Length);
	}

	// RSA with the key in the container named by key; the cipher text is Base64.
	public static string EncryptRSA(this string e, string key)
	{
		using (var rsa = Rsa(key)) return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(e), false));
	}

	public static string DecryptRSA(this string e, string key)
	{
		using (var rsa = Rsa(key)) return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(e), false));
	}

	static RSACryptoServiceProvider Rsa(string key)
	{
		return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
	}
}
