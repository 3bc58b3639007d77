/*
 * Builds a lowercase SHA-256 hex signature over a RequestInfo and an app secret, and encrypts or
 * decrypts UTF-8 strings with Rijndael, exchanging ciphertext as Base64. The signature input is a
 * query-style string of eight request fields in fixed alphabetical order, with the secret appended
 * last. Encrypt and Decrypt both take key bytes straight from the UTF-8 key string and derive the
 * IV from its first 16 bytes. Text therefore decrypts only with the same key, mode and padding
 * used to encrypt it.
 */
using VelraTro.Security.Upstream.JZ.Request;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace VelraTro.Security.Upstream.JZ.Common
{
    public static class EncriptionHelper
    {
        /// <summary>
        /// The fields are concatenated raw, with no URL encoding, so any '&amp;' or '=' inside data
        /// becomes part of the signed text as-is.
        /// </summary>
        public static string BuildSHA256Sign(RequestInfo request, string appsecret)
        {
            var buffer = new StringBuilder();
            buffer.Append("appid=" + request.appid);
            buffer.Append("&data=" + request.data);
            buffer.Append("&format=" + request.format);
            // iscompany is an int and appends as decimal text, e.g. "&iscompany=1" with the
            // default.
            buffer.Append("&iscompany=" + request.iscompany);
            buffer.Append("&method=" + request.method);
            buffer.Append("&nonce=" + request.nonce);
            buffer.Append("&timestamp=" + request.timestamp);
            buffer.Append("&version=" + request.version);
            //key不参与排序直接拼接到排序后的字段后面
            buffer.Append("&appsecret=" + appsecret);
            // The whole string, including data and the secret, is lowercased before hashing. For
            // example, data {"Name":"A"} is signed as {"name":"a"}, so signatures ignore letter
            // case in the contents.
            var content = buffer.ToString().ToLower();
            //计算输入字符串的哈希值
            SHA256 sha256 = SHA256.Create();
            // The SHA-256 digest is 32 bytes, which becomes a 64-character hex string.
            var hashBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(content));
            var sign = ConvertBinaryToHexValueString(hashBytes);
            return sign.ToLower();
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits. For example, 0x0A formats as "a" and is
        /// padded to "0a", so output length is always twice the byte count.
        /// </summary>
        private static string ConvertBinaryToHexValueString(IEnumerable<byte> bytes)
        {
            var sb = new StringBuilder();

            foreach (var item in bytes)
            {
                var tmpHex = item.ToString("x");
                if (tmpHex.Length == 1)
                {
                    sb.Append("0");
                }
                sb.Append(tmpHex);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Extension method on string. A null or empty plaintext returns an empty string without
        /// touching the key, while a null or empty key throws.
        /// </summary>
        public static string Encrypt(this string plainText, string strKey, CipherMode mode = CipherMode.CBC, PaddingMode padding = PaddingMode.PKCS7)
        {
            if (string.IsNullOrEmpty(plainText)) return string.Empty;
            if (string.IsNullOrEmpty(strKey)) throw new ArgumentException("Key is null.");

            // The key is the UTF-8 bytes of strKey, so non-ASCII characters count for several
            // bytes toward the key length.
            byte[] bKey = Encoding.UTF8.GetBytes(strKey);
            byte[] bIV = GetIVValueByKey(bKey);

            //Set up the encryption objects
            using (RijndaelManaged rj = new RijndaelManaged
            {
                Key = bKey,
                IV = bIV,
                KeySize = 256,
                BlockSize = 128,
                Mode = mode,
                Padding = padding
            })
            using (ICryptoTransform encryptor = rj.CreateEncryptor(bKey, bIV))
            {
                //Encrypt the string to an array of bytes.
                byte[] bPlain = Encoding.UTF8.GetBytes(plainText);
                // With the default PKCS7 padding, a 5-byte input yields one 16-byte block, which
                // Base64 encodes as 24 characters.
                byte[] cipherMsgBytes = encryptor.TransformFinalBlock(bPlain, 0, bPlain.Length);
                return Convert.ToBase64String(cipherMsgBytes);
            }
        }

        public static string Decrypt(string encryptedText, string strKey, CipherMode mode = CipherMode.CBC, PaddingMode padding = PaddingMode.PKCS7)
        {
            if (String.IsNullOrEmpty(encryptedText)) return string.Empty;
            if (String.IsNullOrEmpty(strKey)) throw new ArgumentException("Key is null.");

            byte[] bKey = Encoding.UTF8.GetBytes(strKey);
            byte[] bIV = GetIVValueByKey(bKey);

            //Set up the encryption objects
            using (RijndaelManaged rj = new RijndaelManaged
            {
                Key = bKey,
                IV = bIV,
                KeySize = 256,
                BlockSize = 128,
                Mode = mode,
                Padding = padding
            })
            using (ICryptoTransform decryptor = rj.CreateDecryptor(bKey, bIV))
            {
                // Input that is not valid Base64 throws FormatException here.
                byte[] cipherText = Convert.FromBase64String(encryptedText);
                // A wrong key, mode or padding usually surfaces here as a CryptographicException
                // during padding removal.
                byte[] resultBytes = decryptor.TransformFinalBlock(cipherText, 0, cipherText.Length);
                return Encoding.UTF8.GetString(resultBytes);
            }
        }

        /// <summary>
        /// 从Key中获取16位的偏移量
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static byte[] GetIVValueByKey(byte[] key)
        {
            // A key under 16 bytes throws before any cipher object is created. For a 32-byte key,
            // the IV is bytes 0 through 15 of that key.
            if (key.Length < 16) throw new ArgumentException("无法从Key中获取偏移量!");
            return key.Take(16).ToArray();
        }
    }
}
