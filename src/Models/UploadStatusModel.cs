namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Progress of an upload of a scan (table upload_status).
    /// </summary>
    public class UploadStatusModel
    {
        public Guid id { get; set; }
        public Guid cloud_account_id { get; set; }
        public string status { get; set; } = string.Empty;
        public string? response_code { get; set; }
        public string? response_message { get; set; }
        public Guid created_by { get; set; }
        public DateTime created_on { get; set; }
        public Guid modified_by { get; set; }
        public DateTime modified_on { get; set; }
    }
}
