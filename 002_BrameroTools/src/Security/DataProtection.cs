using System;
using System.Security.Cryptography;
using System.Text;

namespace Bramero.Tools.Security
{
    /// <summary>
    /// Protects stored passwords with the system's data protection for the current user. The user
    /// name is the entropy and travels in front of the protected text, so reading needs no name.
    /// </summary>
    public static class DataProtection
    {
        public static string ProtectData(string plain, string userName)
        {
            if (string.IsNullOrEmpty(plain))
                return "";
            byte[] entropy = Encoding.UTF8.GetBytes(userName ?? "");
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(plain), entropy, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(entropy) + "." + Convert.ToBase64String(data);
        }

        public static string UnprotectData(string stored)
        {
            if (string.IsNullOrEmpty(stored))
                return "";
            string[] parts = stored.Split('.');
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(parts[1]), Convert.FromBase64String(parts[0]), DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }
    }
}
