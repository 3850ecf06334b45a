namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Authentication server settings sent to store them.
    /// </summary>
    public class AuthenticationServerRequestModel
    {
        public string? DomainName { get; set; }
        public string? DomainType { get; set; }
        public string? Security { get; set; }
        public string? ServerHost { get; set; }
        public int? ServerPort { get; set; }
    }
}
