using System;
using System.Security.Cryptography;
using System.Text;

namespace BaseHash
{
    public class HelperAES
    {
        /// <summary>
        /// AES（ECB，PKCS7）解密：text 为十六进制密文（可带 0x），key 为 16、24 或 32 字节的 UTF-8 密钥
        /// </summary>
        public static string AESDecrypt(string text, string key)
        {
            // The prefix check ignores case, so "0X" is also stripped.
            string hex = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? text.Substring(2) : text;
            // An odd-length hex string drops its last character. Non-hex pairs make Convert.ToByte
            // throw FormatException.
            byte[] input = new byte[hex.Length / 2];
            for (int i = 0; i < input.Length; i++)
            {
                input[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            using (Aes aes = Aes.Create())
            {
                // The key length counts UTF-8 bytes, so non-ASCII characters take several bytes
                // each. Any length other than 16, 24 or 32 makes the setter throw.
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // A wrong key or corrupt input usually fails the PKCS7 padding check and
                    // throws CryptographicException.
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
                }
            }
        }
    }
}
