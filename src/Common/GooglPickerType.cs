namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Kinds of picked Google Drive items (google_items.type): files to print, folders to scan to.
    /// </summary>
    public static class GooglPickerType
    {
        public const string TYPE_PRINT = "print";
        public const string TYPE_SCAN = "scan";
    }
}
