namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The stored proxy server settings.
    /// </summary>
    public class ProxyServerResponseModel
    {
        public Guid id { get; set; }
        public string? server { get; set; }
        public string? port { get; set; }
        public string? username { get; set; }
        public string? password { get; set; }
    }
}
