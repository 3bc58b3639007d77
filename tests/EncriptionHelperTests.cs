/*
 * Checks two helpers the upstream calls depend on. The first is a string Encrypt/Decrypt pair
 * keyed by a shared secret. The second is the SHA-256 sign built from a RequestInfo.
 */
using VelraTro.Security.Upstream.JZ.Common;
using VelraTro.Security.Upstream.JZ.Request;
using System;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace VelraTro.Security.Upstream.JZ.Tests
{
    public class EncriptionHelperTests
    {
        /// <summary>
        /// The key is thirty-two characters long. The first test expects the nine-character
        /// "short-key" to throw ArgumentException.
        /// </summary>
        private const string Secret = "0123456789abcdefABCDEF0123456789";

        [Fact]
        public void EncryptThenDecryptGivesTheTextBack()
        {
            var cipher = "420102199001011234".Encrypt(Secret);

            Assert.NotEqual("420102199001011234", cipher);
            Assert.Equal("420102199001011234", EncriptionHelper.Decrypt(cipher, Secret));
            Assert.Throws<ArgumentException>(() => "text".Encrypt("short-key"));
        }

        [Fact]
        public void SignIsSha256OfTheLowerCasedFields()
        {
            var request = new RequestInfo { appid = "App1", data = "[{\"NAME\":\"X\"}]", method = "Project.Add", nonce = "N1", timestamp = "1700000000" };
            // This is the exact text to hash. Fields are sorted by name and joined with = and &.
            // format, iscompany and version get json, 1 and 1.0 although the request never sets
            // them. The secret goes last, and the whole string is lower-cased.
            var text = $"appid=App1&data=[{{\"NAME\":\"X\"}}]&format=json&iscompany=1&method=Project.Add&nonce=N1&timestamp=1700000000&version=1.0&appsecret={Secret}".ToLower();

            var expected = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))).ToLower();

            Assert.Equal(expected, EncriptionHelper.BuildSHA256Sign(request, Secret));
        }
    }
}
