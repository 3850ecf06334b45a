/*
 * Connects the agent to Google Drive. It builds Drive query URLs for listing, counting and paging
 * items, downloads file metadata and media, fetches thumbnails, creates a scan folder and uploads
 * scanned files as resumable, chunked uploads. Every network call goes through a new
 * CloudRequestUtil built with the proxy settings read once in the constructor. Most URLs take the
 * item id and access token from the shared request model. An upload first stores a "waiting"
 * status record and returns its id; a background task then renames the files in the user's drop
 * folder, sends each one in chunks, writes the final response to that record and empties the
 * folder.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Middleware.Common;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.Models.CloudRequestModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Text.Json;

namespace CloudConnectAgentApp.Middleware.CloudOperation
{
    /// <summary>
    /// Each instance works against the one request model given to its constructor, whose Id and
    /// AccessToken feed nearly every URL and request it builds.
    /// </summary>
    public class GoogleDriveOperation : CloudOperation
    {
        /// <summary>
        /// Shared by all the URL builders: Id is the Drive item, or the parent folder, to act on,
        /// and AccessToken is appended to query URLs or passed to the upload and download calls.
        /// UploadFile overwrites an empty Id with the root constant.
        /// </summary>
        private CloudOperationCommonRequestModel _cloudOperationRequest;
        private readonly IUploadStatusDataAccessProvider _uploadStatusAccessProvider;
        private readonly IProxyServerDataAccessProvider _proxyServerAccessProvider;
        /// <summary>
        /// 524288 bytes is 512 KiB, a multiple of 256 KiB, the unit Google Drive's resumable upload
        /// expects for every chunk except the last.
        /// </summary>
        private static int ChunkSize = 524288;
        /// <summary>
        /// Exclusive upper bound of 10 × 1024³ bytes: PerformPerFileUpload rejects a file of
        /// exactly this size as well as any larger one.
        /// </summary>
        private static long UploadMaxSize = 10737418240;//10GB
        private IServiceProvider _serviceProvider;
        private readonly ILogger _logger;
        /// <summary>
        /// Read once here, so a later change to the proxy record is not seen by this instance.
        /// </summary>
        private ProxyServerModel _proxyServerSettings;

        public GoogleDriveOperation(CloudOperationCommonRequestModel cloudOperationRequest, IServiceProvider serviceProvider, ILogger logger) : base(cloudOperationRequest)
        {
            this._cloudOperationRequest = cloudOperationRequest;
            _serviceProvider = serviceProvider;

            // The data access providers are resolved from a new scope, so services registered as
            // scoped can be taken from the provider passed in.
            var scope = serviceProvider.CreateScope();
            _uploadStatusAccessProvider = scope.ServiceProvider.GetRequiredService<IUploadStatusDataAccessProvider>();
            _proxyServerAccessProvider = scope.ServiceProvider.GetRequiredService<IProxyServerDataAccessProvider>();
            _logger = logger;

            _proxyServerSettings = _proxyServerAccessProvider.GetProxyServerRecord();
        }

        /// <summary>
        /// Sends a GET for one page of the items under the request's Id, with page size, page
        /// token, and search, starred or shared filters taken from cloudRequestInfo, and returns
        /// the raw response text for the caller to parse.
        /// </summary>
        public async override Task<string> GetFolderContent(GetCloudContentRequestModel cloudRequestInfo)
        {
            string folderContent = await new CloudRequestUtil(_proxyServerSettings, _logger).SendRequest(
                    HttpMethod.Get, this.CreateGetFilesAndFoldersHttpRequest(cloudRequestInfo));

            return folderContent;
        }

        /// <summary>
        /// Uses the same filter as GetFolderContent, but always with a page size and with the
        /// GetPageTokenFields field list instead of the file fields, and returns the raw reply.
        /// </summary>
        public async override Task<string> GetPageToken(GetCloudContentRequestModel cloudRequestInfo)
        {
            string pageToken = await new CloudRequestUtil(_proxyServerSettings, _logger).SendRequest(HttpMethod.Get, this.CreateGetPageTokenHttpRequest(cloudRequestInfo));

            return pageToken;
        }

        /// <summary>
        /// Sends the listing filter with no page size, page token or field list and returns the raw
        /// text; counting the items is left to the caller.
        /// </summary>
        public async override Task<string> GetTotalFileCount(GetCloudContentRequestModel cloudRequestInfo)
        {
            var response = await new CloudRequestUtil(_proxyServerSettings, _logger).SendRequest(HttpMethod.Get, this.CreateGetTotalItemsQuery(cloudRequestInfo.ResourceKind, cloudRequestInfo.QueryType, cloudRequestInfo.SearchKey));

            return response;
        }

        /// <summary>
        /// The metadata request targets _cloudOperationRequest.Id; cloudFileId is only copied into
        /// the result's Id. A 200 leads to a second request for the media, while any other status
        /// gives a model whose CloudHttpResponse holds the numeric code and the Drive error reason.
        /// </summary>
        public async override Task<DownloadFileResponseModel> DownloadFile(string cloudFileId)
        {
            var response = new DownloadFileResponseModel();
            var httpResponse = await new CloudRequestUtil(_proxyServerSettings, _logger).SendGetFileDataRequest(
                                                                           _cloudOperationRequest.AccessToken, this.CreateGetFileDataQuery());

            if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                response = await this.BuildSuccessResponseModel(httpResponse, cloudFileId);
            }
            else
            {
                response.CloudHttpResponse = this.ProcessHttpResponse(((int)httpResponse.StatusCode).ToString(), this.GetHttpErrorReason(httpResponse));
            }
           
            return response;
        }

        /// <summary>
        /// Returns as soon as the status record is stored; the outcome of the upload is written to
        /// that record later, found again through UploadJobId.
        /// </summary>
        public override SendJobResponseModel UploadFile(UserModel user, string filename, CloudAccountModel cloudAccount)
        {
            SendJobResponseModel sendJobStatus = new SendJobResponseModel();
            UploadStatusModel uploadStatus = this.SetUpUploadStatus(user, cloudAccount);

            // Stored before the background task starts, because ProcessUpload reads the record
            // back by this id to write the result.
            _uploadStatusAccessProvider.AddUploadStatusRecord(uploadStatus);
            sendJobStatus.StatusCode = uploadStatus.response_code;
            sendJobStatus.Message = uploadStatus.response_message;
            sendJobStatus.UploadJobId = uploadStatus.id.ToString();

            //This will allow the api to handle the uploading background process and immediately
            //return the status to the client.
            if (string.IsNullOrEmpty(this._cloudOperationRequest.Id))
            {
                // Set before Task.Run so that RetrieveUploadUrl, which lists Id as the new file's
                // parent, does not send an empty parent.
                this._cloudOperationRequest.Id = CloudStringConstants.GoogleStrings.Root;
            }

            // The task is not awaited. Failures inside ProcessUpload's try block are written to
            // the status record and do not reach this caller.
            Task.Run(() =>
            {
                this.ProcessUpload(user, filename, sendJobStatus.UploadJobId, cloudAccount);
            });

            return sendJobStatus;
        }

        public async override Task<GetFileThumbnailResponseModel> GetFilePreviewThumbnail(CloudAccountModel cloudAccount, string fileId)
        {
            GetFileThumbnailResponseModel response = await this.ProcessGetFileThumbnailImage(cloudAccount, fileId);
            
            return response;
        }

        /// <summary>
        /// Builds a listing URL from QueryFields with no trash, parent or kind filter, unlike the
        /// URLs that go through CreateGetAllFoldersQuery.
        /// </summary>
        public async Task<string> GetAllAvailableGoogleFolders()
        {
            string allFilesInFolder = await new CloudRequestUtil(_proxyServerSettings, _logger).SendRequest(HttpMethod.Get, this.CreateGetAvailableFolderHttpRequest());

            return allFilesInFolder;
        }

        public async Task<string> CreateDefaultScanFolder(CloudAccountModel cloudAccount, string defaultScanFoldername)
        {
            // The files endpoint with the token in the query string; CloudRequestUtil sends the
            // folder name, and its raw reply is returned unchanged.
            Uri cloudUrl = new Uri(this.CreateAddDefaultScanFolderQuery());

            string defaultFolderCreated = await new CloudRequestUtil(_proxyServerSettings, _logger).SendCreateDefaultScanFolder(cloudAccount, cloudUrl, defaultScanFoldername);

            return defaultFolderCreated;
        }

        private async Task<GetFileThumbnailResponseModel> ProcessGetFileThumbnailImage(CloudAccountModel cloudAccount, string fileId)
        {
            GetFileThumbnailResponseModel responseModel = new GetFileThumbnailResponseModel();
            // The first request asks Drive for the file's thumbnail link; the image itself is
            // fetched in GetFileThumbnailImage.
            HttpResponseMessage fileThumbnailLinkResponse = await new CloudRequestUtil(_proxyServerSettings, _logger).GetThumbnailLink(fileId, cloudAccount);

            // The body is read in every case but is parsed only on a 200.
            string thumbnailLinkContent = await fileThumbnailLinkResponse.Content.ReadAsStringAsync();

            if (fileThumbnailLinkResponse.StatusCode == System.Net.HttpStatusCode.OK)
            {
                //Process Http Response Successfuly
                responseModel = await this.GetFileThumbnailImage(thumbnailLinkContent, fileId);
            }
            else
            {
                //Http response is not successful. Error message will be displayed in the response.
                responseModel.CloudHttpResponse = this.ProcessHttpResponse(((int)fileThumbnailLinkResponse.StatusCode).ToString(), fileThumbnailLinkResponse.ReasonPhrase);
            }

            return responseModel;
        }

        private async Task<GetFileThumbnailResponseModel> GetFileThumbnailImage(string fileThumbnailLink, string fileId)
        {
            GetFileThumbnailResponseModel responseModel = new GetFileThumbnailResponseModel();
            // The content must be JSON. A missing thumbnailLink property reads as null and takes
            // the download branch below.
            dynamic jsonContent = JObject.Parse(fileThumbnailLink);
            string thumbnailLink = jsonContent.thumbnailLink;
        
            if (string.IsNullOrEmpty(thumbnailLink))
            {
                //Handle folder thumbnail
                try
                {
                    // The whole file's bytes stand in for the thumbnail with a 200 status. Any
                    // exception from the download or from parsing its metadata gives 404 with
                    // ThumbnailNotFound and no image.
                    DownloadFileResponseModel downloadedData = await this.DownloadFile(fileId);
                    responseModel.CloudHttpResponse = this.ProcessHttpResponse(((int)System.Net.HttpStatusCode.OK).ToString(), CloudProviders.Local);
                    responseModel.Thumbnail = downloadedData.PrintData;
                }
                catch 
                {
                    responseModel.CloudHttpResponse = this.ProcessHttpResponse(((int)System.Net.HttpStatusCode.NotFound).ToString(), ResponseType.ThumbnailNotFound);
                    responseModel.Thumbnail = null;
                }
            }
            else
            {
                // The link is fetched as given. A 200 returns the body bytes, and any other status
                // returns its code and reason phrase with a null thumbnail.
                HttpResponseMessage thumbnailResponse = await new CloudRequestUtil(_proxyServerSettings, _logger).SetGetFilePreviewThumbnailRequest(thumbnailLink);

                if (thumbnailResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    responseModel.CloudHttpResponse = this.ProcessHttpResponse(((int)thumbnailResponse.StatusCode).ToString(), thumbnailResponse.ReasonPhrase);
                    responseModel.Thumbnail = await thumbnailResponse.Content.ReadAsByteArrayAsync();
                }
                else
                {
                    responseModel.CloudHttpResponse = this.ProcessHttpResponse(((int)thumbnailResponse.StatusCode).ToString(), thumbnailResponse.ReasonPhrase);
                    responseModel.Thumbnail = null;
                }
            }

            return responseModel;
        }

        /// <summary>
        /// Directory.CreateDirectory does nothing when the folder already exists, so true means the
        /// folder exists afterwards. Any exception is logged and gives false.
        /// </summary>
        private bool CreateFolderForThumbnail(string folderPath)
        {
            _logger.LogInformation("stepped in CreateFolderByUser method.");

            bool success = true;

            try
            {
                Directory.CreateDirectory(folderPath);
                success = true;
            }
            catch (Exception ex)
            {
                _logger.LogError("Exception caught in process: {0}", ex.Message);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Every file in the user's drop folder is renamed, and then uploaded one after another.
        /// Only the response of the last file is written to the status record, so an earlier
        /// failure is hidden if a later file succeeds. A failure to find or send the files is
        /// written to the status record as well. The drop folder is emptied afterwards whether the
        /// upload succeeded or threw; as the returned task is not awaited, a failure to empty it
        /// cannot end the process.
        /// </summary>
        private async Task ProcessUpload(UserModel user, string filename, string uploadStatusId, CloudAccountModel cloudAccount)
        {
            CloudHttpResponseModel responseInfo = new CloudHttpResponseModel();

            try
            {
                // The account id is transformed the same way here and in DeleteFilesFromFTP, so
                // both address the same folder. Renaming happens inside this call, and a new name
                // that would leave the folder throws ArgumentException, which the catch below
                // records as a 500.
                var (response, files) = GetFileFromFTPFolder(UserFTPOperation.GetTransformedAccountId(user), filename);

                // When no files are found, the NotFound response is written to the status record.
                if (files != null && files.Count > 0)
                {
                    // Files are sent in directory order, one at a time, and each result replaces
                    // the one before.
                    foreach (string file in files)
                    {
                        responseInfo = await this.PerformPerFileUpload(file);
                    }

                    UploadStatusModel uploadStatusToUpdate = _uploadStatusAccessProvider.GetUploadStatusRecordById(new Guid(uploadStatusId));

                    // If the record no longer exists, the result is not written anywhere.
                    if (uploadStatusToUpdate != null)
                    {
                        this.UpdateUploadStatus(user, uploadStatusToUpdate, responseInfo);
                    }
                }
                else
                {
                    // response holds the DirectoryNotFoundException message, or is empty when the
                    // folder exists but holds no files.
                    responseInfo = this.ProcessHttpResponse(((int)System.Net.HttpStatusCode.NotFound).ToString(), response);
                    this.UpdateUploadStatus(user, _uploadStatusAccessProvider.GetUploadStatusRecordById(new Guid(uploadStatusId)), responseInfo);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("Exception caught in process: {0}", ex.Message);
                this.UpdateUploadStatus(user, _uploadStatusAccessProvider.GetUploadStatusRecordById(new Guid(uploadStatusId)),
                                        this.ProcessHttpResponse(((int)System.Net.HttpStatusCode.InternalServerError).ToString(), ex.Message));
                DeleteFilesFromFTP(filename, UserFTPOperation.GetTransformedAccountId(user));
            }

            // Runs after both the success and the catch paths, so the folder is emptied even when
            // the upload failed.
            DeleteFilesFromFTP(filename, UserFTPOperation.GetTransformedAccountId(user));
        }
        /// <summary>
        /// Deletes every file in the account folder, whatever its name.
        /// </summary>
        private static void DeleteFilesFromFTP(string filename, string accountUsername)
        {
            // A plain concatenation, so the path returned by GetFTPPath has to end with a
            // separator for this to name the account folder.
            string filePath = FTPManager.GetFTPPath() + accountUsername;
            // Throws DirectoryNotFoundException when the account folder is missing.
            string[] list = Directory.GetFiles(filePath);

            foreach (var file in list)
            {
                System.IO.File.Delete(file);
            }
        }
        private async Task<CloudHttpResponseModel> PerformPerFileUpload(string scannedFilePath)
        {
            //Upload starts here
            long currentFileSize = 0;
            CloudHttpResponseModel response = new CloudHttpResponseModel();

            // A file removed before this point makes GetFileSize throw, and ProcessUpload's catch
            // turns that into a 500 status.
            currentFileSize = this.GetFileSize(scannedFilePath);

            // Only sizes from 1 to 10737418239 bytes are uploaded. An empty file or one of 10 GiB
            // or more gets a 400 with the BadRequest message and no request is sent.
            if (currentFileSize < GoogleDriveOperation.UploadMaxSize && currentFileSize > 0)
            {
                response = await this.PerformUploadToCloud(scannedFilePath, currentFileSize);
            }
            else
            {
                response = this.ProcessHttpResponse(((int)System.Net.HttpStatusCode.BadRequest).ToString(), ResponseMessage.BadRequest); 
            }

            return response;
        }

        /// <summary>
        /// Renames each file in place to the caller's filename and returns the new full paths,
        /// which are the paths that get uploaded.
        /// </summary>
        private List<string> RenameFiles(string[] files, string filename)
        {
            List<string> filePaths = new List<string>();

            foreach (var file in files)
            {
                string path = Path.GetDirectoryName(file);
                string fileExtension = Path.GetExtension(file);
                string name = Path.GetFileName(file);
                string newName = string.Empty;

                if (files.Length == 1)
                {
                    // With one file only its extension is kept: "a1.pdf" with filename "Scan"
                    // becomes "Scan.pdf".
                    newName = path + Path.DirectorySeparatorChar + filename + fileExtension;
                }
                else
                {
                    string separator = "_";
                    // With several files, the part from the last "_" onward is kept so names stay
                    // distinct: "img_002.jpg" with filename "Scan" becomes "Scan_002.jpg".
                    int start = name.LastIndexOf(separator);
                    // A name without "_" is kept whole after the separator.
                    newName = path + Path.DirectorySeparatorChar + filename + (start < 0 ? separator + name : name.Substring(start));
                }

                // filename is passed through from UploadFile, so a value holding ".." or
                // separators is checked before any file is moved.
                EnsurePathInsideFolder(path, newName);

                // With overwrite set to true, a file already at newName is replaced, including one
                // renamed earlier in this loop.
                System.IO.File.Move(file, newName, true);
                filePaths.Add(newName);
            }

            return filePaths;
        }

        private static void EnsurePathInsideFolder(string folder, string candidatePath)
        {
            string baseFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(candidatePath);

            // The comparison ignores case, so paths that differ only in letter case count as
            // inside the folder.
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The file name resolves to a location outside of the upload folder.");
            }
        }

        /// <summary>
        /// Two steps: the first request opens a resumable session whose URL comes back in the
        /// Location header, and the content is then sent to that URL. The session is used only when
        /// the reply is a 200 with a Location header.
        /// </summary>
        private async Task<CloudHttpResponseModel> PerformUploadToCloud(string path, long totalFileSize)
        {
            CloudHttpResponseModel response = new CloudHttpResponseModel();

            HttpResponseMessage retrieveUploadUrlResponse = await this.RetrieveUploadUrl(path);

            if (retrieveUploadUrlResponse.StatusCode == System.Net.HttpStatusCode.OK && retrieveUploadUrlResponse.Headers.Location != null)
            { 
                response = await this.UploadFileContent(retrieveUploadUrlResponse.Headers.Location, path, totalFileSize);

            }
            else
            {
                response = this.ProcessHttpResponse(((int)retrieveUploadUrlResponse.StatusCode).ToString(), this.GetHttpErrorReason(retrieveUploadUrlResponse));
            }

            return response;
        }

        private async Task<CloudHttpResponseModel> UploadFileContent(Uri uploadUrl, string path, long totalFileSize)
        {
            HttpResponseMessage uploadFileResponse = new HttpResponseMessage();
            CloudHttpResponseModel response = new CloudHttpResponseModel();

            // Only the last chunk's response decides the result. A success code is reported with
            // its status name as the message, and a failure with the Drive error reason.
            uploadFileResponse = await UploadContentByChunk(uploadUrl, path, totalFileSize);

            if (uploadFileResponse.IsSuccessStatusCode)
            {
                response = this.ProcessHttpResponse(((int)uploadFileResponse.StatusCode).ToString(), uploadFileResponse.StatusCode.ToString());
            }
            else
            {
                response = this.ProcessHttpResponse(((int)uploadFileResponse.StatusCode).ToString(), this.GetHttpErrorReason(uploadFileResponse));
            }

            return response;
        }

        /// <summary>
        /// Waits synchronously for the body and reads error.errors[0].reason from it. A body with
        /// no error member gives an empty string, and a body that is not JSON makes the
        /// deserializer throw.
        /// </summary>
        private string GetHttpErrorReason(HttpResponseMessage response)
        {
            string error = "";

            dynamic contentObject = Newtonsoft.Json.JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result);
            if (contentObject.error != null)
            {
                error = contentObject.error.errors[0].reason;
            }

            return error;
        }

        private async Task<HttpResponseMessage> UploadContentByChunk(Uri uploadUrl, string path, long totalFileSize)
        {
            HttpResponseMessage uploadFileResponse = new HttpResponseMessage();

            // The array's contents are never used; only its length, the size of the chunk about to
            // be sent, matters, and the array itself is passed to SendUploadByChunkRequest.
            byte[] chunkSize = new byte[GoogleDriveOperation.ChunkSize];
            long offset = 0;
            // The loop repeats while the server answers 308, the status Google's resumable upload
            // uses to ask for more bytes. Any other status, success or error, ends the loop and is
            // returned.
            do
            {
                // A file no larger than one chunk is sent whole: a 300000-byte file gives a single
                // 300000-byte chunk.
                if (totalFileSize <= chunkSize.Length)
                {
                    chunkSize = new byte[totalFileSize];
                }

                // The offset stays a long, so positions beyond int.MaxValue can be read.
                byte[] chunk = this.ReadFileByChunk(path, offset, chunkSize.Length);

                uploadFileResponse = await new CloudRequestUtil(_proxyServerSettings, _logger).SendUploadByChunkRequest(
                                                                           chunk, uploadUrl, _cloudOperationRequest.AccessToken,
                                                                           offset, chunkSize, totalFileSize);
                // Example for 1200000 bytes: chunks start at offsets 0 and 524288 with 524288
                // bytes each, and at 1048576 the remainder is 151424, so the third chunk shrinks
                // to 151424 bytes.
                offset += chunkSize.Length;

                long remainingBytes = totalFileSize - offset;

                // When the remainder is exactly zero the length is left unchanged; by then the
                // server's reply normally ends the loop.
                if (remainingBytes < chunkSize.Length && remainingBytes != 0)
                {
                    chunkSize = new byte[remainingBytes];
                }
            }
            while (uploadFileResponse.StatusCode == System.Net.HttpStatusCode.PermanentRedirect);

            return uploadFileResponse;
        }

        /// <summary>
        /// Opens the file and seeks for every chunk. It loops because Read may return fewer bytes
        /// than asked for, and it stops when the chunk is full or the file ends, leaving any unread
        /// tail of the array as zeros.
        /// </summary>
        private byte[] ReadFileByChunk(string path, long position, int chunkSize)
        {
            using (FileStream fileStream = System.IO.File.OpenRead(path))
            {
                fileStream.Position = position;
                int offset = 0;

                byte[] chunk = new byte[chunkSize];
                int numBytesRead = 0;

                while (chunkSize > 0 && (numBytesRead = fileStream.Read(chunk, offset, chunkSize)) > 0)
                {
                    offset += numBytesRead;
                    chunkSize -= numBytesRead;
                }

                if (chunkSize < 0)
                {
                    throw new EndOfStreamException();
                }

                if (numBytesRead == 0)
                {
                    fileStream.Close();
                }

                return chunk;
            }
        }

        /// <summary>
        /// A null message is stored as an empty string, so callers never see a null Message.
        /// </summary>
        private CloudHttpResponseModel ProcessHttpResponse(string statusCode, string? message)
        {
            CloudHttpResponseModel response = new CloudHttpResponseModel();

            response.StatusCode = statusCode;
            response.Message = message ?? string.Empty;

            return response;
        }

        /// <summary>
        /// Only DirectoryNotFoundException is caught; it becomes the returned message with an empty
        /// list. Other exceptions, including ArgumentException from RenameFiles, reach
        /// ProcessUpload.
        /// </summary>
        private (string, List<string>) GetFileFromFTPFolder(string accountUsername, string filename)
        {
            List<string> files = new List<string>();
            string errorMessage = string.Empty;

            try
            {
                var response = Directory.GetFiles(FTPManager.GetFTPPath() + accountUsername);

                if (response != null)
                {
                    files = this.RenameFiles(response, filename);
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                errorMessage = ex.Message;
            }

            return (errorMessage, files);
        }

        private async Task<HttpResponseMessage> RetrieveUploadUrl(string file)
        {
            HttpResponseMessage uploadUrlResponse = new HttpResponseMessage();
            FileInfo fileInfo = new FileInfo(file);
            // Session metadata: the file's name after renaming, its MIME type chosen by extension,
            // and the request's Id as the only parent folder.
            string request = JsonSerializer.Serialize(new
            {
                name = fileInfo.Name,
                mimeType = GetFileType(fileInfo),
                parents = new List<string> { this._cloudOperationRequest.Id }
            });

            // A new read stream on the file and the same MIME type are handed to CloudRequestUtil
            // along with the JSON metadata.
            uploadUrlResponse = await new CloudRequestUtil(_proxyServerSettings, _logger).SendGetResumableUrlRequest(
                                                                           System.IO.File.OpenRead(file), GetFileType(fileInfo),
                                                                           request, this._cloudOperationRequest.AccessToken);
            return uploadUrlResponse;
        }

        /// <summary>
        /// Branches are checked from top to bottom with Contains, and the first match wins, so
        /// order matters when one extension constant is contained in another. An extension that
        /// matches none gives an empty string.
        /// </summary>
        private static string GetFileType(FileInfo fileInfo)
        {
            string fileType = string.Empty;
            string fileExtension = fileInfo.Extension;

            if (fileExtension.Contains(CloudStringConstants.FileExtensions.Pdf) ||
                    fileExtension.Contains(CloudStringConstants.FileExtensions.Hcpdf))
            {
                fileType = MimeType.Pdf;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Jpeg) ||
                     fileExtension.Contains(CloudStringConstants.FileExtensions.Jpg))
            {
                fileType = MimeType.Jpeg;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Tiff) ||
                     fileExtension.Contains(CloudStringConstants.FileExtensions.Tif))
            {

                fileType = MimeType.Tiff;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Doc))
            {

                fileType = MimeType.MSDocument;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Docx))
            {
                fileType = MimeType.OpenXMLDocument;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Xls) ||
                     fileExtension.Contains(CloudStringConstants.FileExtensions.Xlm))
            {
                fileType = MimeType.MSExcel;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Spreadsheet) ||
                    fileExtension.Contains(CloudStringConstants.FileExtensions.Xlsm) ||
                    fileExtension.Contains(CloudStringConstants.FileExtensions.Xlsx))
            {

                fileType = MimeType.OpenXMLExcel;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Ppt))
            {
                fileType = MimeType.MSPresentation;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Presentation) ||
                     fileExtension.Contains(CloudStringConstants.FileExtensions.Pptx))
            {
                fileType = MimeType.OpenXMLPresentation;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.Xps))
            {
                fileType = MimeType.Xps;
            }
            else if (fileExtension.Contains(CloudStringConstants.FileExtensions.OpenXps))
            {
                fileType = MimeType.OpenXps;
            }

            return fileType;
        }

        private async Task<byte[]> GetFileMediaForDownload()
        {
            // The URL from CreateGetFileMediaQuery asks for the file's bytes instead of its JSON
            // metadata.
            byte[] content = await new CloudRequestUtil(_proxyServerSettings, _logger).SendGetFileMediaRequest(_cloudOperationRequest.AccessToken, this.CreateGetFileMediaQuery());

            return content;
        }

        /// <summary>
        /// PrintData comes from a second request, the media download built by
        /// CreateGetFileMediaQuery, not from this metadata response.
        /// </summary>
        private async Task<DownloadFileResponseModel> BuildSuccessResponseModel(HttpResponseMessage httpResponse, string cloudFileId)
        {
            DownloadFileResponseModel response = new DownloadFileResponseModel();
            string data = await this.ReadStringResponse(httpResponse);

            // A missing name or mimeType property reads as null in the result.
            dynamic jsonContent = JObject.Parse(data);

            response.CloudHttpResponse.StatusCode = ((int)httpResponse.StatusCode).ToString();

            response.Name = jsonContent.name;
            response.Id = cloudFileId;
            response.MimeType = jsonContent.mimeType;
            response.PrintData = await GetFileMediaForDownload();

            return response;
        }

        private async Task<string> ReadStringResponse(HttpResponseMessage response)
        {
            // The stream is opened synchronously and read to the end asynchronously; both are
            // disposed when reading finishes.
            using (Stream stream = response.Content.ReadAsStream())
            {
                using (var reader = new StreamReader(stream))
                {
                    string data = await reader.ReadToEndAsync();
                    return data;
                }
            }
        }

        private string CreateGetAvailableFolderHttpRequest()
        {
            // Pieces are joined with no separators added here, so each constant has to carry its
            // own query-string punctuation.
            string queryLink = CloudStringConstants.GoogleUrl.FilesRetrievalUrl;

            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.QueryParam;
            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.SeparatorOpenParenthesis;
            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.QueryFields;
            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.SeparatorCloseParenthesis;
            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.AccessToken + _cloudOperationRequest.AccessToken;
            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.FileFields;

            return queryLink;
        }

        private string CreateGetFilesAndFoldersHttpRequest(GetCloudContentRequestModel cloudRequestInfo)
        {
            string queryLink = CloudStringConstants.GoogleUrl.FilesRetrievalUrl;

            // A page size of 0 and an empty page token are left out, so Drive's defaults apply and
            // the first page is returned.
            if (cloudRequestInfo.PageSize != 0)
            {
                queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.PageSize + cloudRequestInfo.PageSize;
            }

            if (!string.IsNullOrEmpty(cloudRequestInfo.PageToken))
            {
                queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.PageToken + cloudRequestInfo.PageToken;
            }

            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.QueryParam + this.CreateGetAllFoldersQuery(
                                                                                                 cloudRequestInfo.ResourceKind,
                                                                                                 cloudRequestInfo.QueryType,
                                                                                                 cloudRequestInfo.SearchKey);
            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.FileFields;
            return queryLink;
        }

        private string CreateGetPageTokenHttpRequest(GetCloudContentRequestModel cloudRequestInfo)
        {
            // Unlike the listing URL, the page size is always added here, even when it is 0.
            string queryLink = CloudStringConstants.GoogleUrl.FilesRetrievalUrl +
                               CloudStringConstants.GoogleGetAllFilesQuery.PageSize + cloudRequestInfo.PageSize +
                               CloudStringConstants.GoogleGetAllFilesQuery.QueryParam + this.CreateGetAllFoldersQuery(
                                                                                            cloudRequestInfo.ResourceKind,
                                                                                            cloudRequestInfo.QueryType,
                                                                                            cloudRequestInfo.SearchKey);
            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.GetPageTokenFields;
            return queryLink;
        }

        /// <summary>
        /// Builds the filter as "(" NotTrashed [type filter] [parent clause] AND "(" kind filter
        /// ")" ")" followed by the access token; the last closing parenthesis matches the one
        /// opened first.
        /// </summary>
        private string CreateGetAllFoldersQuery(int resourceKind, string queryType, string searchKey)
        {
            if (!string.IsNullOrEmpty(queryType))
            {
                // Capitalised so that "search", "starred" and "shared" match the cases in
                // FilterQueryType and the checks below; letters after the first must already be in
                // the right case.
                queryType = this.FirstCharToUpper(queryType);
            }

            string queryLink = CloudStringConstants.GoogleGetAllFilesQuery.SeparatorOpenParenthesis +
                               CloudStringConstants.GoogleGetAllFilesQuery.NotTrashed +
                               this.FilterQueryType(queryType, searchKey);

            // The root view lists items in root or shared with the user. The Shared and Starred
            // views skip the parent clause, so they also find matching items outside root.
            if (string.IsNullOrEmpty(_cloudOperationRequest.Id) || _cloudOperationRequest.Id == CloudStringConstants.GoogleGetAllFilesQuery.Root)
            {
                if (queryType != "Shared" && queryType != "Starred")

                {
                    queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.SeparatorAND +
                    CloudStringConstants.GoogleGetAllFilesQuery.SeparatorOpenParenthesis +
                    CloudStringConstants.GoogleGetAllFilesQuery.Root +
                    CloudStringConstants.GoogleGetAllFilesQuery.InParents +
                    CloudStringConstants.GoogleGetAllFilesQuery.SeparatorOR +
                    CloudStringConstants.GoogleGetAllFilesQuery.SharedWithMe +
                    CloudStringConstants.GoogleGetAllFilesQuery.SeparatorCloseParenthesis;
                }
            }
            else
            {
                // Any other Id limits the listing to items whose parents include that Id.
                queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.SeparatorAND +
                            CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe + _cloudOperationRequest.Id +
                            CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe +
                            CloudStringConstants.GoogleGetAllFilesQuery.InParents;
            }

            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.SeparatorAND +
                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorOpenParenthesis +
                        this.FilterResourceKind(resourceKind) +
                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorCloseParenthesis +
                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorCloseParenthesis +
                        CloudStringConstants.GoogleGetAllFilesQuery.AccessToken + _cloudOperationRequest.AccessToken;

            return queryLink;
        }

        private string FilterQueryType(string queryType, string searchKey)
        {
            string filterQuery = string.Empty;

            switch (queryType)
            {
                case "Search":
                    // Backslashes are doubled before apostrophes are escaped; done the other way
                    // round, the backslash added before an apostrophe would be doubled too.
                    // "O'Brien" becomes "O\'Brien". A null key stays null and adds nothing to the
                    // string.
                    string escapedSearchKey = searchKey?.Replace("\\", "\\\\").Replace("'", "\\'");
                    filterQuery = CloudStringConstants.GoogleGetAllFilesQuery.SeparatorAND +
                                  CloudStringConstants.GoogleGetAllFilesQuery.NameSearch +
                                  CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe + escapedSearchKey +
                                  CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe;
                    break;
                case "Starred":
                    // Any queryType other than Search, Starred or Shared leaves filterQuery empty,
                    // so only the trash filter applies.
                    filterQuery = CloudStringConstants.GoogleGetAllFilesQuery.SeparatorAND +
                                  CloudStringConstants.GoogleGetAllFilesQuery.Starred;
                    break;
                case "Shared":
                    filterQuery = CloudStringConstants.GoogleGetAllFilesQuery.SeparatorAND +
                                  CloudStringConstants.GoogleGetAllFilesQuery.SharedWithMe;
                    break;
            }

            return filterQuery;
        }

        private string CreateGetTotalItemsQuery(int resourceKind, string queryType, string searchKey)
        {
            string queryLink = CloudStringConstants.GoogleUrl.FilesRetrievalUrl;

            // The access token is already at the end of the string returned by
            // CreateGetAllFoldersQuery.
            queryLink = queryLink + CloudStringConstants.GoogleGetAllFilesQuery.QueryParam + this.CreateGetAllFoldersQuery(resourceKind, queryType, searchKey);

            return queryLink;
        }

        private string FilterResourceKind(int kind)
        {
            //Checks the resoureKind value passed if the request will request to
            //the google drive to retrieve the needed resources based on the resourceKind.
            string resourceKindQuery = string.Empty;

            switch (kind)
            {
                case (int)GoogleResourceKind.Folder:
                    resourceKindQuery = resourceKindQuery + CloudStringConstants.GoogleGetAllFilesQuery.MimeTypeQuery +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe +
                                        MimeType.Folder + CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe;
                    break;

                // The File kind matches folders as well as PDF, JPEG and TIFF files, so a file
                // browser can still open folders. Any other kind value gives an empty string.
                case (int)GoogleResourceKind.File:
                    resourceKindQuery = resourceKindQuery + CloudStringConstants.GoogleGetAllFilesQuery.MimeTypeQuery +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe +
                                        MimeType.Folder + CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorOR +
                                        CloudStringConstants.GoogleGetAllFilesQuery.MimeTypeQuery +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe + MimeType.Pdf +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorOR +
                                        CloudStringConstants.GoogleGetAllFilesQuery.MimeTypeQuery +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe + MimeType.Jpeg +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorOR +
                                        CloudStringConstants.GoogleGetAllFilesQuery.MimeTypeQuery +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe + MimeType.Tiff +
                                        CloudStringConstants.GoogleGetAllFilesQuery.SeparatorApostrophe;
                    break;
            }

            return resourceKindQuery;
        }

        private string CreateGetFileMediaQuery()
        {
            // AltMedia makes Drive return the file's content instead of its metadata.
            string requestUri = CloudStringConstants.GoogleUrl.GetFileUrl + _cloudOperationRequest.Id +
                                CloudStringConstants.GetFileFromGoogleDriveQuery.AltMedia;

            return requestUri;
        }
        private string CreateGetFileDataQuery()
        {
            // AltJson with the Fields list makes Drive return metadata, from which
            // BuildSuccessResponseModel reads name and mimeType.
            string requestUri = CloudStringConstants.GoogleUrl.GetFileUrl + _cloudOperationRequest.Id +
                                CloudStringConstants.GetFileFromGoogleDriveQuery.AltJson + CloudStringConstants.GetFileFromGoogleDriveQuery.Fields;

            return requestUri;
        }

        private string CreateAddDefaultScanFolderQuery()
        {
            // The token is appended after the GoogleGetUserEmailQuery.AccessToken prefix to the
            // files endpoint.
            string requestUri = CloudStringConstants.GoogleUrl.FilesRetrievalUrl + CloudStringConstants.GoogleGetUserEmailQuery.AccessToken
                                + this._cloudOperationRequest.AccessToken;

            return requestUri;
        }

        private static dynamic? IsResponseOk(dynamic httpResponse)
        {
            // True when the parsed reply has no error member.
            return httpResponse.error == null;
        }

        private static dynamic? ProcessFailedResponse(dynamic httpResponse)
        {
            // Returns error.code, or the exception message when the reply has no error member to
            // read.
            try
            {
                return httpResponse.error.code;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private string FirstCharToUpper(string input)
        {
            // Null or empty input gives an empty string; otherwise only the first character
            // changes: "shared" becomes "Shared".
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            return $"{char.ToUpper(input[0])}{input.Substring(1)}";
        }

        private long GetFileSize(string filePath)
        {
            // The -1 start value is never returned: a file that can be opened gives its length,
            // and one that cannot makes OpenRead throw.
            long fileSize = -1;

            using (FileStream fs = System.IO.File.OpenRead(filePath))
            {
                fileSize = fs.Length;
            }

            return fileSize;
        }

        private UploadStatusModel SetUpUploadStatus(UserModel user, CloudAccountModel cloudAccount)
        {
            // A record with code 200 and the UploadingStarted message; it stays in the "waiting"
            // state until UpdateUploadStatus marks it completed.
            UploadStatusModel uploadStatus = new UploadStatusModel();

            uploadStatus.cloud_account_id = cloudAccount.id;
            uploadStatus.status = "waiting";
            uploadStatus.response_code = ((int)System.Net.HttpStatusCode.OK).ToString();
            uploadStatus.response_message = ResponseMessage.UploadingStarted;
            uploadStatus.created_by = user.id;
            uploadStatus.created_on = DateTime.Now;
            uploadStatus.modified_by = user.id;
            uploadStatus.modified_on = DateTime.Now;

            return uploadStatus;
        }

        private void UpdateUploadStatus(UserModel user, UploadStatusModel uploadStatusToUpdate, CloudHttpResponseModel cloudHttpResponse)
        {
            // "completed" is set for success and failure alike; the outcome is held in
            // response_code and response_message.
            uploadStatusToUpdate.status = "completed";
            uploadStatusToUpdate.response_code = cloudHttpResponse.StatusCode;
            uploadStatusToUpdate.response_message = cloudHttpResponse.Message;
            uploadStatusToUpdate.modified_by = user.id;
            uploadStatusToUpdate.modified_on = DateTime.Now;
            _uploadStatusAccessProvider.UpdateUploadStatusRecord(uploadStatusToUpdate);
        }
    }
}
