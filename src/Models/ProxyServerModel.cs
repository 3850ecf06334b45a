namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The proxy server the service goes through (table proxy_server, one row); the password is
    /// stored encrypted.
    /// </summary>
    public class ProxyServerModel
    {
        public Guid id { get; set; }
        public string? server { get; set; }
        public string? port { get; set; }
        public string? username { get; set; }
        public string? password { get; set; }
        public Guid modified_by { get; set; }
        public DateTime modified_on { get; set; }
    }
}
