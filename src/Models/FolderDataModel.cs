namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// One file or folder of a folder listing; Kind is FolderDataType.Folder or File and
    /// LastModified is in epoch seconds.
    /// </summary>
    public class FolderDataModel
    {
        public string? Id { get; set; }
        public string? Kind { get; set; }
        public string? LastModified { get; set; }
        public string? MimeType { get; set; }
        public string Name { get; set; } = string.Empty;
        public string? Owner { get; set; }
        public string? Prop1 { get; set; }
        public string? Prop2 { get; set; }
        public long Size { get; set; }
        public string? ThumbnailLink { get; set; }
    }
}
