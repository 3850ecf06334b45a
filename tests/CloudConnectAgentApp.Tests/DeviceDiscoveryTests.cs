/*
 * Checks the DeviceDiscovery endpoint against SNMP agents run by the environment (CCA_SNMP_*
 * variables), against one more snmpd started inside a test, and against printers saved through
 * DeviceConnectionTests.Connect. Discovery needs a setup ini file: without it the endpoint answers
 * 500, so tests write the file first and delete it in finally. Entries flagged isDBRecord come
 * from the devices table, and filtering on that flag separates them from devices found on the
 * network.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text.Json;
using CloudConnectAgentApp.Common;
using Columbus;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Against the SNMP agents of scripts/services.d/snmpd.sh (CCA_SNMP_*) and the stand-in printer.
    /// </summary>
    [Collection("Service")]
    public class DeviceDiscoveryTests
    {
        private readonly ServiceFactory _factory;

        public DeviceDiscoveryTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public async Task DiscoveryListsThePrinterThatAnswersSnmpWithItsBrandAndType()
        {
            HttpClient client = await _factory.SignedInClient();
            var withoutSetup = await client.GetAsync("api/v1/DeviceDiscovery");
            // This request must come before the ini file is written; writing the file first would
            // hide the 500.
            Assert.Equal(HttpStatusCode.InternalServerError, withoutSetup.StatusCode);

            // programFiles is where the service looks for the file, and its directory may not
            // exist yet, hence CreateDirectory.
            string ini = new Pathfinder().GetSetupIniPath().programFiles;
            Directory.CreateDirectory(Path.GetDirectoryName(ini)!);
            // Only the section header is written, which is enough for discovery to run.
            File.WriteAllText(ini, "[" + SetupIniConstants.InstallSettings + "]\n");
            try
            {
                JsonElement body = await client.GetFromJsonAsync<JsonElement>("api/v1/DeviceDiscovery");
                // Drops saved records so that Single below proves exactly one device answered on
                // the network.
                var devices = body.GetProperty("devices").EnumerateArray().Where(device => !device.GetProperty("isDBRecord").GetBoolean()).ToList();

                JsonElement printer = Assert.Single(devices);
                Assert.Equal(Environment.GetEnvironmentVariable("CCA_SNMP_MODEL_NAME"), printer.GetProperty("modelName").GetString());
                Assert.Equal(Environment.GetEnvironmentVariable("CCA_SNMP_HOST_NAME"), printer.GetProperty("hostName").GetString());
                Assert.Equal("Jalrovik", printer.GetProperty("deviceBrand").GetString());
                Assert.Equal("Printer", printer.GetProperty("deviceType").GetString());
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public async Task DiscoveryTakesTheTypeFromTheWordAfterTwoSpaces()
        {
            HttpClient client = await _factory.SignedInClient();
            string folder = _factory.Root;
            int port;
            // Binding UDP port 0 lets the OS choose a free port. The socket is closed at once so
            // snmpd can bind that port.
            using (var free = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                port = ((IPEndPoint)free.Client.LocalEndPoint!).Port;
            }
            // The sysDescr value separates its two words with two spaces, the format this test is
            // about. The read-only community is limited to loopback.
            File.WriteAllText(Path.Combine(folder, "snmpd.conf"), $"agentAddress udp:127.0.0.1:{port}\nrocommunity public 127.0.0.0/8\nsysDescr KM-T300  P300\nsysName spaced-printer\n");
            // -f keeps snmpd in the foreground so Kill ends it, -C skips the default configuration
            // files, and -Lf writes the log into the test folder.
            var start = new ProcessStartInfo("/usr/sbin/snmpd", new[] { "-f", "-C", "-c", Path.Combine(folder, "snmpd.conf"), "-Lf", Path.Combine(folder, "snmpd.log") });
            // Points snmpd's persistent state at the test folder rather than a system location.
            start.Environment["SNMP_PERSISTENT_DIR"] = folder;
            string? targets = Environment.GetEnvironmentVariable("COLUMBUS_SNMP_TARGETS");
            // Aims discovery at the new agent only. The previous value is saved here and restored
            // in finally so other tests keep their targets.
            Environment.SetEnvironmentVariable("COLUMBUS_SNMP_TARGETS", "127.0.0.1:" + port);
            string ini = ServiceFactory.WriteSetupIni(false);
            using Process agent = Process.Start(start)!;
            try
            {
                // Polls DeviceDiscoverer directly up to 50 times, 100 ms apart (about five
                // seconds), until the agent answers. If it never answers, the loop just ends and
                // the lookup below fails.
                for (int tries = 0; tries < 50 && !await new DeviceDiscoverer().GetNetworkDevices(new SNMPSettings(), CancellationToken.None).AnyAsync(); tries++)
                {
                    await Task.Delay(100);
                }
                JsonElement body = await client.GetFromJsonAsync<JsonElement>("api/v1/DeviceDiscovery");
                // Picks the device by its sysName, since the answer can also contain saved
                // records.
                JsonElement printer = body.GetProperty("devices").EnumerateArray().Single(device => device.GetProperty("hostName").GetString() == "spaced-printer");
                Assert.Equal("Printer", printer.GetProperty("deviceType").GetString());
            }
            finally
            {
                agent.Kill();
                Environment.SetEnvironmentVariable("COLUMBUS_SNMP_TARGETS", targets);
                File.Delete(ini);
            }
        }

        [Fact]
        public async Task ManuallyAddedListsTheSavedPrintersThatAnswerWithTheirConnection()
        {
            HttpClient client = await _factory.SignedInClient();
            var connect = await DeviceConnectionTests.Connect(client, "http://" + DeviceConnectionTests.Printer("ADDRESS"), "Agent PC", "AgentPC");
            string? name = (await connect.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("connectionName").GetString();
            // Inserts a saved printer, created by the admin, whose host name cannot resolve. The
            // values follow the column order of the devices table.
            _factory.Sql("INSERT INTO devices VALUES (@id, 'KM-T100 MFP', 'no-such-printer.invalid', 'Jalrovik', 'MFP', true, @by, now())",
                ("id", Guid.NewGuid()), ("by", Guid.Parse(ServiceFactory.AdminId)));

            // The type parameter is sent as the integer value of DeviceList.ManuallyAdded.
            JsonElement body = await client.GetFromJsonAsync<JsonElement>("api/v1/DeviceDiscovery?type=" + (int)DeviceList.ManuallyAdded);
            var devices = body.GetProperty("devices").EnumerateArray().ToList();

            // The reachable printer must show as connected, with the connection name that Connect
            // returned. The unreachable saved one must be missing from the list.
            JsonElement printer = devices.First(device => device.GetProperty("hostName").GetString() == DeviceConnectionTests.Printer("HOST_NAME"));
            Assert.True(printer.GetProperty("isConnected").GetBoolean());
            Assert.Equal(name, printer.GetProperty("deviceConnection").GetString());
            Assert.DoesNotContain(devices, device => device.GetProperty("hostName").GetString() == "no-such-printer.invalid");
        }
    }
}
