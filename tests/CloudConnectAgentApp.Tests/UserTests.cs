/*
 * Covers the account endpoints in admin mode. It checks their effect on the users table, on the
 * local scan accounts kept as .user files under the temporary ProgramData, and on the drop
 * folders. The constructor writes the admin-mode INI before each test and Dispose deletes it; a
 * test that switches to non-admin mode rewrites the same file, so that file is removed too.
 * Accounts are usually added through ServiceFactory.AddAccount with an admin client, then
 * inspected with SQL and LocalAccount.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// The account jobs of UserController, with the installer's setup INI in admin mode.
    /// </summary>
    [Collection("Service")]
    public class UserTests : IDisposable
    {
        private readonly ServiceFactory _factory;
        private readonly string _ini;

        public UserTests(ServiceFactory factory)
        {
            _factory = factory;
            _ini = ServiceFactory.WriteSetupIni(true);
        }

        public void Dispose()
        {
            File.Delete(_ini);
        }

        /// <summary>
        /// Builds an add-account body with a fixed PIN and password; passing null as fullName
        /// produces the request that lacks a required field.
        /// </summary>
        private static object Account(string username, string email, string? fullName = "Some One")
        {
            return new { loggedInUserAccountId = ServiceFactory.AdminId, username, pin = "314159", emailAddress = email, fullName, password = "User@12345", role = 1,
                         sendEmailRequest = new { message = "PIN", subject = "PIN", receiver = email } };
        }

        /// <summary>
        /// Adding "Ursula" stores the username lower-cased and a 64-byte salt. It creates a
        /// disabled local account whose password starts with FTPTags.PasswordPrefix, lists that
        /// account in the scan group file and makes its drop folder. Usernames and email addresses
        /// are compared without regard to case: a repeated username gives UsernameExists, a
        /// repeated email gives EmailAddressExists, and both together give DuplicateEntry.
        /// </summary>
        [Fact]
        public async Task AddAccountCreatesUserLocalAccountAndDropFolderAndRefusesDuplicates()
        {
            HttpClient client = await _factory.SignedInClient();

            var added = await client.PostAsJsonAsync("api/v1/Accounts", Account("Ursula", "ursula@example.com"));
            Assert.Equal(HttpStatusCode.OK, added.StatusCode);
            Guid id = (await added.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("accountId").GetGuid();
            Assert.Equal("ursula", _factory.Sql("SELECT username FROM users WHERE id = @id", ("id", id)));
            // The test expects a 64-byte salt.
            Assert.Equal(64, _factory.Sql("SELECT octet_length(salt) FROM users WHERE id = @id", ("id", id)));
            var (name, account) = _factory.LocalAccount(id);
            Assert.StartsWith(FTPTags.PasswordPrefix, account!["Password"]);
            Assert.Equal("False", account["Enabled"]);
            Assert.Contains(name, File.ReadAllLines(Path.Combine(_factory.Root, "ProgramData", "LocalAccounts", FTPTags.FTPGroup + ".group")));
            Assert.True(Directory.Exists(ServiceFactory.DropFolder(name)));

            var sameUsername = await client.PostAsJsonAsync("api/v1/Accounts", Account("URSULA", "other@example.com"));
            Assert.Equal(HttpStatusCode.Conflict, sameUsername.StatusCode);
            Assert.Equal(ResponseMessage.UsernameExists, await ServiceFactory.Message(sameUsername));
            var sameEmail = await client.PostAsJsonAsync("api/v1/Accounts", Account("other", "Ursula@example.com"));
            Assert.Equal(ResponseMessage.EmailAddressExists, await ServiceFactory.Message(sameEmail));
            var both = await client.PostAsJsonAsync("api/v1/Accounts", Account("ursula", "ursula@example.com"));
            Assert.Equal(ResponseMessage.DuplicateEntry, await ServiceFactory.Message(both));
            // A null fullName is expected to be refused with BadRequest and ParametersMissing.
            var missing = await client.PostAsJsonAsync("api/v1/Accounts", Account("other", "other@example.com", null));
            Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
            Assert.Equal(ResponseMessage.ParametersMissing, await ServiceFactory.Message(missing));
        }

        [Fact]
        public async Task AddAccountRemovesTheUserAgainWhenItsLocalAccountCannotBeMade()
        {
            HttpClient client = await _factory.SignedInClient();
            // The variable is changed in the test process, which also hosts the service, so the
            // service's next look-up of ProgramData sees the blocked path.
            string programData = Environment.GetEnvironmentVariable("ProgramData")!;
            // A plain file stands where a folder is expected, so making the local account under it
            // fails.
            string blocked = Path.Combine(_factory.Root, "not-a-folder");
            File.WriteAllText(blocked, "");
            Environment.SetEnvironmentVariable("ProgramData", blocked);
            try
            {
                var added = await client.PostAsJsonAsync("api/v1/Accounts", Account("victor", "victor@example.com"));
                // The failure is expected to surface as InternalServerError.
                Assert.Equal(HttpStatusCode.InternalServerError, added.StatusCode);
            }
            finally
            {
                // Restored before the assertion below, so that a failing assertion cannot leave
                // later tests with the blocked path.
                Environment.SetEnvironmentVariable("ProgramData", programData);
            }
            // PostgreSQL returns count(*) as bigint, hence the long literal; zero rows means the
            // service removed the user it had just added.
            Assert.Equal(0L, _factory.Sql("SELECT count(*) FROM users WHERE username = 'victor'"));
        }

        /// <summary>
        /// An inactive user inserted straight into the table is left out of the list, and total
        /// matches the number of listed users. After it is activated, asking for the list under its
        /// id is refused even with admin's token.
        /// </summary>
        [Fact]
        public async Task ListAccountsShowsActiveUsersToAnAdminOnly()
        {
            HttpClient client = await _factory.SignedInClient();
            Guid gone = Guid.NewGuid();
            _factory.Sql("INSERT INTO users (id, email_address, full_name, role, username, is_active, created_by, modified_by, created_on, modified_on, ftp_modified_on) " +
                         "VALUES (@id, 'gone@example.com', 'Gone', 1, 'gone', false, @id, @id, now(), now(), now())", ("id", gone));

            JsonElement list = await client.GetFromJsonAsync<JsonElement>("api/v1/Accounts/" + ServiceFactory.AdminId);
            var ids = list.GetProperty("results").EnumerateArray().Select(user => user.GetProperty("id").GetGuid()).ToList();
            Assert.Contains(Guid.Parse(ServiceFactory.AdminId), ids);
            Assert.DoesNotContain(gone, ids);
            // total must equal the number of entries returned, so every active user fits on the
            // one page.
            Assert.Equal(ids.Count, list.GetProperty("total").GetInt32());

            _factory.Sql("UPDATE users SET is_active = true WHERE id = @id", ("id", gone));
            var refused = await client.GetAsync("api/v1/Accounts/" + gone);
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
            // The inserted row is deleted so that later lists do not include it.
            _factory.Sql("DELETE FROM users WHERE id = @id", ("id", gone));
        }

        /// <summary>
        /// An id with no user gives NotFound rather than an empty result.
        /// </summary>
        [Fact]
        public async Task GetAccountReturnsTheUserOrNotFound()
        {
            HttpClient client = await _factory.SignedInClient();

            JsonElement account = await client.GetFromJsonAsync<JsonElement>("api/v1/Account/" + ServiceFactory.AdminId);
            Assert.Equal("admin", account.GetProperty("result").GetProperty("username").GetString());

            var unknown = await client.GetAsync("api/v1/Account/" + Guid.NewGuid());
            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        }

        /// <summary>
        /// The raw stored values of password and pin, read from the table, must not appear anywhere
        /// in the list or in the single-account reply.
        /// </summary>
        [Fact]
        public async Task AccountsAreShownWithoutTheirHashes()
        {
            HttpClient client = await _factory.SignedInClient();
            string list = await client.GetStringAsync("api/v1/Accounts/" + ServiceFactory.AdminId);
            string account = await client.GetStringAsync("api/v1/Account/" + ServiceFactory.AdminId);

            foreach (string column in new[] { "password", "pin" })
            {
                string hash = (string)_factory.Sql("SELECT " + column + " FROM users WHERE username = 'admin'")!;
                Assert.DoesNotContain(hash, list);
                Assert.DoesNotContain(hash, account);
            }
        }

        /// <summary>
        /// The new PIN must be exactly six digits. A panel sign-in with it is refused, which shows
        /// that no user has that PIN yet.
        /// </summary>
        [Fact]
        public async Task NewPINIsSixDigitsThatNoUserHas()
        {
            HttpClient client = await _factory.SignedInClient();

            string pin = (await client.GetFromJsonAsync<JsonElement>("api/v1/Accounts/PIN")).GetProperty("value").GetString()!;

            Assert.Matches("^[0-9]{6}$", pin);
            var signIn = await _factory.ApiClient().PostAsJsonAsync("api/v1/Authenticate/Token", new { passwordPIN = pin, type = 1 });
            Assert.Equal(HttpStatusCode.Unauthorized, signIn.StatusCode);
            // The refused PIN counted as a device failure, so the counter is cleared to keep later
            // tests away from the five-failure lock.
            _factory.Sql("UPDATE system_information SET failed_login_count = 0, first_failed_login_on = NULL");
        }

        [Fact]
        public async Task ComparePasswordTellsRightFromWrong()
        {
            HttpClient client = await _factory.SignedInClient();
            // The password is posted as a JSON string body to this route.
            string url = "api/v1/Accounts/" + ServiceFactory.AdminId + "/Password";

            // The password travels in the body, not in the address.
            JsonElement right = await (await client.PostAsJsonAsync(url, ServiceFactory.AdminPassword)).Content.ReadFromJsonAsync<JsonElement>();
            Assert.True(right.GetProperty("success").GetBoolean());
            JsonElement wrong = await (await client.PostAsJsonAsync(url, "Wrong@12345")).Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(ResponseMessage.IncorrectPasswordOrPIN, wrong.GetProperty("message").GetString());
        }

        /// <summary>
        /// Renaming "walter" to "Walt" stores "walt" and removes an older local account and drop
        /// folder named after the old username. The account named by the transformed id still
        /// exists with its folder. Renaming to "admin" is refused as UsernameExists.
        /// </summary>
        [Fact]
        public async Task UpdateAccountChangesUsernameAndReplacesAnAccountNamedAfterTheOldUsername()
        {
            HttpClient client = await _factory.SignedInClient();
            Guid id = await _factory.AddAccount(client, "walter", "271828");
            // An account of an earlier version, named after the username.
            FTPManager.CreateFTPUser("walter", "Old@12345");
            FTPManager.CreateFTPFolder("walter");
            // Only the username changes between the two updates; the other fields match the
            // account as added.
            object Update(string username) => new { loggedInUserAccountId = ServiceFactory.AdminId, username, pin = "271828", emailAddress = "walter@example.com",
                                                   fullName = "Walter W", password = "User@12345", role = 1 };

            var updated = await client.PutAsJsonAsync("api/v1/Accounts/" + id, Update("Walt"));
            Assert.Equal(HttpStatusCode.OK, updated.StatusCode);
            Assert.Equal("walt", _factory.Sql("SELECT username FROM users WHERE id = @id", ("id", id)));
            Assert.Null(_factory.LocalAccount("walter").properties);
            Assert.False(Directory.Exists(ServiceFactory.DropFolder("walter")));
            var (name, account) = _factory.LocalAccount(id);
            Assert.NotNull(account);
            Assert.True(Directory.Exists(ServiceFactory.DropFolder(name)));

            var taken = await client.PutAsJsonAsync("api/v1/Accounts/" + id, Update("admin"));
            Assert.Equal(HttpStatusCode.Conflict, taken.StatusCode);
            Assert.Equal(ResponseMessage.UsernameExists, await ServiceFactory.Message(taken));
        }

        /// <summary>
        /// Runs FTPManager directly without the service. Renaming moves the .user file to the new
        /// name and carries the drop folder with its scan file along, leaving no folder under the
        /// old name.
        /// </summary>
        [Fact]
        public void RenamingALocalAccountMovesItsDropFolderWithTheScansInIt()
        {
            FTPManager.CreateFTPUser("rita", "Old@12345");
            FTPManager.CreateFTPFolder("rita");
            File.WriteAllText(Path.Combine(ServiceFactory.DropFolder("rita"), "scan_001.pdf"), "scan");

            Assert.True(FTPManager.UpdateFTPUsername("rita", "ritaw"));
            Assert.Null(_factory.LocalAccount("rita").properties);
            Assert.NotNull(_factory.LocalAccount("ritaw").properties);
            Assert.False(Directory.Exists(ServiceFactory.DropFolder("rita")));
            Assert.Equal("scan", File.ReadAllText(Path.Combine(ServiceFactory.DropFolder("ritaw"), "scan_001.pdf")));
        }

        /// <summary>
        /// After the switch to non-admin mode, a user's update of its own account is accepted even
        /// though the body has no security answer.
        /// </summary>
        [Fact]
        public async Task UpdateWithoutAdminModeTakesARequestWithoutSecurityAnswer()
        {
            Guid id = await _factory.AddAccount(await _factory.SignedInClient(), "sybil", "161803");
            HttpClient client = await _factory.SignedInClient("sybil", "User@12345");
            // Rewrites the INI at the path the constructor used, so Dispose still deletes it.
            ServiceFactory.WriteSetupIni(false);

            var updated = await client.PutAsJsonAsync("api/v1/Accounts/" + id, new { loggedInUserAccountId = id.ToString(), username = "sybil", pin = "161803",
                                                                                   emailAddress = "sybil@example.com", fullName = "Sybil S", password = "User@12345", role = 1 });
            Assert.Equal(HttpStatusCode.OK, updated.StatusCode);
        }

        /// <summary>
        /// The signed-in user otto may update its own account only while keeping role 1. Asking for
        /// role 0 is refused even when the body names admin as the caller. Unlocking, deleting and
        /// listing other accounts are refused under admin's id in the route, and the other user
        /// stays active.
        /// </summary>
        [Fact]
        public async Task AUserActsOnlyOnItsOwnAccountWhateverTheRouteOrBodyNames()
        {
            HttpClient admin = await _factory.SignedInClient();
            Guid other = await _factory.AddAccount(admin, "ida", "112358");
            Guid id = await _factory.AddAccount(admin, "otto", "132134");
            HttpClient client = await _factory.SignedInClient("otto", "User@12345");
            object Update(string loggedIn, int role) => new { loggedInUserAccountId = loggedIn, username = "otto", pin = "132134", emailAddress = "otto@example.com",
                                                             fullName = "Otto", password = "User@12345", role };

            Assert.Equal(HttpStatusCode.Unauthorized, (await client.PutAsJsonAsync("api/v1/Accounts/" + id, Update(id.ToString(), 0))).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.PutAsJsonAsync("api/v1/Accounts/" + id, Update(ServiceFactory.AdminId, 0))).StatusCode);
            // Only the update that keeps role 1 succeeds, and the stored role stays 1.
            Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync("api/v1/Accounts/" + id, Update(id.ToString(), 1))).StatusCode);
            Assert.Equal(1, _factory.Sql("SELECT role FROM users WHERE id = @id", ("id", id)));

            var unlock = await client.PutAsJsonAsync("api/v1/Accounts/" + ServiceFactory.AdminId + "/Unlock", new { lockedAccountId = other.ToString() });
            Assert.Equal(HttpStatusCode.Unauthorized, unlock.StatusCode);
            var delete = await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "api/v1/Accounts/" + ServiceFactory.AdminId) { Content = JsonContent.Create(new[] { other.ToString() }) });
            Assert.Equal(HttpStatusCode.Unauthorized, delete.StatusCode);
            Assert.Equal(true, _factory.Sql("SELECT is_active FROM users WHERE id = @id", ("id", other)));
            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/v1/Accounts/" + ServiceFactory.AdminId)).StatusCode);
        }

        /// <summary>
        /// An account with an authenticationServerId and no password can be added and then updated.
        /// </summary>
        [Fact]
        public async Task AccountOfTheAuthenticationServerIsAddedAndUpdatedWithoutPassword()
        {
            HttpClient client = await _factory.SignedInClient();
            object Account(string fullName) => new { loggedInUserAccountId = ServiceFactory.AdminId, username = "lars", pin = "577215", emailAddress = "lars@example.com", fullName,
                                                     authenticationServerId = "60000000-0000-0000-0000-000000000001", role = 1, sendEmailRequest = new { message = "PIN", subject = "PIN", receiver = "lars@example.com" } };

            var added = await client.PostAsJsonAsync("api/v1/Accounts", Account("Lars"));
            Assert.Equal(HttpStatusCode.OK, added.StatusCode);
            Guid id = (await added.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("accountId").GetGuid();
            Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync("api/v1/Accounts/" + id, Account("Lars L"))).StatusCode);
        }

        /// <summary>
        /// A delete under the user's own id in the route is refused. Under admin's id it succeeds
        /// and leaves the row in place with is_active false, while the local account file and the
        /// drop folder are removed.
        /// </summary>
        [Fact]
        public async Task DeleteAccountsRemovesThemWithLocalAccountsAndFolders()
        {
            HttpClient client = await _factory.SignedInClient();
            Guid id = await _factory.AddAccount(client, "doris", "141421");
            string name = _factory.LocalAccount(id).name;

            var byUser = await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "api/v1/Accounts/" + id) { Content = JsonContent.Create(new[] { id.ToString() }) });
            Assert.Equal(HttpStatusCode.Unauthorized, byUser.StatusCode);

            var deleted = await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "api/v1/Accounts/" + ServiceFactory.AdminId) { Content = JsonContent.Create(new[] { id.ToString() }) });
            Assert.Equal(HttpStatusCode.OK, deleted.StatusCode);
            Assert.Equal(false, _factory.Sql("SELECT is_active FROM users WHERE id = @id", ("id", id)));
            Assert.Null(_factory.LocalAccount(name).properties);
            Assert.False(Directory.Exists(ServiceFactory.DropFolder(name)));
        }

        /// <summary>
        /// Deletion is expected to succeed and remove the drop folder even when it still holds a
        /// scan file.
        /// </summary>
        [Fact]
        public async Task DeleteAccountsRemovesAnAccountWhoseDropFolderHoldsAScan()
        {
            HttpClient client = await _factory.SignedInClient();
            Guid id = await _factory.AddAccount(client, "dora", "173205");
            string name = _factory.LocalAccount(id).name;
            File.WriteAllText(Path.Combine(ServiceFactory.DropFolder(name), "scan_001.pdf"), "scan");

            var deleted = await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "api/v1/Accounts/" + ServiceFactory.AdminId) { Content = JsonContent.Create(new[] { id.ToString() }) });
            Assert.Equal(HttpStatusCode.OK, deleted.StatusCode);
            Assert.Equal(false, _factory.Sql("SELECT is_active FROM users WHERE id = @id", ("id", id)));
            Assert.Null(_factory.LocalAccount(name).properties);
            Assert.False(Directory.Exists(ServiceFactory.DropFolder(name)));
        }
    }
}
