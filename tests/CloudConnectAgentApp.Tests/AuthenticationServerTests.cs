/*
 * Checks the authentication-server endpoints against an LDAP server whose host, port, domain, user
 * and password come from CCA_LDAP_* environment variables. Tests write the one server row with a
 * PUT to ServerId and read it back with a GET. Tests that store a working server send an empty
 * body in finally afterwards. The last test inserts a users row tied to that server through SQL so
 * that its sign-in goes through the server, then deletes the row.
 */
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// The authentication server against the slapd that scripts/services.d/ldap.sh starts (CCA_LDAP_*).
    /// </summary>
    [Collection("Service")]
    public class AuthenticationServerTests
    {
        /// <summary>
        /// Id of the server row the service already holds; a PUT to any other id gets 404, as
        /// ServerIsStoredWholeOrNotAtAll checks.
        /// </summary>
        private const string ServerId = "60000000-0000-0000-0000-000000000001";
        private readonly ServiceFactory _factory;

        public AuthenticationServerTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        private static string Setting(string name)
        {
            // A missing variable throws at once with a hint, so no request goes out with a null
            // field.
            return Environment.GetEnvironmentVariable(name) ?? throw new InvalidOperationException(name + " is not set: run scripts/test.sh.");
        }

        private static object Server(int port)
        {
            // The full body that both the PUT and TestConnection take: an LDAP domain with no
            // transport security at the given port.
            return new { domainName = Setting("CCA_LDAP_DOMAIN"), domainType = "LDAP", security = "None", serverHost = Setting("CCA_LDAP_HOST"), serverPort = port };
        }

        private static Task<HttpResponseMessage> Store(HttpClient client, object server, string id = ServerId)
        {
            // id defaults to ServerId; the admin's id goes in the accountID query.
            return client.PutAsJsonAsync("api/v1/AuthenticationServer/" + id + "?accountID=" + ServiceFactory.AdminId, server);
        }

        [Fact]
        public async Task ServerIsRead()
        {
            HttpClient client = await _factory.SignedInClient();

            JsonElement body = await client.GetFromJsonAsync<JsonElement>("api/v1/AuthenticationServer");
            // results is a single object, not a list, and carries the fixed id.
            Assert.Equal(ServerId, body.GetProperty("results").GetProperty("id").GetString());
        }

        [Fact]
        public async Task ServerIsStoredWholeOrNotAtAll()
        {
            HttpClient client = await _factory.SignedInClient();
            int port = int.Parse(Setting("CCA_LDAP_PORT"));
            try
            {
                // Only domainName and serverHost are sent; the missing type, security and port
                // make the request answer InvalidRequestParameters.
                var partial = await Store(client, new { domainName = Setting("CCA_LDAP_DOMAIN"), serverHost = Setting("CCA_LDAP_HOST") });
                Assert.Equal(ResponseMessage.InvalidRequestParameters, (await partial.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("message").GetString());
                var unknown = await Store(client, Server(port), Guid.NewGuid().ToString());
                Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);

                // The complete body is stored and read back under snake_case keys, with the port
                // as a number.
                Assert.Equal(HttpStatusCode.OK, (await Store(client, Server(port))).StatusCode);
                JsonElement stored = (await client.GetFromJsonAsync<JsonElement>("api/v1/AuthenticationServer")).GetProperty("results");
                Assert.Equal(port, stored.GetProperty("server_port").GetInt32());
                Assert.Equal(Setting("CCA_LDAP_HOST"), stored.GetProperty("server_host").GetString());
            }
            finally
            {
                // Runs even after a failed assertion; its status is not checked.
                await Store(client, new { });
            }
        }

        [Fact]
        public async Task TestConnectionSucceedsOnlyWhereTheServerListens()
        {
            HttpClient client = await _factory.SignedInClient();
            // Port 0 lets the system pick a free port, and stopping the listener leaves nothing
            // listening there, which TestConnection must report as 400.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int freePort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var running = await client.PostAsJsonAsync("api/v1/TestConnection", Server(int.Parse(Setting("CCA_LDAP_PORT"))));
            Assert.Equal(HttpStatusCode.OK, running.StatusCode);
            var nothing = await client.PostAsJsonAsync("api/v1/TestConnection", Server(freePort));
            Assert.Equal(HttpStatusCode.BadRequest, nothing.StatusCode);
        }

        [Fact]
        public async Task ExternalAccountSignsInWithItsLdapPassword()
        {
            HttpClient client = await _factory.SignedInClient();
            byte[] salt = HashGenerator.GenerateSalt();
            // The row that adding an account with AuthenticationServerId (and so no password) makes.
            _factory.Sql("INSERT INTO users (id, authentication_server_id, email_address, full_name, password, username, pin, salt, is_first_time_login, created_by, modified_by, created_on, modified_on, ftp_modified_on) "
                + "VALUES (@id, @server, @email, @name, @password, @username, @pin, @salt, false, @admin, @admin, now(), now(), now())",
                ("id", Guid.NewGuid()), ("server", new Guid(ServerId)), ("email", "ldap@localhost"), ("name", "LDAP user"),
                ("password", HashGenerator.HashText("", salt)), ("username", Setting("CCA_LDAP_USER")), ("pin", HashGenerator.HashText("654321", salt)),
                ("salt", salt), ("admin", new Guid(ServiceFactory.AdminId)));
            try
            {
                // The row's authentication_server_id is ServerId, so the server must be stored
                // before the LDAP user can sign in.
                await Store(client, Server(int.Parse(Setting("CCA_LDAP_PORT"))));

                // The row holds no hash of this LDAP password, so this sign-in can pass only
                // through the configured server.
                await _factory.SignedInClient(Setting("CCA_LDAP_USER"), Setting("CCA_LDAP_PASSWORD"));
                var wrong = await _factory.ApiClient().PostAsJsonAsync("api/v1/Authenticate/Token", new { emailAddressUsername = Setting("CCA_LDAP_USER"), passwordPIN = "Wrong@12345", type = 0 });
                Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
                // A wrong LDAP password still counts as one failed login on the service's own row.
                Assert.Equal(1, _factory.Sql("SELECT failed_login_count FROM users WHERE username = @username", ("username", Setting("CCA_LDAP_USER"))));
                // A PIN is still checked by the service itself.
                await _factory.SignedInClient(Setting("CCA_LDAP_USER"), "654321");
            }
            finally
            {
                // The row is removed before the server is cleared, and both steps run even when an
                // assertion failed.
                _factory.Sql("DELETE FROM users WHERE username = @username", ("username", Setting("CCA_LDAP_USER")));
                await Store(client, new { });
            }
        }
    }
}
