/*
 * Integration tests drive the service's e-mail configuration endpoints over HTTP, using clients
 * signed in through the shared ServiceFactory. Results are checked against the database, the SMTP
 * capture in SmtpSink and the service's own Cryptography. Each test signs in as the administrator
 * and may add a role-1 user, by SQL or through the accounts endpoint. It then checks reads,
 * updates, test sends and refusals. The settings row and database are shared with the rest of the
 * collection, so the first and last tests undo their database changes in finally blocks.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Membership in the "Service" collection makes xUnit inject the collection's ServiceFactory
    /// and keeps these tests from running in parallel with other classes of that collection, which
    /// all change the same database.
    /// </summary>
    [Collection("Service")]
    public class EmailConfigurationTests
    {
        /// <summary>
        /// The id the first test expects in the data of the settings read with the administrator's
        /// id.
        /// </summary>
        private const string SettingsId = "40000000-0000-0000-0000-000000000001";
        private readonly ServiceFactory _factory;

        public EmailConfigurationTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        [Fact]
        public async Task SettingsAreReadByAnAdministratorOnly()
        {
            // The administrator's client is used for every request in this test, including the
            // ones with the other user's id.
            HttpClient client = await _factory.SignedInClient();
            Guid user = Guid.NewGuid();
            // The row is inserted with role 1 and no password, so nobody signs in with it; it only
            // gives an existing id that is not the administrator's.
            _factory.Sql("INSERT INTO users (id, email_address, full_name, role, username, created_by, modified_by, created_on, modified_on, ftp_modified_on) " +
                         "VALUES (@id, 'member@localhost', 'Member', 1, 'member', @id, @id, now(), now(), now())", ("id", user));
            try
            {
                JsonElement settings = await client.GetFromJsonAsync<JsonElement>("api/v1/EmailConfiguration/" + ServiceFactory.AdminId);
                Assert.Equal(SettingsId, settings.GetProperty("data").GetProperty("id").GetString());

                // An existing non-administrator id gives Unauthorized while a random unknown id
                // gives NotFound, so the service tells the two cases apart.
                Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/v1/EmailConfiguration/" + user)).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/v1/EmailConfiguration/" + Guid.NewGuid())).StatusCode);
            }
            finally
            {
                // Deleting in finally keeps a failed assertion from leaving the user row behind
                // for later tests in the collection.
                _factory.Sql("DELETE FROM users WHERE id = @id", ("id", user));
            }
        }

        [Fact]
        public async Task AnotherUserCanNotReadChangeOrTestTheSettingsWithTheAdministratorsId()
        {
            HttpClient admin = await _factory.SignedInClient();
            using (SetupIni.AdminMode())
            {
                await _factory.AddAccount(admin, "mailmember", "975310");
            }
            // The member signs in with its own credentials, so the requests below carry a
            // non-administrator identity but name the administrator's id.
            HttpClient member = await _factory.SignedInClient("mailmember", "User@12345");
            string url = "api/v1/EmailConfiguration/" + ServiceFactory.AdminId;
            // A fresh GUID makes the subject unique, so SmtpSink.Received can only match a message
            // sent by this test.
            string subject = "Member test " + Guid.NewGuid();
            var mail = new { message = "SMTP works", subject, receiver = "someone@localhost", textDir = "ltr" };

            Assert.Equal(HttpStatusCode.Unauthorized, (await member.GetAsync(url)).StatusCode);
            // The PUT sends settings that point at the SMTP capture, so an accepted update would
            // have changed the shared settings.
            Assert.Equal(HttpStatusCode.Unauthorized, (await member.PutAsJsonAsync(url, SmtpSink.Settings(SmtpSink.Port))).StatusCode);
            var test = await member.PostAsJsonAsync("api/v1/EmailConfiguration/Test", new { emailConfigurationRequest = SmtpSink.Settings(SmtpSink.Port), sendEmailRequest = mail });
            Assert.Equal(HttpStatusCode.Unauthorized, test.StatusCode);
            // No message with this subject reached the capture, so the refused test call sent
            // nothing.
            Assert.Null(SmtpSink.Received(subject));
        }

        [Fact]
        public async Task StoredPasswordIsEncryptedAndKeptUnlessUpdated()
        {
            HttpClient client = await _factory.SignedInClient();
            string url = "api/v1/EmailConfiguration/" + ServiceFactory.AdminId;
            // isPasswordUpdated true tells the service to store this password; the second PUT
            // below sends a different password with it set to false.
            var settings = new { serverName = SmtpSink.Host, port = SmtpSink.Port, authenticationProtocol = EmailConfigurationConstants.StatusOn, username = "mailer@localhost",
                                 password = "Smtp@secret1", security = EmailConfigurationConstants.SecurityStartTls, isPasswordUpdated = true, validateCertificate = true };

            var stored = await client.PutAsJsonAsync(url, settings);
            Assert.Equal(HttpStatusCode.OK, stored.StatusCode);
            // The PUT answers with the stored password, which is the encrypted form rather than
            // the plain text sent.
            string encrypted = (await stored.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("data").GetProperty("password").GetString()!;
            // The key is Encryption.Key, base64-decoded and read as UTF-16 text, which is the form
            // Cryptography.Decrypt takes here.
            string key = Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key));
            Assert.Equal("Smtp@secret1", new Cryptography().Decrypt(encrypted, key));

            (await client.PutAsJsonAsync(url, settings with { password = "ignored", isPasswordUpdated = false })).EnsureSuccessStatusCode();
            // Before this read, the second PUT sent "ignored" with isPasswordUpdated false, yet
            // the ciphertext is unchanged while the other fields are written again.
            JsonElement read = (await client.GetFromJsonAsync<JsonElement>(url)).GetProperty("data");
            Assert.Equal(encrypted, read.GetProperty("password").GetString());
            // Port is sent as the string SmtpSink.Port and read back as a JSON number.
            Assert.Equal(int.Parse(SmtpSink.Port), read.GetProperty("port").GetInt32());
            Assert.True(read.GetProperty("validateCertificate").GetBoolean());
        }

        [Fact]
        public async Task TestMailArrivesAndAClosedPortFails()
        {
            HttpClient client = await _factory.SignedInClient();
            string subject = "Test " + Guid.NewGuid();
            var mail = new { message = "SMTP works", subject, receiver = "someone@localhost", textDir = "ltr" };

            var sent = await client.PostAsJsonAsync("api/v1/EmailConfiguration/Test", new { emailConfigurationRequest = SmtpSink.Settings(SmtpSink.Port), sendEmailRequest = mail });
            // Success is reported in the data message of the body, which is compared with the
            // service's own ResponseMessage constant.
            Assert.Equal(ResponseMessage.TestEmailConfigurationOK, (await sent.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("data").GetString());
            string received = SmtpSink.Received(subject)!;
            // The capture records the envelope recipient as an X-RcptTo header, and the body is
            // wrapped in a paragraph whose dir attribute comes from textDir.
            Assert.Contains("X-RcptTo: someone@localhost", received);
            Assert.Contains("From: " + EmailConstant.Sender, received);
            Assert.Contains("<p dir='ltr'>SMTP works</p>", received);

            // Port "1" makes the send fail; the failure is also reported in the data message, so
            // this check reads the body, not the status code.
            var failed = await client.PostAsJsonAsync("api/v1/EmailConfiguration/Test", new { emailConfigurationRequest = SmtpSink.Settings("1"), sendEmailRequest = mail });
            Assert.Equal(ResponseMessage.TestEmailConfigurationFailed, (await failed.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("data").GetString());

            // Authentication is switched on but no username or password is given, and the request
            // is refused with BadRequest.
            var noUser = new { serverName = SmtpSink.Host, port = SmtpSink.Port, authenticationProtocol = EmailConfigurationConstants.StatusOn, security = "NONE" };
            var missing = await client.PostAsJsonAsync("api/v1/EmailConfiguration/Test", new { emailConfigurationRequest = noUser, sendEmailRequest = mail });
            Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
        }

        [Fact]
        public async Task AddingAnAccountInAdminModeMailsItsPin()
        {
            HttpClient admin = await _factory.SignedInClient();
            using (SetupIni.AdminMode())
            {
                // Store saves settings that point at the SMTP capture, so the account creation
                // below has a server to mail through.
                await SmtpSink.Store(admin);
                try
                {
                    var response = await admin.PostAsJsonAsync("api/v1/Accounts", new
                    {
                        loggedInUserAccountId = ServiceFactory.AdminId, username = "pinmail", pin = "246813", emailAddress = "pinmail@example.com", fullName = "Pin Mail",
                        password = "User@12345", role = 1, sendEmailRequest = new { message = "Your PIN is 246813", subject = "PIN for pinmail", receiver = "pinmail@example.com" }
                    });

                    // The account request carries its own sendEmailRequest; isEmailSent in the
                    // response and the PIN text in the captured mail both show it was sent.
                    Assert.True((await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("isEmailSent").GetBoolean());
                    Assert.Contains("Your PIN is 246813", SmtpSink.Received("PIN for pinmail"));
                }
                finally
                {
                    // Clearing server_name and port leaves later tests in the collection with no
                    // stored SMTP server.
                    _factory.Sql("UPDATE email_configuration SET server_name = NULL, port = NULL");
                }
            }
        }
    }
}
