namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// SMTP settings sent to store or test them.
    /// </summary>
    public class EmailConfigurationRequestModel
    {
        public string? serverName { get; set; }
        public string? port { get; set; }
        public string? authenticationProtocol { get; set; }
        public string? username { get; set; }
        public string? password { get; set; }
        public string? security { get; set; }
        public bool isPasswordUpdated { get; set; }
        public bool validateCertificate { get; set; }
    }
}
