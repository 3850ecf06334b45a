/*
 * Integration tests cover the service's proxy-server endpoints. They store settings, check that
 * the password is saved encrypted in proxy_server, read the settings back and refuse ids that are
 * not the signed-in account's own active id. A request with type=1 reports the proxy from
 * HttpClient.DefaultProxy, so assigning it here changes what the service answers. Tests that
 * assign it restore the earlier value in finally blocks and put the proxy_server table back.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Sharing the collection keeps these tests from running at the same time as other tests that
    /// use the same proxy_server row and database.
    /// </summary>
    [Collection("Service")]
    public class ProxyServerTests
    {
        /// <summary>
        /// Id of the proxy_server row used in PUT routes; the last test inserts a row with this id
        /// again.
        /// </summary>
        private const string ProxyId = "50000000-0000-0000-0000-000000000001";
        private readonly ServiceFactory _factory;

        public ProxyServerTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public async Task ProxySettingsAreStoredWithEncryptedPasswordAndTheEnvironmentsProxyIsFound()
        {
            HttpClient client = await _factory.SignedInClient();
            string query = "?accountId=" + ServiceFactory.AdminId;
            // Saved so that the finally block can restore the process-wide default after the test
            // replaces it.
            IWebProxy machineProxy = HttpClient.DefaultProxy;
            try
            {
                var stored = await client.PutAsJsonAsync("api/v1/ProxyServer/" + ProxyId + query, new { server = "proxy.example.test", port = "3128", username = "puser", password = "pSecret1" });
                Assert.Equal(HttpStatusCode.OK, stored.StatusCode);
                string cipher = (string)_factory.Sql("SELECT password FROM proxy_server WHERE id = @id", ("id", Guid.Parse(ProxyId)))!;
                // The column holds ciphertext that decrypts with the same UTF-16 key as the e-mail
                // password.
                Assert.Equal("pSecret1", new Cryptography().Decrypt(cipher, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))));

                JsonElement row = (await client.GetFromJsonAsync<JsonElement>("api/v1/ProxyServer" + query)).GetProperty("data");
                Assert.Equal("proxy.example.test", row.GetProperty("server").GetString());
                // The GET returns the password decrypted, not the stored ciphertext.
                Assert.Equal("pSecret1", row.GetProperty("password").GetString());

                HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:3129");
                JsonElement found = (await client.GetFromJsonAsync<JsonElement>("api/v1/ProxyServer" + query + "&type=1")).GetProperty("data");
                Assert.Equal("127.0.0.1", found.GetProperty("server").GetString());
                Assert.Equal("3129", found.GetProperty("port").GetString());
                Assert.Equal("puser", found.GetProperty("username").GetString());
            }
            finally
            {
                HttpClient.DefaultProxy = machineProxy;
                // Only the columns are cleared, so the row remains for the other proxy tests.
                _factory.Sql("UPDATE proxy_server SET server = NULL, port = NULL, username = NULL, password = NULL");
            }
        }

        [Fact]
        public async Task ProxySettingsAreReadAndChangedWithTheSignedInAccountsOwnActiveIdOnly()
        {
            HttpClient admin = await _factory.SignedInClient();
            Guid id;
            using (SetupIni.AdminMode())
            {
                id = await _factory.AddAccount(admin, "proxymember", "864209");
            }
            HttpClient member = await _factory.SignedInClient("proxymember", "User@12345");

            // The member reads with its own id and gets 200.
            Assert.Equal(HttpStatusCode.OK, (await member.GetAsync("api/v1/ProxyServer?accountId=" + id)).StatusCode);
            // The administrator's id gives NotFound for the member.
            Assert.Equal(HttpStatusCode.NotFound, (await member.GetAsync("api/v1/ProxyServer?accountId=" + ServiceFactory.AdminId)).StatusCode);
            var changed = await member.PutAsJsonAsync("api/v1/ProxyServer/" + ProxyId + "?accountId=" + ServiceFactory.AdminId, new { server = "proxy.example.test", port = "3128", username = "puser", password = "pSecret1" });
            Assert.Equal(HttpStatusCode.BadRequest, changed.StatusCode);
            // The refused PUT left server unset; Sql reads the NULL column as DBNull.Value.
            Assert.Equal(DBNull.Value, _factory.Sql("SELECT server FROM proxy_server"));

            _factory.Sql("UPDATE users SET is_active = false WHERE id = @id", ("id", id));
            // After is_active is set to false, the same member's own id is refused with
            // Unauthorized.
            Assert.Equal(HttpStatusCode.Unauthorized, (await member.GetAsync("api/v1/ProxyServer?accountId=" + id + "&type=1")).StatusCode);
        }

        [Fact]
        public async Task WithoutAStoredRecordTheEnvironmentsProxyIsFoundAndOtherwiseNothing()
        {
            HttpClient client = await _factory.SignedInClient();
            string url = "api/v1/ProxyServer?accountId=" + ServiceFactory.AdminId + "&type=1";
            IWebProxy machineProxy = HttpClient.DefaultProxy;
            // With the row deleted there is no stored record, so only DefaultProxy can supply an
            // answer.
            _factory.Sql("DELETE FROM proxy_server");
            try
            {
                // A WebProxy with no address gives NotFound.
                HttpClient.DefaultProxy = new WebProxy();
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(url)).StatusCode);

                HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:3129");
                JsonElement found = (await client.GetFromJsonAsync<JsonElement>(url)).GetProperty("data");
                Assert.Equal("127.0.0.1", found.GetProperty("server").GetString());
                Assert.Equal("3129", found.GetProperty("port").GetString());
            }
            finally
            {
                HttpClient.DefaultProxy = machineProxy;
                // The row is inserted again with ProxyId, so later tests find a record to update.
                _factory.Sql("INSERT INTO proxy_server (id, modified_by, modified_on) VALUES (@id, @admin, now())", ("id", Guid.Parse(ProxyId)), ("admin", Guid.Parse(ServiceFactory.AdminId)));
            }
        }
    }
}
