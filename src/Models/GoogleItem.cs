namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A Drive file picked for printing or folder picked for scanning (table google_items); type is
    /// GooglPickerType.TYPE_PRINT or TYPE_SCAN.
    /// </summary>
    public class GoogleItem
    {
        public Guid id { get; set; }
        public Guid cloud_account_id { get; set; }
        public string item_id { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        public string? mime_type { get; set; }
        public string? size { get; set; }
        public string? last_modified_on { get; set; }
        public string type { get; set; } = string.Empty;
        public bool is_shared { get; set; }
        public bool is_active { get; set; }
        public bool is_default { get; set; }
        public Guid created_by { get; set; }
        public DateTime created_on { get; set; }
        public Guid modified_by { get; set; }
        public DateTime modified_on { get; set; }
    }
}
