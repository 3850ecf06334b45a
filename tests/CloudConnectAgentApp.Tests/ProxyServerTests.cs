using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    [Collection("Service")]
    public class ProxyServerTests
    {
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
            IWebProxy machineProxy = HttpClient.DefaultProxy;
            try
            {
                var stored = await client.PutAsJsonAsync("api/v1/ProxyServer/" + ProxyId + query, new { server = "proxy.example.test", port = "3128", username = "puser", password = "pSecret1" });
                Assert.Equal(HttpStatusCode.OK, stored.StatusCode);
                string cipher = (string)_factory.Sql("SELECT password FROM proxy_server WHERE id = @id", ("id", Guid.Parse(ProxyId)))!;
                Assert.Equal("pSecret1", new Cryptography().Decrypt(cipher, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))));

                JsonElement row = (await client.GetFromJsonAsync<JsonElement>("api/v1/ProxyServer" + query)).GetProperty("data");
                Assert.Equal("proxy.example.test", row.GetProperty("server").GetString());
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
                _factory.Sql("UPDATE proxy_server SET server = NULL, port = NULL, username = NULL, password = NULL");
            }
        }
    }
}
