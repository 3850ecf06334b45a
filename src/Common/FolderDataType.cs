namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Kinds of folder entries (FolderDataModel.Kind).
    /// </summary>
    public static class FolderDataType
    {
        public const string Folder = "folder";
        public const string File = "file";
    }
}
