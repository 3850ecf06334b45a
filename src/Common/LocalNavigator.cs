namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Lists the files of a local folder.
    /// </summary>
    public class LocalNavigator
    {
        public List<string> GetFilesInDirectory(string folderPath)
        {
            throw new NotImplementedException();
        }

        public List<string> GetFilesWithFullPath(string folderPath)
        {
            throw new NotImplementedException();
        }
    }
}
