namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// A file of a local folder.
    /// </summary>
    public class LocalFileInfo
    {
        public string? MimeType { get; set; }
    }
}
