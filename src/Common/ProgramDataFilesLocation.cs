namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Folders kept under the service's ProgramData folder.
    /// </summary>
    public static class ProgramDataFilesLocation
    {
        public static readonly string Downloads = "Downloads" + Path.DirectorySeparatorChar;
        public const string Thumbnails = "Thumbnails";
        public static readonly string KMSuggestedLocalFolderPaths = Path.Combine("CloudConnectAgent", "SuggestedLocalFolderPaths.txt");
        public static readonly string OEMSuggestedLocalFolderPaths = Path.Combine("CloudConnectAgentOEM", "SuggestedLocalFolderPaths.txt");
    }
}
