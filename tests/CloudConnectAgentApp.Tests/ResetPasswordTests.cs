/*
 * Drives the password-reset and security-question endpoints of the running service over HTTP, and
 * checks or seeds the admin row directly with SQL through ServiceFactory. Each test plants state
 * in admin's row, such as a reset code with a chosen timestamp or a hashed security answer, and
 * clears it again in a finally block. This matters because every class in the "Service" collection
 * shares one factory and one database. Admin mode is turned on by SetupIni.AdminMode, whose
 * disposal deletes the INI again. Tests that change admin's password end by signing in with the
 * default password, which throws if the restore did not work.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Shares the single ServiceFactory fixture with the other classes of this collection, so xUnit
    /// runs them one after another against the same database and temporary folders.
    /// </summary>
    [Collection("Service")]
    public class ResetPasswordTests
    {
        /// <summary>
        /// The code StoreLink writes into password_reset_link and the tests put into the route; in
        /// the first test it is also the code the request proposes, which the service is expected
        /// to replace with its own.
        /// </summary>
        private const string Code = "ResetCode4711";
        private readonly ServiceFactory _factory;

        /// <summary>
        /// xUnit injects the collection fixture, so every test instance uses the same service and
        /// database.
        /// </summary>
        public ResetPasswordTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// The same request is sent three times: outside admin mode, in admin mode with no SMTP
        /// server, and in admin mode with the sink's SMTP settings stored.
        /// </summary>
        [Fact]
        public async Task ResetLinkIsMailedInAdminModeOnlyWhenSmtpIsSet()
        {
            HttpClient client = _factory.ApiClient();
            // A fresh subject per run lets SmtpSink.Received pick this message out of the maildir,
            // which still holds messages from earlier tests.
            string subject = "Reset " + Guid.NewGuid();
            var request = new { encryptedCode = Code, sendEmailRequest = new { message = "Dear %1, open the link reset/" + Code, subject, receiver = "admin@localhost" } };

            // Before admin mode is switched on, the test expects the reply's response field to
            // carry admin's account id.
            JsonElement outside = await (await client.PutAsJsonAsync("api/v1/Authenticate/ResetPassword", request)).Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(ServiceFactory.AdminId, outside.GetProperty("response").GetString());

            using (SetupIni.AdminMode())
            {
                try
                {
                    // With server_name cleared, the email settings count as unset, and the reset
                    // is expected to fail with type SMTPSettingsNotSet rather than try to send.
                    _factory.Sql("UPDATE email_configuration SET server_name = NULL");
                    var notSet = await client.PutAsJsonAsync("api/v1/Authenticate/ResetPassword", request);
                    Assert.Equal(ResponseType.SMTPSettingsNotSet, (await notSet.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("type").GetString());

                    // Storing the settings needs an admin token, so a signed-in client is made;
                    // Store throws if the PUT does not succeed.
                    await SmtpSink.Store(await _factory.SignedInClient());
                    var sent = await client.PutAsJsonAsync("api/v1/Authenticate/ResetPassword", request);
                    // The service makes the code of the link and mails it in place of the one requested.
                    string stored = (string)_factory.Sql("SELECT password_reset_link FROM users WHERE username = 'admin'")!;
                    // The code the service stored must differ from the proposed one.
                    Assert.NotEqual(Code, stored);
                    // The stored code may travel only by mail, so the HTTP reply must not contain
                    // it.
                    Assert.DoesNotContain(stored, await sent.Content.ReadAsStringAsync());
                    // The "%1" placeholder is expected to be filled with admin's full name, and
                    // the link to end with the stored code rather than with Code.
                    Assert.Contains("Dear Administrator, open the link reset/" + stored, SmtpSink.Received(subject));
                }
                finally
                {
                    // Clears the link so the later StoreLink tests start from a row with no reset
                    // code.
                    _factory.Sql("UPDATE users SET password_reset_link = NULL, password_reset_link_validity = NULL WHERE username = 'admin'");
                }
            }
        }

        /// <summary>
        /// The two timestamps lie one minute on either side of the 30-minute limit: at 29 minutes
        /// old the link still checks as valid, and at 31 minutes old it is reported as
        /// ExpiredRequest.
        /// </summary>
        [Fact]
        public async Task ResetLinkIsValidForThirtyMinutes()
        {
            HttpClient client = _factory.ApiClient();
            try
            {
                // The validity column holds the moment the link was stored, not its end, so the
                // age is set by moving that moment into the past.
                StoreLink(DateTime.Now.AddMinutes(-29));
                JsonElement valid = await client.GetFromJsonAsync<JsonElement>("api/v1/Authenticate/ResetPassword/" + Code);
                Assert.True(valid.GetProperty("response").GetBoolean());

                StoreLink(DateTime.Now.AddMinutes(-31));
                var expired = await client.GetAsync("api/v1/Authenticate/ResetPassword/" + Code);
                Assert.Equal(ResponseMessage.ExpiredRequest, (await expired.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("message").GetString());
            }
            finally
            {
                _factory.Sql("UPDATE users SET password_reset_link = NULL, password_reset_link_validity = NULL WHERE username = 'admin'");
            }
        }

        /// <summary>
        /// A PUT with a new password through an expired link must be refused with BadRequest.
        /// </summary>
        [Fact]
        public async Task ExpiredLinkSetsNoPassword()
        {
            using (SetupIni.AdminMode())
            {
                try
                {
                    StoreLink(DateTime.Now.AddMinutes(-31));
                    var expired = await _factory.ApiClient().PutAsJsonAsync("api/v1/Authenticate/ResetPassword/" + Code, "New@12345");
                    Assert.Equal(HttpStatusCode.BadRequest, expired.StatusCode);
                }
                finally
                {
                    _factory.Sql("UPDATE users SET password_reset_link = NULL, password_reset_link_validity = NULL WHERE username = 'admin'");
                }
            }
            // Signing in with the default password throws if the expired link changed it anyway.
            await _factory.SignedInClient();
        }

        /// <summary>
        /// A fresh link sets the new password once, and the changed password is proven by signing
        /// in with it. A second use of the same code is then refused. Setting the current password
        /// again through InitializeResetPassword is refused with OldAndNewPasswordAreSame.
        /// </summary>
        [Fact]
        public async Task LinkSetsTheNewPasswordOnceAndTheSamePasswordIsRefused()
        {
            HttpClient client = _factory.ApiClient();
            // The password goes in the query string, so each value appended to this prefix is
            // escaped with Uri.EscapeDataString.
            string initialize = "api/v1/Authenticate/ResetPassword/InitializeResetPassword?accountId=" + ServiceFactory.AdminId + "&password=";
            using (SetupIni.AdminMode())
            {
                try
                {
                    // A timestamp of now puts the link well inside its 30-minute window.
                    StoreLink(DateTime.Now);
                    Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync("api/v1/Authenticate/ResetPassword/" + Code, "New@12345")).StatusCode);
                    // From here on the client carries admin's token, so the restore in finally
                    // runs as the signed-in admin.
                    client = await _factory.SignedInClient("admin", "New@12345");
                    Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsJsonAsync("api/v1/Authenticate/ResetPassword/" + Code, "Other@12345")).StatusCode);

                    var same = await client.PutAsync(initialize + Uri.EscapeDataString("New@12345"), null);
                    Assert.Equal(ResponseMessage.OldAndNewPasswordAreSame, (await same.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("message").GetString());
                }
                finally
                {
                    // Puts the default password back so that the final sign-in and later tests can
                    // use it.
                    await client.PutAsync(initialize + Uri.EscapeDataString(ServiceFactory.AdminPassword), null);
                }
            }
            await _factory.SignedInClient();
        }

        /// <summary>
        /// Outside admin mode, reset by account id is refused with BadRequest, and
        /// InitializeResetPassword with Unauthorized. Only after the security answer passes strict
        /// validation does the reset succeed, which the later sign-in with the new password
        /// confirms.
        /// </summary>
        [Fact]
        public async Task ResetWithoutAdminModeNeedsTheRightSecurityAnswerFirst()
        {
            HttpClient client = _factory.ApiClient();
            string reset = "api/v1/Authenticate/ResetPassword/" + ServiceFactory.AdminId;
            string initialize = "api/v1/Authenticate/ResetPassword/InitializeResetPassword?accountId=" + ServiceFactory.AdminId + "&password=";
            // Admin's current password hash is kept so that finally can write it back directly,
            // without another reset round.
            object password = _factory.Sql("SELECT password FROM users WHERE username = 'admin'")!;
            byte[] salt = (byte[])_factory.Sql("SELECT salt FROM users WHERE username = 'admin'")!;
            // The answer is stored the way the service is expected to compare it, hashed with
            // admin's own salt.
            _factory.Sql("UPDATE users SET security_question = 'First pet?', security_answer = @answer WHERE username = 'admin'", ("answer", HashGenerator.HashText("rex", salt)));
            try
            {
                Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsJsonAsync(reset, "New@12345")).StatusCode);
                Assert.Equal(HttpStatusCode.Unauthorized, (await client.PutAsync(initialize + Uri.EscapeDataString("New@12345"), null)).StatusCode);

                // The result is not asserted here; the reset that follows only succeeds if this
                // validation took effect.
                await client.PostAsync("api/v1/Authenticate/SecurityQuestions/ValidateAnswers/" + ServiceFactory.AdminId + "?securityAnswer=rex&accessLevel=" +
                                       SecurityAnswerValidationAccessLevel.strict_validation, null);
                Assert.Equal(HttpStatusCode.OK, (await client.PutAsJsonAsync(reset, "New@12345")).StatusCode);
                await _factory.SignedInClient("admin", "New@12345");
            }
            finally
            {
                // Restores the saved hash and clears the question, the answer and any link that
                // the reset left behind.
                _factory.Sql("UPDATE users SET password = @password, security_question = NULL, security_answer = NULL, password_reset_link = NULL, " +
                             "password_reset_link_validity = NULL WHERE username = 'admin'", ("password", password));
            }
        }

        /// <summary>
        /// The question endpoint returns the question text without the stored hash, and a
        /// differently cased answer is accepted. A wrong answer at access level 0 counts one
        /// failure. Five wrong strict answers then lock the account.
        /// </summary>
        [Fact]
        public async Task SecurityAnswerIsCheckedAndWrongStrictAnswersLockTheAccount()
        {
            HttpClient client = _factory.ApiClient();
            string validate = "api/v1/Authenticate/SecurityQuestions/ValidateAnswers/" + ServiceFactory.AdminId + "?securityAnswer=";
            byte[] salt = (byte[])_factory.Sql("SELECT salt FROM users WHERE username = 'admin'")!;
            _factory.Sql("UPDATE users SET security_question = 'First pet?', security_answer = @answer WHERE username = 'admin'", ("answer", HashGenerator.HashText("rex", salt)));
            try
            {
                JsonElement question = await client.GetFromJsonAsync<JsonElement>("api/v1/Authenticate/SecurityQuestions/" + ServiceFactory.AdminId);
                Assert.Equal("First pet?", question.GetProperty("securityQuestion").GetString());
                // The reply's securityAnswer must not expose the stored hash.
                Assert.NotEqual(HashGenerator.HashText("rex", salt), question.GetProperty("securityAnswer").GetString());
                // "Rex" is checked against the hash of "rex", so the test expects the comparison
                // to ignore case.
                var right = await client.PostAsync(validate + "Rex&accessLevel=" + SecurityAnswerValidationAccessLevel.strict_validation, null);
                Assert.Equal(ResponseMessage.SecurityQuestionAnswerValid, (await right.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("responseMessage").GetString());

                Assert.Equal(HttpStatusCode.Unauthorized, (await client.PostAsync(validate + "cat&accessLevel=0", null)).StatusCode);
                // One wrong answer at level 0 raises failed_answer_count from 0 to 1.
                Assert.Equal(1, _factory.Sql("SELECT failed_answer_count FROM users WHERE username = 'admin'"));
                // The count is reset so that the five strict attempts below are counted from zero.
                _factory.Sql("UPDATE users SET failed_answer_count = 0 WHERE username = 'admin'");

                var statuses = new List<HttpStatusCode>();
                for (int attempt = 0; attempt < 5; attempt++)
                {
                    statuses.Add((await client.PostAsync(validate + "cat&accessLevel=" + SecurityAnswerValidationAccessLevel.strict_validation, null)).StatusCode);
                }
                // The expected sequence for five wrong strict answers is BadRequest first, then
                // three Unauthorized replies, then Locked on the fifth.
                Assert.Equal(new[] { HttpStatusCode.BadRequest, HttpStatusCode.Unauthorized, HttpStatusCode.Unauthorized, HttpStatusCode.Unauthorized, HttpStatusCode.Locked }, statuses);
                // The lock is also written to the row.
                Assert.Equal(true, _factory.Sql("SELECT is_lock FROM users WHERE username = 'admin'"));
            }
            finally
            {
                // Clears the question, the answer, the counters and the lock, so later sign-ins as
                // admin are not blocked.
                _factory.Sql("UPDATE users SET security_question = NULL, security_answer = NULL, failed_answer_count = 0, first_failed_answer_on = NULL, " +
                             "is_lock = false, locked_on = NULL, password_reset_link = NULL, password_reset_link_validity = NULL WHERE username = 'admin'");
            }
        }

        /// <summary>
        /// Writes Code and the given time into admin's row, and the callers choose that time
        /// relative to now to put the link inside or outside its validity window.
        /// </summary>
        private void StoreLink(DateTime storedOn)
        {
            _factory.Sql("UPDATE users SET password_reset_link = @code, password_reset_link_validity = @on WHERE username = 'admin'", ("code", Code), ("on", storedOn));
        }
    }
}
