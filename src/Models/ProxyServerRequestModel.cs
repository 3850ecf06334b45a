namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Proxy server settings sent to store them.
    /// </summary>
    public class ProxyServerRequestModel
    {
        public string? server { get; set; }
        public string? port { get; set; }
        public string? username { get; set; }
        public string? password { get; set; }
    }
}
