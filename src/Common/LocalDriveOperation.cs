using System.Security.Cryptography;
using CloudConnectAgentApp.Controllers;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.StaticFiles;
using Newtonsoft.Json;

namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// The local-folder destination: codes of the files of a registered folder, uploads of scans
    /// into it and the FTP drop folder they come from.
    /// The codes of a registered folder are kept in ProgramData\Local\{cloudAccountId}\FilenameCodes.JSON,
    /// a list of PinEntry that GenerateAndStore rewrites each time the folder is listed.
    /// </summary>
    public class LocalDriveOperation
    {
        private const string FilenameCodesFile = "FilenameCodes.JSON";
        private const int CodeLength = 6;

        /// <summary>
        /// Empties the user's drop folder: a failed or broken scan leaves nothing to upload. Every
        /// file goes, as the printer names them itself; filename does not select any.
        /// </summary>
        public void DeleteFilesFromFTP(string filename, string accountUsername)
        {
            string dropFolder = FTPManager.GetFTPPath() + accountUsername;
            if (Directory.Exists(dropFolder))
            {
                foreach (string file in Directory.GetFiles(dropFolder))
                {
                    File.Delete(file);
                }
            }
        }

        public UploadStatusModel SetUpUploadStatus(UserModel user, CloudAccountModel cloudAccount)
        {
            return new UploadStatusModel
            {
                cloud_account_id = cloudAccount.id,
                status = "waiting",
                response_code = StatusCodes.Status200OK.ToString(),
                response_message = ResponseMessage.UploadingStarted,
                created_by = user.id,
                created_on = DateTime.Now,
                modified_by = user.id,
                modified_on = DateTime.Now
            };
        }

        /// <summary>
        /// Renames the scanned files of the user's drop folder to the name the user gave: a single
        /// file becomes filename plus its extension; of several, each keeps the part of its name from
        /// its last "_" on (scan_001.pdf becomes filename_001.pdf). A missing drop folder gives its
        /// error message and no files.
        /// </summary>
        public (string, List<string>) GetFileFromFTPFolder(string accountUsername, string filename)
        {
            string dropFolder = FTPManager.GetFTPPath() + accountUsername;
            if (!Directory.Exists(dropFolder))
            {
                return (ResponseMessage.NotFound, new List<string>());
            }

            string[] scannedFiles = Directory.GetFiles(dropFolder);
            List<string> renamedFiles = new List<string>();
            foreach (string file in scannedFiles)
            {
                string name = Path.GetFileName(file);
                string ending = scannedFiles.Length == 1 ? Path.GetExtension(file) : name.Substring(Math.Max(name.LastIndexOf('_'), 0));
                string renamed = Path.Combine(dropFolder, filename + ending);
                File.Move(file, renamed, true);
                renamedFiles.Add(renamed);
            }
            return (string.Empty, renamedFiles);
        }

        /// <summary>
        /// Moves a scanned file into the registered folder. A file of the same name there is kept:
        /// the new one is named "name (1).ext", "name (2).ext" and so on.
        /// </summary>
        public CloudHttpResponseModel PerformPerFileUpload(string filePath, string destinationFolder)
        {
            string name = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);
            string target = Path.Combine(destinationFolder, name + extension);
            for (int suffix = 1; File.Exists(target); suffix++)
            {
                target = Path.Combine(destinationFolder, $"{name} ({suffix}){extension}");
            }

            File.Move(filePath, target);
            return ProcessLocalResponse(StatusCodes.Status200OK.ToString(), ResponseMessage.FileUploadSuccessLocal);
        }

        public CloudHttpResponseModel ProcessLocalResponse(string statusCode, string message)
        {
            return new CloudHttpResponseModel { StatusCode = statusCode, Message = message };
        }

        /// <summary>
        /// Gives every file of the list a code and stores the map. A file listed before keeps its
        /// code, so a code the printer was given still finds it; a new file gets a new random code;
        /// files no longer in the folder leave the map.
        /// </summary>
        public List<PinEntry> GenerateAndStore(List<string> files, string cloudAccountId, string folderPath)
        {
            List<PinEntry> stored = ReadEntries(cloudAccountId);
            List<PinEntry> entries = new List<PinEntry>();
            foreach (string file in files)
            {
                PinEntry? entry = stored.Find(item => item.filename == file);
                if (entry == null)
                {
                    entry = new PinEntry { code = GenerateUniqueCode(stored, entries), filename = file };
                }
                entry.sourcepath = folderPath;
                entries.Add(entry);
            }

            string path = GetFilenameCodeListPath(cloudAccountId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(entries, Formatting.Indented));
            return entries;
        }

        /// <summary>
        /// The service's own folder for a registered folder (its codes and thumbnails).
        /// </summary>
        public string GetCloudAccountLocalPath(string cloudAccountId)
        {
            return CloudFolderDataController.GetFolderDirectory().Trim() + CloudProviders.Local + Path.DirectorySeparatorChar + cloudAccountId;
        }

        public bool TryGetFileByCode(string code, string cloudAccountId)
        {
            return ReadEntries(cloudAccountId).Exists(entry => entry.code == code);
        }

        public bool TryGetFileByFilename(string filename, string cloudAccountId)
        {
            return ReadEntries(cloudAccountId).Exists(entry => entry.filename == filename);
        }

        /// <summary>
        /// The entry of the code and the folder its file is in; an unknown code gives no entry.
        /// </summary>
        public (PinEntry? entry, string sourcepath) GetFileByCode(string code, string cloudAccountId)
        {
            PinEntry? entry = ReadEntries(cloudAccountId).Find(item => item.code == code);
            return (entry, entry?.sourcepath ?? string.Empty);
        }

        /// <summary>
        /// The MIME type comes from the file's extension; an unknown one is application/octet-stream.
        /// </summary>
        public LocalFileInfo GetFileInfo(string path)
        {
            if (!new FileExtensionContentTypeProvider().TryGetContentType(path, out string? mimeType))
            {
                mimeType = "application/octet-stream";
            }
            return new LocalFileInfo { MimeType = mimeType };
        }

        private string GetFilenameCodeListPath(string cloudAccountId)
        {
            return Path.Combine(GetCloudAccountLocalPath(cloudAccountId), FilenameCodesFile);
        }

        /// <summary>
        /// The stored map; none (a folder never listed, or a Google Drive account) is an empty list.
        /// </summary>
        private List<PinEntry> ReadEntries(string cloudAccountId)
        {
            string path = GetFilenameCodeListPath(cloudAccountId);
            if (!File.Exists(path))
            {
                return new List<PinEntry>();
            }
            return JsonConvert.DeserializeObject<List<PinEntry>>(File.ReadAllText(path)) ?? new List<PinEntry>();
        }

        private static string GenerateUniqueCode(List<PinEntry> stored, List<PinEntry> entries)
        {
            string code;
            do
            {
                code = RandomNumberGenerator.GetHexString(CodeLength);
            }
            while (stored.Exists(entry => entry.code == code) || entries.Exists(entry => entry.code == code));
            return code;
        }
    }
}
