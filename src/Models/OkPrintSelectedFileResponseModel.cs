namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A file ready to print: its code (or id) and MIME type.
    /// </summary>
    public class OkPrintSelectedFileResponseModel
    {
        public OkPrintSelectedFileResponseModel(string type, string? id, string? mimeType)
        {
            this.type = type;
            this.id = id;
            this.mimeType = mimeType;
        }

        public string type { get; set; }
        public string? id { get; set; }
        public string? mimeType { get; set; }
    }
}
