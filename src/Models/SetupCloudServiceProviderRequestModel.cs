namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// OAuth client settings of a cloud provider.
    /// </summary>
    public class SetupCloudServiceProviderRequestModel
    {
        public string? ClientId { get; set; }
        public string? ClientSecret { get; set; }
        public string? RedirectUrl { get; set; }
    }
}
