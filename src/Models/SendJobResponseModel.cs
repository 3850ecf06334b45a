namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Outcome of an upload of a scan.
    /// </summary>
    public class SendJobResponseModel
    {
        public string? StatusCode { get; set; }
        public string? Message { get; set; }
        public string UploadJobId { get; set; } = string.Empty;
    }
}
