namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The stored SMTP settings.
    /// </summary>
    public class EmailConfigurationResponseModel
    {
        public string? ID { get; set; }
        public string? ServerName { get; set; }
        public int? Port { get; set; }
        public string? AuthenticationProtocol { get; set; }
        public string? Username { get; set; }
        public string? Password { get; set; }
        public string? Security { get; set; }
        public bool ValidateCertificate { get; set; }
    }
}
