using System;
using System.Security.Cryptography;
using System.Text;

namespace DBUtility
{
    /// <summary>
    /// DES 加密/解密。密钥取其 MD5 十六进制串的前 8 个字符，同时用作初始向量；密文为大写十六进制。
    /// </summary>
    public class DESEncrypt
    {
        public string Encrypt(string Text, string sKey)
        {
            using (DESCryptoServiceProvider des = CreateProvider(sKey))
            using (ICryptoTransform encryptor = des.CreateEncryptor())
            {
                byte[] input = Encoding.UTF8.GetBytes(Text);
                // PKCS7 padding rounds the output up to whole 8-byte blocks. Example: a 5-byte
                // text gives 8 bytes (16 hex chars), and an 8-byte text gives 16 bytes.
                byte[] output = encryptor.TransformFinalBlock(input, 0, input.Length);
                StringBuilder hex = new StringBuilder(output.Length * 2);
                foreach (byte b in output)
                {
                    hex.AppendFormat("{0:X2}", b);
                }
                return hex.ToString();
            }
        }

        public string Decrypt(string Text, string sKey)
        {
            // Two hex chars make one byte, and an odd trailing char is ignored. Non-hex input
            // throws FormatException. A wrong key usually fails on padding with
            // CryptographicException.
            byte[] input = new byte[Text.Length / 2];
            for (int i = 0; i < input.Length; i++)
            {
                input[i] = Convert.ToByte(Text.Substring(i * 2, 2), 16);
            }
            using (DESCryptoServiceProvider des = CreateProvider(sKey))
            using (ICryptoTransform decryptor = des.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }

        private static DESCryptoServiceProvider CreateProvider(string sKey)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sKey));
                // 8 ASCII hex digits give the 8-byte key DES requires.
                byte[] key = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("-", "").Substring(0, 8));
                // Key and IV are the same bytes, so the same text and key always give the same
                // ciphertext.
                return new DESCryptoServiceProvider { Key = key, IV = key };
            }
        }
    }
}
