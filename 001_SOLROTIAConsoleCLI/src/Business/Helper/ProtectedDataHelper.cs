/*
 * Converts a string to UTF-8 bytes, encrypts them with Windows DPAPI under machine scope with no
 * extra entropy, and returns the ciphertext as Base64 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SOLROTIA.Console.CLI.Business.Helper
{
  public static class ProtectedDataHelper
  {
    public static string Encrypt(string value)
    {
      var data = Encoding.UTF8.GetBytes(value);
      var encryptedData = ProtectedData.Protect(data, null, DataProtectionScope.LocalMachine);

      return Convert.ToBase64String(encryptedData);
    }
  }
}
