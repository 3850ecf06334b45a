/*
 * Holds either thumbnail bytes or a cloud HTTP response, and both default to null.
 */
namespace CloudConnectAgentApp.Models
{
    public class GetFileThumbnailResponseModel
    {
        public byte[]? Thumbnail { get; set; } = null;
        public CloudHttpResponseModel? CloudHttpResponse { get; set; } = null;
    }
}
