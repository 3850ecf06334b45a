namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A file downloaded from a cloud service for printing; CloudHttpResponse starts filled so that
    /// its status can be set at once.
    /// </summary>
    public class DownloadFileResponseModel
    {
        public string? Id { get; set; }
        public string? Name { get; set; }
        public string? MimeType { get; set; }
        public byte[]? PrintData { get; set; }
        public CloudHttpResponseModel? CloudHttpResponse { get; set; } = new CloudHttpResponseModel();
    }
}
