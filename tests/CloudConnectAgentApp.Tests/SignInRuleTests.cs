/*
 * Covers the sign-in lockouts and PIN sign-in at the printer's panel. Failed password sign-ins are
 * counted per user in users, and failed panel PINs are counted for the whole device in
 * system_information. The constructor writes an admin-mode INI and Dispose deletes it, so each
 * test starts in admin mode. Tests that rewrite the INI reuse the same path, so Dispose removes
 * that file as well.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Locks after failed sign-ins, and sign-in at the printer's panel with a PIN.
    /// </summary>
    [Collection("Service")]
    public class SignInRuleTests : IDisposable
    {
        private readonly ServiceFactory _factory;
        private readonly string _ini;

        public SignInRuleTests(ServiceFactory factory)
        {
            _factory = factory;
            // xUnit builds a new instance for each test, so this INI is written before every test
            // in the class.
            _ini = ServiceFactory.WriteSetupIni(true);
        }

        public void Dispose()
        {
            File.Delete(_ini);
        }

        /// <summary>
        /// Each call uses a fresh client with only the API key and no bearer token. The tests pass
        /// type 0 for a username and password, and type 1 with a null username for a PIN at the
        /// panel.
        /// </summary>
        private Task<HttpResponseMessage> SignIn(string? username, string passwordPIN, int type = 0)
        {
            return _factory.ApiClient().PostAsJsonAsync("api/v1/Authenticate/Token", new { emailAddressUsername = username, passwordPIN, type });
        }

        [Fact]
        public async Task FiveWrongPasswordsWithinTwoMinutesLockTheAccountUntilAnAdminUnlocksIt()
        {
            HttpClient admin = await _factory.SignedInClient();
            Guid id = await _factory.AddAccount(admin, "lena", "404404");
            // Four failures that began three minutes ago count no more: this one starts anew.
            _factory.Sql("UPDATE users SET failed_login_count = 4, first_failed_login_on = @at WHERE id = @id", ("at", DateTime.Now.AddMinutes(-3)), ("id", id));
            // This failure starts a new count at 1 instead of raising the old count to 5.
            Assert.Equal(HttpStatusCode.Unauthorized, (await SignIn("lena", "Wrong@12345")).StatusCode);
            Assert.Equal(1, _factory.Sql("SELECT failed_login_count FROM users WHERE id = @id", ("id", id)));

            // Attempts 2 to 4 bring the count to four failures, so the next one, the fifth, locks
            // the account.
            for (int attempt = 2; attempt < 5; attempt++)
            {
                Assert.Equal(HttpStatusCode.Unauthorized, (await SignIn("lena", "Wrong@12345")).StatusCode);
            }
            var locked = await SignIn("lena", "Wrong@12345");
            Assert.Equal(HttpStatusCode.Locked, locked.StatusCode);
            // In admin mode the lock message is prefixed with the admin mode key in brackets.
            Assert.Equal("[" + SetupIniConstants.AdminModeKey + "]" + ResponseMessage.AccountLocked, await ServiceFactory.Message(locked));

            // Outside admin mode, even the right password is refused while the account is locked,
            // and the message has no prefix.
            ServiceFactory.WriteSetupIni(false);
            var stillLocked = await SignIn("lena", "User@12345");
            Assert.Equal(HttpStatusCode.Locked, stillLocked.StatusCode);
            Assert.Equal(ResponseMessage.AccountLocked, await ServiceFactory.Message(stillLocked));

            // The admin names itself in the route and the locked user in the body; after the
            // unlock the right password signs in again.
            var unlock = await admin.PutAsJsonAsync("api/v1/Accounts/" + ServiceFactory.AdminId + "/Unlock", new { lockedAccountId = id.ToString() });
            Assert.Equal(HttpStatusCode.OK, unlock.StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await SignIn("lena", "User@12345")).StatusCode);
        }

        [Fact]
        public async Task FiveWrongPINsAtThePanelLockTheDevice()
        {
            // A five-digit PIN is refused with BadRequest before it is counted as a failed PIN.
            Assert.Equal(HttpStatusCode.BadRequest, (await SignIn(null, "12345", 1)).StatusCode);
            // Four wrong PINs are counted already (a PIN of another format above was not).
            _factory.Sql("UPDATE system_information SET failed_login_count = 4, first_failed_login_on = @at", ("at", DateTime.Now));
            try
            {
                // This is the fifth wrong PIN, so it locks the device and answers with
                // SystemLocked.
                var locked = await SignIn(null, "000001", 1);
                Assert.Equal(HttpStatusCode.Locked, locked.StatusCode);
                Assert.Equal(ResponseMessage.SystemLocked, await ServiceFactory.Message(locked));
                // The device lock also blocks a normal sign-in with admin's right password.
                Assert.Equal(HttpStatusCode.Locked, (await SignIn("admin", ServiceFactory.AdminPassword)).StatusCode);
            }
            finally
            {
                // Clears the device lock and its counters so that no later sign-in is blocked.
                _factory.Sql("UPDATE system_information SET is_lock = false, failed_login_count = 0, first_failed_login_on = NULL, locked_on = NULL");
            }
        }

        [Fact]
        public async Task PINSignInAtThePanelGivesTokenAndTheEncryptedDropFolderAccount()
        {
            // Signing in at the panel with the new user's PIN returns a token and an encrypted
            // destination. The destination is decrypted with FTPDestinationKey, read from Base64
            // as UTF-16 text, and with the returned vector. The resulting JSON must name the
            // user's local scan account with the password kept in its .user file, and the drop
            // folder must exist.
            Guid id = await _factory.AddAccount(await _factory.SignedInClient(), "paula", "802413");

            var signIn = await SignIn(null, "802413", 1);
            Assert.Equal(HttpStatusCode.OK, signIn.StatusCode);
            JsonElement body = await signIn.Content.ReadFromJsonAsync<JsonElement>();
            Assert.False(string.IsNullOrEmpty(body.GetProperty("token").GetString()));
            JsonElement destination = body.GetProperty("destinationInfoResponseModel");
            string json = new Cryptography().Decrypt(destination.GetProperty("encryptedValue").GetString(),
                Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.FTPDestinationKey)), destination.GetProperty("vectorValue").GetString()!);
            JsonElement ftp = JsonDocument.Parse(json).RootElement;
            var (name, account) = _factory.LocalAccount(id);
            Assert.Equal(FTPTags.FTPDestination, ftp.GetProperty("DestinationMethod").GetString());
            Assert.Equal(name, ftp.GetProperty("Username").GetString());
            Assert.Equal(account!["Password"], ftp.GetProperty("Password").GetString());
            Assert.True(Directory.Exists(ServiceFactory.DropFolder(name)));
        }
    }
}
