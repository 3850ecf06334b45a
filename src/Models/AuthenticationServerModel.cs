namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The LDAP authentication server users may sign in through (table authentication_server, one row).
    /// </summary>
    public class AuthenticationServerModel
    {
        public Guid id { get; set; }
        public string? domain_name { get; set; }
        public string? domain_type { get; set; }
        public string? security { get; set; }
        public string? server_host { get; set; }
        public int? server_port { get; set; }
        public Guid modified_by { get; set; }
        public DateTime modified_on { get; set; }
    }
}
