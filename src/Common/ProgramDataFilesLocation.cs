namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Folders kept under the service's ProgramData folder.
    /// The suggested-folder lists are full paths under the ProgramData folder that Pathfinder
    /// finds: Windows' CommonApplicationData, which the callers combine them with, is the same
    /// folder there, and combining with a full path keeps the full path.
    /// </summary>
    public static class ProgramDataFilesLocation
    {
        public static readonly string Downloads = "Downloads" + Path.DirectorySeparatorChar;
        public const string Thumbnails = "Thumbnails";
        public static string KMSuggestedLocalFolderPaths => new Pathfinder().GetProgramDataPath().Item1 + "SuggestedLocalFolderPaths.txt";
        public static string OEMSuggestedLocalFolderPaths => new Pathfinder().GetProgramDataPath().Item2 + "SuggestedLocalFolderPaths.txt";
    }
}
