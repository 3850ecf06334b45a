/*
 * Covers the cloud-provider and linked-account endpoints end to end: setting up the Google Drive
 * provider with encrypted client settings, listing providers and their icon, building the
 * authorization URL, and linking an account by code. It also covers renewing and unlinking
 * accounts, the background tracker of token age, and the login event sent when data collection is
 * allowed. Fixture helpers link accounts and read their decrypted tokens. Raw SQL both checks
 * stored rows and plants states such as a revoked refresh token or an old modified_on. Tests that
 * wait on background work poll with Until, and the test that turns data collection on turns it off
 * again in finally.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.Tests
{
    [Collection("Service")]
    public class CloudAccountTests
    {
        /// <summary>
        /// Decoded once from the Base64 UTF-16 form of Encryption.Key, and used to read back what
        /// the service encrypted.
        /// </summary>
        private static readonly string Key = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key));
        private readonly ServiceFactory _factory;

        public CloudAccountTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public async Task ProviderSetupStoresClientSettingsEncryptedAndRefusesAnEmptyField()
        {
            HttpClient client = await _factory.SignedInClient();

            Assert.Equal(HttpStatusCode.OK, (await _factory.SetUpProvider(client)).StatusCode);
            // The secret is kept encrypted: the column differs from "secret-1" yet decrypts with
            // the shared key to exactly that text.
            string stored = (string)_factory.Sql("SELECT client_secret FROM cloud_service_providers WHERE id = @id", ("id", Guid.Parse(GoogleStandIn.ProviderId)))!;
            Assert.NotEqual("secret-1", stored);
            Assert.Equal("secret-1", new Cryptography().Decrypt(stored, Key));

            // An empty client secret is rejected with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await _factory.SetUpProvider(client, clientSecret: "")).StatusCode);
            // This plain PUT from the signed-in client gets 401, and the check after it shows the
            // stored secret was left unchanged.
            var outsideAdminMode = await client.PutAsJsonAsync("api/v1/CloudServiceProviders/" + GoogleStandIn.ProviderId + "?accountId=" + ServiceFactory.AdminId,
                new { clientId = "other", clientSecret = "other", redirectUrl = "other" });
            Assert.Equal(HttpStatusCode.Unauthorized, outsideAdminMode.StatusCode);
            Assert.Equal(stored, _factory.Sql("SELECT client_secret FROM cloud_service_providers WHERE id = @id", ("id", Guid.Parse(GoogleStandIn.ProviderId))));
        }

        [Fact]
        public async Task ProvidersAreListedWithTheirDetailsAndIcon()
        {
            HttpClient client = await _factory.SignedInClient();
            (await _factory.SetUpProvider(client)).EnsureSuccessStatusCode();
            string query = "?accountId=" + ServiceFactory.AdminId;

            // The same list through both API versions: v1 must hold exactly one provider, since
            // Single throws otherwise, while v2 reports a total of 2.
            JsonElement v1 = await client.GetFromJsonAsync<JsonElement>("api/v1/CloudServiceProviders" + query);
            JsonElement v2 = await client.GetFromJsonAsync<JsonElement>("api/v2/CloudServiceProviders" + query);
            Assert.Equal(CloudProviders.GoogleDrive, v1.GetProperty("providers").EnumerateArray().Single().GetProperty("cloudProvider").GetString());
            Assert.Equal(2, v2.GetProperty("total").GetInt32());

            JsonElement details = await client.GetFromJsonAsync<JsonElement>("api/v1/CloudServiceProviders/GoogleDrive" + query);
            Assert.Equal(GoogleStandIn.RedirectUrl, details.GetProperty("provider").GetProperty("redirectUrl").GetString());

            // The icon is served as PNG, and its first four bytes must be the PNG signature.
            var icon = await client.GetAsync("api/v1/CloudServiceProviders/ImageIcon/" + GoogleStandIn.ProviderId + query);
            Assert.Equal("image/png", icon.Content.Headers.ContentType!.MediaType);
            byte[] png = await icon.Content.ReadAsByteArrayAsync();
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
        }

        [Fact]
        public async Task AuthorizationUrlCarriesTheStoredClientIdAndRedirectUrl()
        {
            HttpClient client = await _factory.SignedInClient();
            (await _factory.SetUpProvider(client)).EnsureSuccessStatusCode();

            JsonElement answer = await client.GetFromJsonAsync<JsonElement>(GoogleStandIn.Accounts + "/AuthorizationUrl?cloudProviderId=" + GoogleStandIn.ProviderId);
            string url = answer.GetProperty("authorizationUrl").GetString()!;
            // The URL starts with the authorize path and the stored client id, and carries the
            // stored redirect URL as redirect_uri.
            Assert.StartsWith(GoogleStandIn.Url + "/o/oauth2/v2/auth?client_id=" + GoogleStandIn.ClientId, url);
            Assert.Contains("&redirect_uri=" + GoogleStandIn.RedirectUrl, url);
        }

        [Fact]
        public async Task LinkingStoresEncryptedTokensAndCreatesTheDefaultScanFolderInDrive()
        {
            HttpClient client = await _factory.SignedInClient();
            string cloudAccountId = await _factory.LinkedAccount(client, "link@example.com");

            Assert.Equal("link@example.com", _factory.Sql("SELECT email_address FROM cloud_accounts WHERE id = @id", ("id", Guid.Parse(cloudAccountId))));
            // Tokens reads the stored token decrypted; its refresh token must start with "1//".
            Assert.StartsWith("1//", _factory.Tokens(cloudAccountId).RefreshToken);
            // Linking also records a default item for the account; fetching that id from Drive
            // with the account's token shows that a folder named Scans was made there.
            string folderId = (string)_factory.Sql("SELECT item_id FROM google_items WHERE cloud_account_id = @id AND is_default", ("id", Guid.Parse(cloudAccountId)))!;
            JsonElement folder = await _factory.Drive(cloudAccountId).GetFromJsonAsync<JsonElement>("drive/v3/files/" + folderId);
            Assert.Equal("Scans", folder.GetProperty("name").GetString());
            Assert.Equal(MimeType.Folder, folder.GetProperty("mimeType").GetString());
        }

        [Fact]
        public async Task LinkingIsRefusedForACodeNeverIssuedOrAnAccountAlreadyLinked()
        {
            HttpClient client = await _factory.SignedInClient();
            await _factory.LinkedAccount(client, "twice@example.com");

            // A code never issued gets 401, and a second link of an email already linked gets 409,
            // leaving exactly one row.
            Assert.Equal(HttpStatusCode.Unauthorized, (await GoogleStandIn.Link(client, "4/never-issued")).StatusCode);
            Assert.Equal(HttpStatusCode.Conflict, (await GoogleStandIn.Link(client, await GoogleStandIn.Code(client, "twice@example.com"))).StatusCode);
            // count(*) comes back as a long, hence 1L.
            Assert.Equal(1L, _factory.Sql("SELECT count(*) FROM cloud_accounts WHERE email_address = 'twice@example.com'"));
        }

        [Fact]
        public async Task LinkedAccountsAreListedAndShownAndOneWithARevokedRefreshTokenIsInactive()
        {
            HttpClient client = await _factory.SignedInClient();
            string active = await _factory.LinkedAccount(client, "listed@example.com");
            string revoked = await _factory.LinkedAccount(client, "revoked@example.com");
            // Encrypt returns the cipher text and its vector; writing both over the row swaps in
            // the refresh token "1//revoked", which the listing must then report as inactive.
            var (token, vector) = new Cryptography().Encrypt(new TokenModel { AccessToken = "ya29.old", RefreshToken = "1//revoked", TokenExpiration = "3599" });
            _factory.Sql("UPDATE cloud_accounts SET token = @token, vector = @vector WHERE id = @id", ("token", token!), ("vector", vector!), ("id", Guid.Parse(revoked)));

            JsonElement list = await client.GetFromJsonAsync<JsonElement>(GoogleStandIn.Accounts + "?cloudProvider=GoogleDrive&type=1");
            // Keyed by cloudAccountId so that each account's isActive is checked on its own.
            var services = list.GetProperty("linkedServices").EnumerateArray().ToDictionary(s => s.GetProperty("cloudAccountId").GetString()!, s => s.GetProperty("isActive").GetBoolean());
            Assert.True(services[active]);
            Assert.False(services[revoked]);

            JsonElement shown = await client.GetFromJsonAsync<JsonElement>(GoogleStandIn.Accounts + "/" + active);
            Assert.Equal("listed@example.com", shown.GetProperty("informationResults").GetProperty("emailAddress").GetString());
        }

        [Fact]
        public async Task ReconnectRenewsTheTokensOfTheAccountWithTheSignedInEmail()
        {
            HttpClient client = await _factory.SignedInClient();
            string cloudAccountId = await _factory.LinkedAccount(client, "again@example.com");
            string before = _factory.Tokens(cloudAccountId).RefreshToken!;

            // The PUT carries a fresh code for the same email and names that email in the body;
            // success must replace the stored refresh token.
            var renewed = await client.PutAsJsonAsync(GoogleStandIn.Accounts + "?code=" + Uri.EscapeDataString(await GoogleStandIn.Code(client, "again@example.com")) + "&cloudProviderId=" + GoogleStandIn.ProviderId,
                new[] { "again@example.com" });
            Assert.Equal(HttpStatusCode.OK, renewed.StatusCode);
            Assert.NotEqual(before, _factory.Tokens(cloudAccountId).RefreshToken);

            var otherAccount = await client.PutAsJsonAsync(GoogleStandIn.Accounts + "?code=" + Uri.EscapeDataString(await GoogleStandIn.Code(client, "stranger@example.com")) + "&cloudProviderId=" + GoogleStandIn.ProviderId,
                new[] { "again@example.com" });
            Assert.Equal(HttpStatusCode.Conflict, otherAccount.StatusCode);
        }

        [Fact]
        public async Task UnlinkRemovesTheAccountsAndTheirPickedItems()
        {
            HttpClient client = await _factory.SignedInClient();
            string cloudAccountId = await _factory.LinkedAccount(client, "unlink@example.com");

            // HttpClient has no DeleteAsync that takes a body, so the ids go in a hand-built
            // request.
            var request = new HttpRequestMessage(HttpMethod.Delete, GoogleStandIn.Accounts) { Content = JsonContent.Create(new[] { cloudAccountId }) };
            Assert.Equal(HttpStatusCode.OK, (await client.SendAsync(request)).StatusCode);

            // The account's picked items are gone, and the account itself can no longer be shown:
            // 401.
            Assert.Equal(0L, _factory.Sql("SELECT count(*) FROM google_items WHERE cloud_account_id = @id", ("id", Guid.Parse(cloudAccountId))));
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync(GoogleStandIn.Accounts + "/" + cloudAccountId)).StatusCode);
        }

        [Fact]
        public async Task TokenExpirationTrackerRefreshesOldTokensAndDeactivatesRevokedOnes()
        {
            HttpClient client = await _factory.SignedInClient();
            string revoked = await _factory.LinkedAccount(client, "tracked-revoked@example.com");
            var (token, vector) = new Cryptography().Encrypt(new TokenModel { AccessToken = "ya29.old", RefreshToken = "1//revoked", TokenExpiration = "3599" });
            // Moving modified_on two hours back makes the row old to the tracker, which then
            // refreshes with the revoked token and must mark the account inactive; Until polls
            // until that shows.
            _factory.Sql("UPDATE cloud_accounts SET token = @token, vector = @vector, modified_on = now() - interval '2 hours' WHERE id = @id",
                ("token", token!), ("vector", vector!), ("id", Guid.Parse(revoked)));
            await GoogleStandIn.Until(() => _factory.Sql("SELECT is_token_active FROM cloud_accounts WHERE id = @id", ("id", Guid.Parse(revoked))) is false);

            // A second account is linked only now, so that the tracker meets it first with its old time.
            string expiring = await _factory.LinkedAccount(client, "tracked@example.com");
            // Read before the age is moved back, so the wait below ends only once the tracker has
            // stored a new access token.
            string oldAccessToken = _factory.Tokens(expiring).AccessToken!;
            _factory.Sql("UPDATE cloud_accounts SET modified_on = now() - interval '2 hours' WHERE id = @id", ("id", Guid.Parse(expiring)));
            await GoogleStandIn.Until(() => _factory.Tokens(expiring).AccessToken != oldAccessToken);

            // A refreshed account stays active, and its new access token works against Drive and
            // belongs to the same email.
            Assert.Equal(true, _factory.Sql("SELECT is_token_active FROM cloud_accounts WHERE id = @id", ("id", Guid.Parse(expiring))));
            var about = await _factory.Drive(expiring).GetFromJsonAsync<JsonElement>("drive/v3/about?fields=user");
            Assert.Equal("tracked@example.com", about.GetProperty("user").GetProperty("emailAddress").GetString());
        }

        [Fact]
        public async Task PrinterPanelSignInSendsALoginEventWithTheDataCollectionPermission()
        {
            // Events are stored one JSON object per line in collect.jsonl under CCA_GOOGLE_DATA;
            // the line count before the sign-in marks where new events start.
            string events = Path.Combine(Environment.GetEnvironmentVariable("CCA_GOOGLE_DATA")!, "collect.jsonl");
            int before = File.Exists(events) ? File.ReadAllLines(events).Length : 0;
            _factory.Sql("UPDATE users SET data_collection_permission = true WHERE id = @id", ("id", Guid.Parse(ServiceFactory.AdminId)));
            try
            {
                // A type 1 sign-in, made while admin's data collection permission is on.
                var login = await _factory.ApiClient().PostAsJsonAsync("api/v1/Authenticate/Token", new { emailAddressUsername = "admin", passwordPIN = ServiceFactory.AdminPassword, type = 1 });
                Assert.Equal(HttpStatusCode.OK, login.StatusCode);
                await GoogleStandIn.Until(() => File.Exists(events) && File.ReadAllLines(events).Length > before);
            }
            finally
            {
                // Runs even after a failed wait, so admin's permission does not stay on for the
                // other tests.
                _factory.Sql("UPDATE users SET data_collection_permission = false WHERE id = @id", ("id", Guid.Parse(ServiceFactory.AdminId)));
            }

            // Index before is the first line written after the count was taken; the event name and
            // category are read from the first event in its body.
            JsonElement recorded = JsonDocument.Parse(File.ReadAllLines(events)[before]).RootElement;
            JsonElement loginEvent = recorded.GetProperty("body").GetProperty("events")[0];
            Assert.Equal(GA4Constants.login_event, loginEvent.GetProperty("eventname").GetString());
            Assert.Equal(GA4Constants.authentication_category, loginEvent.GetProperty("paramter").GetProperty("category").GetString());
        }
    }
}
