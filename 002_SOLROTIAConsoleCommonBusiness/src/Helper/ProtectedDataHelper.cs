/*
 * Encrypts a string's UTF-8 bytes with Windows DPAPI in LocalMachine scope and returns Base64, so
 * any account on this machine can decrypt it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SOLROTIA.Console.Common.Business.Helper;

public static class ProtectedDataHelper
{
	public static string Encrypt(string value)
	{
		var valueArray = Encoding.UTF8.GetBytes(value);
		var valueEncrypted = ProtectedData.Protect(valueArray, null, DataProtectionScope.LocalMachine);
		return Convert.ToBase64String(valueEncrypted);
	}
}
