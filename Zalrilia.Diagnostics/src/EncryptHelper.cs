/*
 * Encrypts a string with TripleDES under a fixed key and IV and returns the result as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Zalrilia.Diagnostics
{
    internal static class EncryptHelper
    {
        private const string Key = "KEY_PLACEHOLDER_";
        private const string IV = "IV_PLACEHOLDER__";

        // 对数据进行加密
        public static string Encrypt(string input)
        {
            // Null and empty input come back unchanged instead of being encrypted.
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            // 对数据进行加密
            var desc = new TripleDESCryptoServiceProvider();
            var bKey = Encoding.UTF8.GetBytes(Key);
            var bIV = Encoding.UTF8.GetBytes(IV);
            var encryptor = desc.CreateEncryptor(bKey, bIV);
            var byte1 = Encoding.UTF8.GetBytes(input);
            // With the provider's default PKCS7 padding and 8-byte blocks, a 5-byte input becomes
            // 8 cipher bytes and then 12 Base64 characters.
            var result = encryptor.TransformFinalBlock(byte1, 0, byte1.Length);
            encryptor.Dispose();
            desc.Clear();
            return Convert.ToBase64String(result);
        }
    }
}
