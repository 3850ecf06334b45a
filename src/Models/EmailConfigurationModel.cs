namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The SMTP settings (table email_configuration, one row); the password is stored encrypted.
    /// </summary>
    public class EmailConfigurationModel
    {
        public Guid id { get; set; }
        public string? server_name { get; set; }
        public int? port { get; set; }
        public string? authentication_protocol { get; set; }
        public string? username { get; set; }
        public string? password { get; set; }
        public string? security { get; set; }
        public bool validate_certificate { get; set; }
        public Guid modified_by { get; set; }
        public DateTime modified_on { get; set; }
    }
}
