namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Report of the printer that a scan was put into the FTP drop folder.
    /// </summary>
    public class SendJobCompleteRequestModel
    {
        public string FileName { get; set; } = string.Empty;
        public string JobResult { get; set; } = string.Empty;
        public string FolderId { get; set; } = string.Empty;
    }
}
