using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// The local-folder destination: codes of the files of a registered folder, uploads of scans
    /// into it and the FTP drop folder they come from.
    /// </summary>
    public class LocalDriveOperation
    {
        public void DeleteFilesFromFTP(string filename, string accountUsername)
        {
            throw new NotImplementedException();
        }

        public UploadStatusModel SetUpUploadStatus(UserModel user, CloudAccountModel cloudAccount)
        {
            throw new NotImplementedException();
        }

        public (string, List<string>) GetFileFromFTPFolder(string accountUsername, string filename)
        {
            throw new NotImplementedException();
        }

        public CloudHttpResponseModel PerformPerFileUpload(string filePath, string destinationFolder)
        {
            throw new NotImplementedException();
        }

        public CloudHttpResponseModel ProcessLocalResponse(string statusCode, string message)
        {
            throw new NotImplementedException();
        }

        public List<PinEntry> GenerateAndStore(List<string> files, string cloudAccountId, string folderPath)
        {
            throw new NotImplementedException();
        }

        public string GetCloudAccountLocalPath(string cloudAccountId)
        {
            throw new NotImplementedException();
        }

        public bool TryGetFileByCode(string code, string cloudAccountId)
        {
            throw new NotImplementedException();
        }

        public bool TryGetFileByFilename(string filename, string cloudAccountId)
        {
            throw new NotImplementedException();
        }

        public (PinEntry? entry, string sourcepath) GetFileByCode(string code, string cloudAccountId)
        {
            throw new NotImplementedException();
        }

        public LocalFileInfo GetFileInfo(string path)
        {
            throw new NotImplementedException();
        }
    }
}
