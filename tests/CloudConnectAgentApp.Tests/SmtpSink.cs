using System.Net.Http.Json;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// The SMTP server started by scripts/services.d/smtp.sh (CCA_SMTP_HOST, CCA_SMTP_PORT), which keeps
    /// each message it receives as a file in CCA_SMTP_MAILDIR/new.
    /// </summary>
    public static class SmtpSink
    {
        public static string Host => Setting("CCA_SMTP_HOST");
        public static string Port => Setting("CCA_SMTP_PORT");

        /// <summary>SMTP settings without authentication or TLS, as the portal sends them.</summary>
        public static object Settings(string port)
        {
            return new { serverName = Host, port, authenticationProtocol = "OFF", security = "NONE", isPasswordUpdated = true, validateCertificate = false };
        }

        /// <summary>Stores the settings of this server through the API as the administrator.</summary>
        public static async Task Store(HttpClient adminClient)
        {
            var response = await adminClient.PutAsJsonAsync("api/v1/EmailConfiguration/" + ServiceFactory.AdminId, Settings(Port));
            response.EnsureSuccessStatusCode();
        }

        /// <summary>The received message with this subject (headers and body), or null.</summary>
        public static string? Received(string subject)
        {
            return Directory.GetFiles(Path.Combine(Setting("CCA_SMTP_MAILDIR"), "new"))
                .Select(File.ReadAllText)
                .FirstOrDefault(message => message.Contains("Subject: " + subject));
        }

        private static string Setting(string name)
        {
            return Environment.GetEnvironmentVariable(name)
                ?? throw new InvalidOperationException(name + " is not set: start the services first (see README).");
        }
    }
}
