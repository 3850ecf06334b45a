/*
 * Calls the Authenticate endpoints of the running service over HTTP, using clients from the shared
 * ServiceFactory. The tests cover ending a session twice and ending one without a token, token
 * requests that lack the API key or the right password, the claims of an issued token, and the
 * code that the Token/{code} route checks. The tests share one database, so the test that makes a
 * failed attempt clears admin's failed-login state again.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    [Collection("Service")]
    public class AuthenticateTests
    {
        private readonly ServiceFactory _factory;

        public AuthenticateTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public async Task SignInGivesTokenThatOpensAuthorizedEndpointsAndSignOutEndsSession()
        {
            HttpClient client = await _factory.SignedInClient();

            // The first logout ends the admin session; the same call again finds nothing to end
            // and gets 404, not 200.
            var logout = await client.PostAsync("api/v1/Authenticate/Logout?accountId=" + ServiceFactory.AdminId, JsonContent.Create(new { }));
            Assert.Equal(HttpStatusCode.OK, logout.StatusCode);
            var again = await client.PostAsync("api/v1/Authenticate/Logout?accountId=" + ServiceFactory.AdminId, JsonContent.Create(new { }));
            Assert.Equal(HttpStatusCode.NotFound, again.StatusCode);

            // A client holding no session token gets 401, which keeps it apart from the 404 of an
            // ended session.
            var anonymous = _factory.ApiClient();
            var refused = await anonymous.PostAsync("api/v1/Authenticate/Logout?accountId=" + ServiceFactory.AdminId, JsonContent.Create(new { }));
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
        }

        [Fact]
        public async Task SignInIsRefusedWithoutApiKeyOrWithWrongPassword()
        {
            // CreateClient sends no API key, so even the right password gets 401; ApiClient adds
            // the key, so the second 401 comes from the password alone.
            var noKey = await _factory.CreateClient().PostAsJsonAsync("api/v1/Authenticate/Token", new { emailAddressUsername = "admin", passwordPIN = ServiceFactory.AdminPassword, type = 0 });
            Assert.Equal(HttpStatusCode.Unauthorized, noKey.StatusCode);

            var wrong = await _factory.ApiClient().PostAsJsonAsync("api/v1/Authenticate/Token", new { emailAddressUsername = "admin", passwordPIN = "Wrong@12345", type = 0 });
            Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
            JsonElement body = await wrong.Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(ResponseMessage.IncorrectPasswordOrPIN, body.GetProperty("message").GetString());
            // The wrong password raised admin's failed-login count; clearing it keeps that count
            // away from the other tests in the collection that sign in as admin.
            _factory.Sql("UPDATE users SET failed_login_count = 0, first_failed_login_on = NULL WHERE username = 'admin'");
        }

        [Fact]
        public async Task TokenCarriesNoPasswordHash()
        {
            var signIn = await _factory.ApiClient().PostAsJsonAsync("api/v1/Authenticate/Token", new { emailAddressUsername = "admin", passwordPIN = ServiceFactory.AdminPassword, type = 0 });
            string token = (await signIn.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("token").GetString()!;

            string hash = (string)_factory.Sql("SELECT password FROM users WHERE username = 'admin'")!;
            Assert.DoesNotContain(new JwtSecurityTokenHandler().ReadJwtToken(token).Claims, claim => claim.Value == hash);
        }

        [Fact]
        public async Task DefaultUserSignInNeedsTheDefaultCode()
        {
            // Encryption.Key holds Base64 of UTF-16 text; decoding it gives the string key that
            // Cryptography takes.
            string key = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key));
            string code;
            // Each round decrypts the default code and encrypts it again, so the loop ends only
            // because a fresh encryption of the same text can come out different.
            do
            {
                // A '/' in a route value stays escaped, so the printer's code is taken without one.
                code = new Cryptography().Encrypt(new Cryptography().Decrypt(Encryption.DefaultLoginEncryptionCode, key), key);
            } while (code.Contains('/'));
            var login = new { emailAddressUsername = "admin", passwordPIN = ServiceFactory.AdminPassword, type = 0 };

            // EscapeDataString escapes characters such as '+' and '=' so the route receives the
            // code as it was encrypted.
            var ok = await _factory.ApiClient().PostAsJsonAsync("api/v1/Authenticate/Token/" + Uri.EscapeDataString(code), login);
            Assert.Equal(HttpStatusCode.OK, ok.StatusCode);

            // A code encrypted with the same key from other text is refused, so the service checks
            // the decrypted content and not merely that the code decrypts.
            string other = new Cryptography().Encrypt("another code", key);
            var refused = await _factory.ApiClient().PostAsJsonAsync("api/v1/Authenticate/Token/" + Uri.EscapeDataString(other), login);
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
        }
    }
}
