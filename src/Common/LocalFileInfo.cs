namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// A file of a local folder, as the printer is told of it.
    /// </summary>
    public class LocalFileInfo
    {
        public string? MimeType { get; set; }
    }
}
