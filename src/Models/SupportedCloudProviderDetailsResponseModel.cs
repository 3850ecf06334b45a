namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A cloud provider with its OAuth client settings decrypted.
    /// </summary>
    public class SupportedCloudProviderDetailsResponseModel
    {
        public string? ID { get; set; }
        public string? Provider { get; set; }
        public string? ClientId { get; set; }
        public string? ClientSecret { get; set; }
        public string? RedirectUrl { get; set; }
    }
}
