namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The file whose thumbnail is asked for.
    /// </summary>
    public class GetFileThumbnailRequestModel
    {
        public string fileId { get; set; } = string.Empty;
        public string thumbnailLink { get; set; } = string.Empty;
    }
}
