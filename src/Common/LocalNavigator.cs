namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Lists the files of a local folder (not its sub-folders), ordered by name as Windows lists them.
    /// </summary>
    public class LocalNavigator
    {
        /// <summary>
        /// Names of the files of the folder.
        /// </summary>
        public List<string> GetFilesInDirectory(string folderPath)
        {
            return GetFilesWithFullPath(folderPath).Select(file => Path.GetFileName(file)).ToList();
        }

        /// <summary>
        /// Full paths of the files of the folder; a missing folder throws DirectoryNotFoundException.
        /// </summary>
        public List<string> GetFilesWithFullPath(string folderPath)
        {
            return Directory.GetFiles(folderPath).OrderBy(file => file, StringComparer.OrdinalIgnoreCase).ToList();
        }
    }
}
