/*
 * Checks that the SetupProperty endpoints take admin mode from the setup INI, while the setup step
 * is kept in the setup_property table. Each test writes the INI only for the part that needs it
 * and deletes it in finally, because with no INI the service reports no admin mode.
 */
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

        /// <summary>
        /// The same GET is made without and with the INI, so only the file's presence changes
        /// between the two answers.
        /// </summary>
        [Fact]
        public async Task SetupPropertyReadsAdminModeFromTheSetupIni()
        {
            HttpClient client = await _factory.SignedInClient();

            JsonElement withoutIni = await client.GetFromJsonAsync<JsonElement>("api/v1/SetupProperty");
            Assert.False(withoutIni.GetProperty("setupProperty").GetProperty("adminMode").GetBoolean());

            string ini = ServiceFactory.WriteSetupIni(true);
            try
            {
                JsonElement withIni = await client.GetFromJsonAsync<JsonElement>("api/v1/SetupProperty");
                // 0 is the stored step that the other test restores after changing it.
                Assert.Equal(0, withIni.GetProperty("setupProperty").GetProperty("setupAccess").GetInt32());
                Assert.True(withIni.GetProperty("setupProperty").GetProperty("adminMode").GetBoolean());
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public async Task UpdateStoresTheStepAndModeComesFromTheSetupIni()
        {
            HttpClient client = await _factory.SignedInClient();

            // setupAccess is sent as the string "3" and is expected to be stored as the integer 3.
            var updated = await client.PutAsJsonAsync("api/v1/SetupProperty/" + ServiceFactory.AdminId, new { setupAccess = "3" });
            Assert.Equal(System.Net.HttpStatusCode.OK, updated.StatusCode);
            Assert.Equal(3, _factory.Sql("SELECT setup_access FROM setup_property"));
            // Resets the step to 0, the value the first test expects.
            _factory.Sql("UPDATE setup_property SET setup_access = 0");

            // With no INI present, the Mode endpoint answers NotFound.
            Assert.Equal(System.Net.HttpStatusCode.NotFound, (await client.GetAsync("api/v1/SetupProperty/Mode")).StatusCode);
            string ini = ServiceFactory.WriteSetupIni(true);
            try
            {
                JsonElement mode = await client.GetFromJsonAsync<JsonElement>("api/v1/SetupProperty/Mode");
                Assert.True(mode.GetProperty("adminMode").GetBoolean());
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
