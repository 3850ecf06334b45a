/*
 * Checks the data-collection permission endpoint end to end. It seeds an active user row straight
 * into the users table through the shared ServiceFactory, calls the PUT endpoint, then reads the
 * table back to see what was stored. Once the user is marked inactive, the same call must be
 * refused and must leave the column untouched.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace CloudConnectAgentApp.Tests
{
    [Collection("Service")]
    public class DataCollectionTests
    {
        private readonly ServiceFactory _factory;

        public DataCollectionTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public async Task PermissionIsStoredForActiveUsersOnly()
        {
            Guid id = Guid.NewGuid();
            // The row starts with is_first_time_login true, so the later query can show that
            // storing the permission also clears that flag. The new id doubles as created_by and
            // modified_by.
            _factory.Sql("INSERT INTO users (id, email_address, full_name, role, username, is_first_time_login, created_by, modified_by, created_on, modified_on, ftp_modified_on) " +
                         "VALUES (@id, 'dana@example.com', 'Dana', 1, 'dana', true, @id, @id, now(), now(), now())", ("id", id));
            string url = "api/v1/DataCollection/Permission/" + id + "?permission=true";

            var stored = await _factory.ApiClient().PutAsync(url, null);
            Assert.Equal(HttpStatusCode.OK, stored.StatusCode);
            Assert.True((await stored.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("data").GetBoolean());
            // The single SELECT folds two checks into one value: it is true only if the permission
            // was saved and is_first_time_login was cleared.
            Assert.Equal(true, _factory.Sql("SELECT data_collection_permission AND NOT is_first_time_login FROM users WHERE id = @id", ("id", id)));

            // Resetting the permission to false before the second call lets the final check tell
            // whether the refused request still wrote anything.
            _factory.Sql("UPDATE users SET is_active = false, data_collection_permission = false WHERE id = @id", ("id", id));
            Assert.Equal(HttpStatusCode.Unauthorized, (await _factory.ApiClient().PutAsync(url, null)).StatusCode);
            Assert.Equal(false, _factory.Sql("SELECT data_collection_permission FROM users WHERE id = @id", ("id", id)));
        }
    }
}
