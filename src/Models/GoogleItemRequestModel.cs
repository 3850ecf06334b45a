/*
 * Identifies a Google item by a required itemId, with optional name, mime type, size and
 * modification strings plus a shared flag.
 */
namespace CloudConnectAgentApp.Models
{
    public class GoogleItemRequestModel
    {
        public bool isShared { get; set; }
        public required string itemId { get; set; }
        public string? lastModified { get; set; }
        public string? mimeType { get; set; }
        public string? name { get; set; }
        public string? size { get; set; }
    }
}
