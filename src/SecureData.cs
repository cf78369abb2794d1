/*
 * Encrypts and decrypts strings with Windows DPAPI under the current user, using Base64 so the
 * ciphertext fits a string setting.
 */
namespace ePrint
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    internal static class SecureData
    {
        public static string EncryptString(string input)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(input), null, DataProtectionScope.CurrentUser));
        }

        public static string DecryptString(string encryptedData)
        {
            // Only the user account that encrypted the value can decrypt it.
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(encryptedData), null, DataProtectionScope.CurrentUser));
        }
    }
}
