// Replacement for Simple.FileFunctions (the maker's library, not available): reversible
// encryption of stored passwords. Decrypt refuses text that Encrypt did not produce.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Simple.FileFunctions
{
    public class EncryptionUtility
    {
        private const string Marker = "SFF1:";
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Simple.FileFunctions.EncryptionUtility"));

        public string Encrypt(string sPlainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(sPlainText ?? string.Empty);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(all, 0);
                cipher.CopyTo(all, aes.IV.Length);
                return Marker + Convert.ToBase64String(all);
            }
        }

        /// <exception cref="FormatException">The text is not the output of Encrypt.</exception>
        public string Decrypt(string sCipherText)
        {
            if (sCipherText == null || !sCipherText.StartsWith(Marker))
                throw new FormatException("The text is not encrypted.");
            byte[] all = Convert.FromBase64String(sCipherText.Substring(Marker.Length));
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[aes.BlockSize / 8];
                if (all.Length <= iv.Length)
                    throw new FormatException("The text is not encrypted.");
                Array.Copy(all, iv, iv.Length);
                aes.IV = iv;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(all, iv.Length, all.Length - iv.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
