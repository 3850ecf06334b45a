/*
 * Drives the DeviceConnection API against a printer that the environment describes through
 * CCA_DEVICE_* variables, and against extra printers that StartPrinter launches for one test.
 * Connect posts a connection request for the admin account. Tests then check three things: the
 * HTTP answer, the registration record read back from the printer through DeviceControlClient, and
 * the devices table through ServiceFactory.Sql. Other tests cover validation of connection names
 * and furigana, the hostname endpoint, and adding printers by address or name with conflict
 * detection against a caller-supplied list. The helpers are public and static so
 * DeviceDiscoveryTests can reuse them.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.Json;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Common.DeviceConnection;
using Microsoft.Extensions.Logging.Abstractions;
using Mivolix.ExtensionServices;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Against the stand-in printer that scripts/services.d/device.sh starts (CCA_DEVICE_*).
    /// </summary>
    [Collection("Service")]
    public class DeviceConnectionTests
    {
        private readonly ServiceFactory _factory;

        public DeviceConnectionTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Reads one setting of the shared printer; for example, Printer("ADDRESS") reads
        /// CCA_DEVICE_ADDRESS. It throws with a hint when the environment was not prepared, instead
        /// of letting a test run against a null host.
        /// </summary>
        public static string Printer(string name)
        {
            return Environment.GetEnvironmentVariable("CCA_DEVICE_" + name)
                ?? throw new InvalidOperationException("CCA_DEVICE_" + name + " is not set: start the services first (see README).");
        }

        /// <summary>
        /// Starts one more stand-in printer (http only) on a loopback address where nothing listens
        /// yet, and returns it with its address once it listens.
        /// </summary>
        public static (Process process, string address) StartPrinter(string modelName)
        {
            // Range(100, 150) yields last octets 100 through 249, and the first one where nothing
            // accepts a connection is taken. First throws InvalidOperationException if every
            // candidate already listens.
            string address = Enumerable.Range(100, 150).Select(last => "127.0.0." + last).First(candidate => !Listens(candidate));
            // The host name is built from the address with dots turned into dashes, so callers can
            // later find this printer by that name in the devices table.
            Process process = Process.Start("/usr/bin/python3", new[] { Path.Combine(ServiceFactory.SourceRoot, "stubs", "Device", "device.py"),
                "--address", address, "--model-name", modelName, "--host-name", "printer-" + address.Replace('.', '-') });
            // SpinUntil returns false after 10 seconds without throwing, so a printer that never
            // comes up is still returned and shows up later as a failed request.
            SpinWait.SpinUntil(() => Listens(address), TimeSpan.FromSeconds(10));
            return (process, address);
        }

        /// <summary>
        /// Counts an address as taken when a TCP connection to port 9090 succeeds. Any
        /// SocketException, whether refused or unreachable, counts as free.
        /// </summary>
        private static bool Listens(string address)
        {
            try
            {
                // The connection only probes the port and is disposed as soon as the method
                // returns.
                using var connection = new TcpClient(address, 9090);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// The connection name and furigana go in the JSON body, while account, hostname and
        /// mode=on go in the query string. The hostname is not escaped, so callers pass it already
        /// in URL form with its scheme.
        /// </summary>
        public static Task<HttpResponseMessage> Connect(HttpClient client, string hostname, string name, string furigana)
        {
            return client.PostAsJsonAsync("api/v1/DeviceConnection?accountId=" + ServiceFactory.AdminId + "&hostname=" + hostname + "&mode=on",
                new { connectionName = name, connectionNameFurigana = furigana });
        }

        [Fact]
        public async Task ConnectRegistersThisServiceOnThePrinterOnceAndSavesIt()
        {
            HttpClient client = await _factory.SignedInClient();
            string hostname = "http://" + Printer("ADDRESS");

            var first = await Connect(client, hostname, "Agent PC", "AgentPC");
            Assert.Equal(HttpStatusCode.OK, first.StatusCode);
            string? name = (await first.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("connectionName").GetString();
            // Reads the registration directly from the printer, keyed by this machine's name, to
            // confirm that the printer itself holds the service's name and port and not only the
            // database.
            CLOUD_ACCESS_ACCOUNT_ENTRY entry = await new DeviceControlClient(hostname, NullLogger.Instance, null!, null!).GetCloudInterfaceInformation(Dns.GetHostName());
            Assert.Equal(name, entry.cloud_agent_name);
            Assert.Equal(AppDetails.PortNumber, entry.cloud_agent_port_number);
            // The database row is matched by the host and model name the printer reports, not by
            // the address used to connect.
            Assert.True((bool)_factory.Sql("SELECT is_kca_connected FROM devices WHERE hostname = @h AND modelname = @m",
                ("h", Printer("HOST_NAME")), ("m", Printer("MODEL_NAME")))!);

            // A second connect under a different name must return the first name, so an existing
            // registration is reused rather than overwritten.
            var again = await Connect(client, hostname, "Another PC", "AnotherPC");
            Assert.Equal(name, (await again.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("connectionName").GetString());

            // An address where no printer answers is expected to produce 405 MethodNotAllowed, not
            // a timeout or a server error.
            var silent = await Connect(client, "http://127.0.0.254", "Agent PC", "AgentPC");
            Assert.Equal(HttpStatusCode.MethodNotAllowed, silent.StatusCode);
        }

        [Fact]
        public async Task ConnectingAgainAddsNoSecondRecordOfThePrinter()
        {
            HttpClient client = await _factory.SignedInClient();
            string hostname = "http://" + Printer("ADDRESS");
            await Connect(client, hostname, "Agent PC", "AgentPC");
            // Counts the rows after the first connect instead of assuming one, since other tests
            // in the collection may already have saved this printer.
            object? records = _factory.Sql("SELECT count(*) FROM devices WHERE hostname = @h", ("h", Printer("HOST_NAME")));

            var again = await Connect(client, hostname, "Agent PC", "AgentPC");
            Assert.Equal(HttpStatusCode.OK, again.StatusCode);
            Assert.Equal(records, _factory.Sql("SELECT count(*) FROM devices WHERE hostname = @h", ("h", Printer("HOST_NAME"))));
        }

        [Fact]
        public async Task ConnectSavesAPrinterThatGivesNoModelName()
        {
            HttpClient client = await _factory.SignedInClient();
            // An empty model name covers a printer that reports none. The process is killed in
            // finally so a failed assertion does not leave it listening.
            var (printer, address) = StartPrinter("");
            try
            {
                var connected = await Connect(client, "http://" + address, "Agent PC", "AgentPC");
                Assert.Equal(HttpStatusCode.OK, connected.StatusCode);
                // Exactly one row under the derived host name shows that the record was saved
                // despite the missing model name.
                Assert.Equal(1L, _factory.Sql("SELECT count(*) FROM devices WHERE hostname = @h", ("h", "printer-" + address.Replace('.', '-'))));
            }
            finally
            {
                printer.Kill();
            }
        }

        [Fact]
        public async Task ConnectRefusesMissingNameAndFullWidthFurigana()
        {
            HttpClient client = await _factory.SignedInClient();
            string hostname = "http://" + Printer("ADDRESS");

            // An empty connection name is rejected outright with 400. Full-width furigana reaches
            // validation and is reported as ParameterFormatIncorrect in the body's type.
            var noName = await Connect(client, hostname, "", "AgentPC");
            Assert.Equal(HttpStatusCode.BadRequest, noName.StatusCode);
            var fullWidth = await Connect(client, hostname, "Agent PC", "ＡｇｅｎｔＰＣ");
            Assert.Equal(ResponseType.ParameterFormatIncorrect, (await fullWidth.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("type").GetString());
        }

        [Fact]
        public async Task FuriganaIsValidOnlyInHalfWidthLettersAndDigits()
        {
            HttpClient client = await _factory.SignedInClient();
            // Each pair is an input and its expected result: half-width Latin letters, digits and
            // half-width katakana pass, while full-width letters and digits and full-width
            // katakana fail.
            foreach (var (furigana, valid) in new[] { ("Agent01", true), ("ｴｰｼﾞｪﾝﾄ", true), ("Ａｇｅｎｔ０１", false), ("エージェント", false) })
            {
                // Escaping keeps the non-ASCII furigana intact in the query string.
                JsonElement body = await client.GetFromJsonAsync<JsonElement>("api/v1/DeviceConnection/ValidateFurigana?furiganaName=" + Uri.EscapeDataString(furigana));
                Assert.Equal(valid, body.GetProperty("isValid").GetBoolean());
            }
        }

        [Fact]
        public async Task HostnameIsThisPcsName()
        {
            HttpClient client = await _factory.SignedInClient();
            JsonElement body = await client.GetFromJsonAsync<JsonElement>("api/v1/DeviceConnection/Hostname");
            Assert.Equal(Dns.GetHostName(), body.GetProperty("hostname").GetString());
        }

        [Fact]
        public async Task AddingAPrinterByAddressSavesItsNameUnlessTheListHasIt()
        {
            HttpClient client = await _factory.SignedInClient();
            // Here hostname is the bare address without a scheme, and the body carries the names
            // the caller already lists, which the endpoint checks for conflicts.
            string url = "api/v1/DeviceConnection/SetDeviceInformation?accountId=" + ServiceFactory.AdminId + "&hostname=" + Printer("ADDRESS");
            // The endpoint reports the host name upper-cased, so the expected value and the
            // database key are upper-cased too.
            string name = Printer("HOST_NAME").ToUpper();

            // "other-printer" matches nothing in the list, so the printer is added and its details
            // come back under data.
            var added = await client.PostAsJsonAsync(url, new[] { "other-printer" });
            Assert.Equal(HttpStatusCode.OK, added.StatusCode);
            JsonElement device = (await added.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("data");
            Assert.Equal(name, device.GetProperty("hostName").GetString());
            Assert.Equal(Printer("MODEL_NAME"), device.GetProperty("modelName").GetString());
            Assert.Equal(1L, _factory.Sql("SELECT count(*) FROM devices WHERE hostname = @h", ("h", name)));

            // Listing the printer's own name turns the same request into a duplicate, which yields
            // 409.
            var duplicate = await client.PostAsJsonAsync(url, new[] { name });
            Assert.Equal(HttpStatusCode.Conflict, duplicate.StatusCode);
        }

        [Fact]
        public async Task AddingAPrinterByNameConflictsOnlyWithThatNameInTheList()
        {
            HttpClient client = await _factory.SignedInClient();
            string url = "api/v1/DeviceConnection/SetDeviceInformation?accountId=" + ServiceFactory.AdminId + "&hostname=";

            // A host name that cannot be resolved fails with 400, even though nothing in the list
            // matches it.
            var unknown = await client.PostAsJsonAsync(url + "no-such-printer.invalid", new[] { "printer", "" });
            Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
            // When the printer is addressed by host name, an upper-cased copy of that name in the
            // list still counts as a match.
            var duplicate = await client.PostAsJsonAsync(url + Printer("HOST_NAME"), new[] { Printer("HOST_NAME").ToUpper() });
            Assert.Equal(HttpStatusCode.Conflict, duplicate.StatusCode);
        }
    }
}
