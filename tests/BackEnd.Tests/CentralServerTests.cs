/*
 * Runs a TokenService against the central server that CentralServerFixture starts on the
 * configured test port. It issues a token, updates it, then revokes it.
 */
using Elmetro.Token.Model;
using Elmetro.Token.Service;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>003's TokenService against the stand-in central server.</summary>
    public class CentralServerTests : IClassFixture<CentralServerFixture>
    {
        [Fact]
        public void TokenIsIssuedUpdatedWithItsMacAndRevoked()
        {
            TokenService service = new TokenService(CentralServerFixture.BaseUrl + "rm/rest/auth");

            AuthToken token = service.RequestToken("IE", "11100001", new byte[] { 1, 2, 3 });
            Assert.True(token.Success, token.ErrorMessage);
            Assert.Equal(17, token.ExpiredDate.Length);
            Assert.Equal("11100001", token.UserId);

            AuthToken updated = service.UpdateToken(token);
            Assert.True(updated.Success, updated.ErrorMessage);
            // An update must give a new token id, not reuse the old one.
            Assert.NotEqual(token.ToKenId, updated.ToKenId);

            service.RevokeToken(updated);
            // Once a token is revoked, updating it must fail.
            Assert.False(service.UpdateToken(updated).Success);
        }
    }
}
