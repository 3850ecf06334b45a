namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A supported cloud provider (table cloud_service_providers); client_id, client_secret and
    /// redirect_url are stored encrypted with Encryption.Key.
    /// </summary>
    public class CloudServiceProviderModel
    {
        public Guid id { get; set; }
        public string provider { get; set; } = string.Empty;
        public string? service_type { get; set; }
        public bool? scan_to_root { get; set; }
        public string? client_id { get; set; }
        public string? client_secret { get; set; }
        public string? redirect_url { get; set; }
        public Guid modified_by { get; set; }
        public DateTime modified_on { get; set; }
    }
}
