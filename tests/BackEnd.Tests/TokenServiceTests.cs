/*
 * Checks that GetRequestHeader signs a request by computing its own HMAC-SHA256 over the token id,
 * verifier and the header's timestamp, then comparing MAC, timestamp length and user id.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Elmetro.Token.Model;
using Elmetro.Token.Service;
using Xunit;

namespace BackEnd.Tests
{
    public class TokenServiceTests
    {
        [Fact]
        public void RequestHeaderMacIsHmacOfIdVerifierAndTimestamp()
        {
            AuthToken token = new AuthToken { ToKenId = "TOKEN-1", Verifier = "verifier-9", Key = "00112233445566778899AABBCCDDEEFF", MacAlgorithm = "HMACSHA256", UserId = "12345678" };

            RequestHeader header = new TokenService("http://127.0.0.1:1/auth").GetRequestHeader(token);

            byte[] key = new byte[16];
            // i * 0x11 gives the bytes 00, 11, … FF, the same 16 bytes as the hex Key above.
            for (int i = 0; i < 16; i++) key[i] = (byte)(i * 0x11);
            string expected;
            using (HMACSHA256 hmac = new HMACSHA256(key))
                expected = BitConverter.ToString(hmac.ComputeHash(Encoding.ASCII.GetBytes("TOKEN-1verifier-9" + header.AuthenticationTimestamp))).Replace("-", "");
            Assert.Equal(17, header.AuthenticationTimestamp.Length);
            Assert.Equal(expected, header.AuthenticationMac);
            Assert.Equal("12345678", header.UserId);
        }
    }
}
