using System.Net.Http.Json;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    [Collection("Service")]
    public class SetupPropertyTests
    {
        private readonly ServiceFactory _factory;

        public SetupPropertyTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public async Task SetupPropertyReadsAdminModeFromTheSetupIni()
        {
            HttpClient client = await _factory.SignedInClient();
            string ini = new Pathfinder().GetSetupIniPath().programFiles;

            JsonElement withoutIni = await client.GetFromJsonAsync<JsonElement>("api/v1/SetupProperty");
            Assert.False(withoutIni.GetProperty("setupProperty").GetProperty("adminMode").GetBoolean());

            Directory.CreateDirectory(Path.GetDirectoryName(ini)!);
            File.WriteAllText(ini, "[" + SetupIniConstants.InstallSettings + "]\n" + SetupIniConstants.AdminModeKey + "=true\n");
            try
            {
                JsonElement withIni = await client.GetFromJsonAsync<JsonElement>("api/v1/SetupProperty");
                Assert.Equal(0, withIni.GetProperty("setupProperty").GetProperty("setupAccess").GetInt32());
                Assert.True(withIni.GetProperty("setupProperty").GetProperty("adminMode").GetBoolean());
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
