using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Common.CloudOperationUtil;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Middleware.CloudOperation;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.Models.CloudRequestModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.IdentityModel.Tokens;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/Accounts/{accountId}")]
    public class PrintJobNotificationController : Controller
    {
        private ICloudAccountDataAccessProvider _cloudAccountDataAccessProvider;
        private IUserDataAccessProvider _userDataAccessProvider;
        private ICloudServiceDataAccessProvider _cloudServiceDataAccessProvider;
        private IApiResponse _errorResponse;
        private IDataAccessUtil _dataAccessUtil;
        private readonly ILogger _logger;
        private IServiceProvider _serviceProvider;
        private IGoogleItemDataAccessProvider _googleItemDataAccessProvider;
        /// <summary>
        /// A new instance is created with each controller, and ASP.NET Core creates a controller
        /// per request, so no local drive state carries over between requests.
        /// </summary>
        LocalDriveOperation localDriveOperation = new LocalDriveOperation();
        public PrintJobNotificationController(ICloudAccountDataAccessProvider clouddAccountDataAccessProvider, IUserDataAccessProvider userDataAccessProvider, IApiResponse errorResponse, ILogger<PrintJobNotificationController> logger, ICloudServiceDataAccessProvider cloudServiceDataAccessProvider, IDataAccessUtil dataAccessUtil, IServiceProvider serviceProvider, IGoogleItemDataAccessProvider googleItemDataAccessProvider)
        {
            _cloudAccountDataAccessProvider = clouddAccountDataAccessProvider;
            _userDataAccessProvider = userDataAccessProvider;
            _errorResponse = errorResponse;
            _logger = logger;
            _cloudServiceDataAccessProvider = cloudServiceDataAccessProvider;
            _dataAccessUtil = dataAccessUtil;
            _serviceProvider = serviceProvider;
            _googleItemDataAccessProvider = googleItemDataAccessProvider;
        }

        /// <summary>
        /// This method downloads a selected file from a cloud account to a local directory for printing.
        /// It validates the request parameters and the existence of the user and cloud account. It also checks for the permission of the user and the validity of the cloud token.
        /// If all validations pass, it calls the cloud service API to download the file and save it to the local directory.
        /// </summary>
        /// <param name="accountId">The ID of the user who owns the cloud account.</param>
        /// <param name="cloudAccountId">The ID of the cloud account where the file is stored.</param>
        /// <param name="fileDetails">The details of the file to be downloaded, such as its ID.</param>
        /// <returns>An HTTP response with the status code and message indicating the result of the operation.</returns>
        [Authorize]
        [HttpPost("CloudAccounts/{cloudAccountId}/Files")]
        [SwaggerOperation(Tags = new[] { "Device" })]
        [ProducesResponseType(200, Type = typeof(OkPrintSelectedFileResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(403, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(409, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(423, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(429, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public async Task<IActionResult> DownloadSelectedFileFromCloud([Required] string accountId, [Required] string cloudAccountId, [FromBody] FileDetailsRequestModel fileDetails)
        {
            string requestInfo = JsonSerializer.Serialize(fileDetails);
            _logger.LogInformation("stepped in DownloadSelectedFileFromCloud method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);
            _logger.LogInformation("fileDetails: " + requestInfo);

            // Define the variable
            ObjectResult response = Problem();

            // Prepare Payload
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId) || string.IsNullOrEmpty(fileDetails.ID))
            {
                _logger.LogError("required parameters are missing.");
                response = _errorResponse.ParametersMissing();
            }
            else
            {
                // accountId and cloudAccountId must be GUID strings. ValidateAccounts parses them
                // with new Guid, which throws a FormatException otherwise, and this action has no
                // catch around it.
                var (userDetails, cloudAccountDetails, httpResponse) = ValidateAccounts(accountId, cloudAccountId);
                if (userDetails != null && cloudAccountDetails != null && httpResponse.StatusCode.Equals(Ok().StatusCode))
                {
                    // Clean useless directory for CLEAN_UP method 
                    CleanDeleteCreatedFolderPerUser(userDetails.id);
                    // Validate the Existence of Cloud Token
                    if (cloudAccountDetails.is_token_active)
                    {
                        var cloudProvider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccountDetails.cloud_provider_id);
                        if (cloudProvider != null)
                        {
                            // Shortcut for files already present in the local drive index. The
                            // file is served from disk and nothing is fetched from the cloud. App
                            // admin mode always takes the cloud download path.
                            if (localDriveOperation.TryGetFileByCode(fileDetails.ID, cloudAccountId) && !_dataAccessUtil.IsAppAdminMode() && cloudAccountDetails.cloud_provider_id == cloudProvider.id)
                            {
                                var result = localDriveOperation.GetFileByCode(fileDetails.ID, cloudAccountDetails.id.ToString());
                                if (result.entry != null)
                                {
                                    // The MIME type is taken from the file on disk, not from the
                                    // request.
                                    var mimeType = localDriveOperation.GetFileInfo(result.sourcepath + Path.DirectorySeparatorChar + result.entry.filename).MimeType;
                                    response = Ok(new OkPrintSelectedFileResponseModel(ResponseType.Ok, result.entry.code, mimeType));
                                }
                                else
                                {
                                    response = _errorResponse.BadRequestResponse();
                                }
                            }
                            else
                            {
                                // call the cloud service api to download the file and 
                                // save the file as is in the directory where the agent is configured.
                                response = await ProcessDownloadSelectedFileRequest(cloudAccountDetails, new Guid(accountId), fileDetails, cloudProvider.provider);
                                // The GA4 event is sent only for a 200 result and only when the
                                // user has granted data collection. Failed downloads are never
                                // reported.
                                if (response.StatusCode == Ok().StatusCode && userDetails.data_collection_permission)//ok response
                                {
                                    _logger.LogInformation("Proceed GA4 Event data Collection");
                                    GA4Service ga4Service = new GA4Service(_logger);
                                    await ga4Service.GA4Event(GA4Constants.print_event,GA4Constants.printing_category,GA4Constants.printing_status);
                                }                            
                            }
                        }
                        else
                        {
                            response = _errorResponse.BadRequestResponse();
                        }
                    }
                    else
                    {
                        _logger.LogError("Cloud token is invalid");
                        response = _errorResponse.ConflictResponse();
                    }
                }
                else
                {
                    // Send response for not found or inactive accounts
                    response = httpResponse;
                }
            }

            _logger.LogInformation("Stepped out DownloadSelectedFileFromCloud method.");
            string responseJson = JsonSerializer.Serialize(response);
            _logger.LogInformation(responseJson);
            return response;
        }

        /// <summary>
        /// This method retrieves a downloaded file from a cloud account and returns it as a stream.
        /// It validates the request parameters and the existence of the user and cloud account. It also checks for the permission of the user and the validity of the cloud token.
        /// It handles file retrieval from either a local or Google Drive cloud provider.
        /// If all validations pass, it returns the file as a stream.
        /// </summary>
        /// <param name="accountId">The ID of the user who owns the cloud account.</param>
        /// <param name="cloudAccountId">The ID of the cloud account where the file is stored.</param>
        /// <param name="fileName">The requested file name.</param>
        /// <returns>The downloaded file as a stream.</returns>
        [Authorize]
        [HttpGet("CloudAccounts/{cloudAccountId}/Files/{fileName}")]
        [SwaggerOperation(Tags = new[] { "Device" })]
        [ProducesResponseType(200, Type = typeof(GenericBinaryResponse))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public ActionResult GetFile([Required] string accountId, [Required] string cloudAccountId, [Required] string fileName)
        {
            _logger.LogInformation("stepped in GetDownloadedFileFromCloud method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);
            _logger.LogInformation("Requested filename : " + fileName);

            // Define a variable
            ActionResult response = Problem();

            // Any exception thrown below leaves response as the default 500 problem result. The
            // catch only attempts cleanup.
            try
            {
                // Prepare Payload
                if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId) || string.IsNullOrEmpty(fileName))
                {
                    _logger.LogError("required parameters are missing.");
                    response = _errorResponse.ParametersMissing();
                }
                else
                {
                    // Validate the Request Parameters
                    response = ProcessGetfile(accountId, cloudAccountId, fileName);
                }
            }
            catch (Exception e)
            {
                _logger.LogError("Exception caught in process: {0}", e.Message);
                // TryParse is used here because the exception being handled may itself have come
                // from parsing a malformed accountId.
                if (Guid.TryParse(accountId, out Guid userId))
                {
                    DeleteDownloadedFileFromCloud(userId, fileName);
                    DeleteCreatedFolderPerUser(userId);
                }
            }


            _logger.LogInformation("Stepped out GetDownloadedFileFromCloud method.");
            // Log the Response
            string responseJson = JsonSerializer.Serialize(response);
            _logger.LogInformation(responseJson);
            return response;
        }

        #region private methods
        private ActionResult ProcessGetfile(string accountId, string cloudAccountId, string fileName)
        {
            // Define the variable
            ActionResult response = Problem();

            // Prepare Payload
            var (userDetails, cloudAccountDetails, httpResponse) = ValidateAccounts(accountId, cloudAccountId);
            if (userDetails != null && cloudAccountDetails != null && httpResponse.StatusCode.Equals(Ok().StatusCode))
            {
                response = HandleGetFilePerService(cloudAccountDetails, fileName, new Guid(accountId));
            }
            else
            {
                // Send response for not found or inactive accounts
                response = httpResponse;
            }

            return response;
        }
        private ActionResult HandleGetFilePerService(CloudAccountModel cloudAccount, string fileName, Guid accountId)
        {
            // Define the variable
            ActionResult response = Problem();
            // Validate the Existence of Cloud Token
            if (cloudAccount.is_token_active)
            {
                var cloudProvider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccount.cloud_provider_id);
                // Every provider other than Local is handled as Google Drive. A null provider
                // record throws here, and GetFile's catch turns that into a 500.
                if (cloudProvider.provider == CloudProviders.Local)
                {
                    response = ProcessGetLocalFile(cloudAccount, fileName, cloudProvider);
                }
                else
                {
                    response = ProcessGetDownloadedGoogleDriveFile(fileName, cloudAccount, accountId);
                }
            }
            else
            {
                // Response the error message if client request is not valid.
                _logger.LogError("Cloud token is invalid");
                response = _errorResponse.ConflictResponse();
            }
            return response;
        }

        private ActionResult ProcessGetLocalFile(CloudAccountModel cloudAccount, string fileName, CloudServiceProviderModel cloudProvider)
        {
            ActionResult response = Problem();
            // In this branch fileName is a local drive code, not a real file name; GetFileByCode
            // maps it to the stored entry.
            if (localDriveOperation.TryGetFileByCode(fileName, cloudAccount.id.ToString()) && !_dataAccessUtil.IsAppAdminMode() && cloudAccount.cloud_provider_id == cloudProvider.id)
            {
                var result = localDriveOperation.GetFileByCode(fileName, cloudAccount.id.ToString());
                // Returns the name only if a file with exactly that name, compared
                // case-sensitively, exists in the account's folder. Otherwise it returns an empty
                // string, which has no extension, so the content type lookup below fails and the
                // request is answered with InvalidRequestParameters.
                fileName = EncodeAndCompareLocalFile(result.entry.filename, cloudAccount.id.ToString());
                _logger.LogInformation("Decoded filename : " + fileName);
                // The content type is derived from the extension alone. Example: "a.pdf" gives
                // "application/pdf", while an unknown or missing extension leaves contentType
                // null.
                new FileExtensionContentTypeProvider().TryGetContentType(fileName, out string contentType);
                if (contentType != null)
                {
                    response = ProcessGetSelectedFile(cloudAccount.id, fileName, contentType);
                }
                else
                {
                    response = _errorResponse.InvalidRequestParameters();
                }
            }
            else if (!localDriveOperation.TryGetFileByFilename(fileName, cloudAccount.id.ToString()) && !_dataAccessUtil.IsAppAdminMode() && cloudAccount.cloud_provider_id == cloudProvider.id)
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return response;
        }

        private ActionResult ProcessGetDownloadedGoogleDriveFile(string fileName, CloudAccountModel cloudAccount, Guid accountId)
        {
            _logger.LogInformation("Stepped in ProcessGetDownloadedGoogleDriveFile method.");
            _logger.LogInformation("Google item filename: " + fileName);
            ActionResult response = Problem();
            // For Google Drive, fileName carries the Drive item id. The real file name is looked
            // up from the stored Google item for this cloud account.
            GoogleItem googleItem = _googleItemDataAccessProvider.GetGoogleItemByItemId(fileName, cloudAccount.id);

            if (googleItem == null || string.IsNullOrEmpty(googleItem.name))
            {
                _logger.LogWarning("Google item not found or has no name.");
                return _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            FileExtensionContentTypeProvider provider = new FileExtensionContentTypeProvider();
            if (provider.TryGetContentType(googleItem.name, out string contentType) && contentType != null)
            {
                // The user id is passed as the lookup key. It only reaches the Local-provider
                // branch of ConvertSelectedFileToStreamArray if it matches a Local cloud account;
                // otherwise the read uses GetFolderPath(user id), which is the same per-user
                // folder SetupProgramDataPath wrote to.
                response = ProcessGetSelectedFile(accountId, googleItem.name, contentType);
                // The bytes are already in memory, so the file can be removed at once. Each
                // downloaded Google item can therefore be fetched only once; a second GET finds no
                // bytes and returns NotFound.
                DeleteDownloadedFileFromCloud(accountId, googleItem.name);
                // Removes the per-user folder only if no files remain, so other pending downloads
                // for the same user survive.
                DeleteCreatedFolderPerUser(accountId);
            }
            else
            {
                _logger.LogWarning("Unable to determine content type for file: " + googleItem.name);
                response = _errorResponse.InvalidRequestParameters();
            }

            return response;
        }

        private string EncodeAndCompareLocalFile(string encodedfilename, string cloudAccountId)
        {
            var cloudAccount = _cloudAccountDataAccessProvider.GetCloudAccountSingleRecordById(new Guid(cloudAccountId));
            // For Local-provider accounts, email_address holds the directory path of the account's
            // files.
            string[] allFiles = Directory.GetFiles(cloudAccount.email_address);
            foreach (string file in allFiles)
            {
                string filename = Path.GetFileName(file);
                if (filename == encodedfilename)
                {
                    // Return the Target Filename

                    return encodedfilename;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Percent-encodes every character outside the allowed set. Spaces pass through unchanged.
        /// An ASCII character becomes "%" plus two hex digits, for example '+' becomes "%2B" and
        /// '%' becomes "%25". A non-ASCII character becomes a single "%" followed by all of its
        /// UTF-8 bytes, for example 'é' becomes "%C3A9".
        /// </summary>
        private static string EncodeFilename(string rawFilename)
        {
            StringBuilder encodedFilename = new StringBuilder();
            int len = rawFilename.Length;
            int encodedLength = 0;

            //For simplicity, treat all the chars equally
            for (int charIndex = 0; charIndex < len; charIndex++)
            {
                char currentChar = rawFilename[charIndex];
                // Inside this interpolated string "{{}}" yields literal braces, so '{' and '}' are
                // allowed characters.
                var regex = $"^[a-zA-Z0-9!`@#$^&()~_={{}}\\[\\];\\\"'<>,.\\/\\\\-]$";
                // Allow these characters
                if (Regex.IsMatch(currentChar.ToString(), regex) || currentChar == ' ')
                {
                    encodedFilename.Append(currentChar);
                }
                else
                {
                    byte[] encodedBytes = Encoding.UTF8.GetBytes(new char[] { currentChar });

                    /*
                     * Each character can encoding up to 2 bytes
                     * But we only support 1 byte at most.
                     * If char encoding is lengther than 1 byte, then encode it seperately
                     */
                    if (encodedBytes.Length == 1 && encodedBytes[0] < 128)
                    {
                        encodedFilename.AppendFormat("%{0:X2}", encodedBytes[0]);
                        encodedLength += 3;// Add 3 to indicate '% + HEX'
                    }
                    else
                    {
                        encodedFilename.Append('%');
                        encodedLength++; // Add 1 to indicate '%'
                        //Encode the byte sequence one by one
                        foreach (byte theByte in encodedBytes)
                        {
                            encodedFilename.AppendFormat("{0:X2}", theByte);
                            encodedLength += 2; // Add 2 to indicate 'HEX'
                        }
                    }
                }
            }
            return encodedFilename.ToString();
        }

        /// <summary>
        /// Uses a narrower allowed set than EncodeFilename and no space exception. For example, ' '
        /// becomes "%20", '(' becomes "%28" and '!' becomes "%21".
        /// </summary>
        private static string EncodeAllCharactersFilename(string rawFilename)
        {
            StringBuilder encodedFilename = new StringBuilder();
            int len = rawFilename.Length;
            int encodedLength = 0;

            //For simplicity, treat all the chars equally
            for (int charIndex = 0; charIndex < len; charIndex++)
            {
                char currentChar = rawFilename[charIndex];
                // The allowed characters are letters, digits, '~', '_', '<', '>', '.', '/', '\'
                // and '-'.
                var regex = $"^[a-zA-Z0-9~_\\<>.\\/\\\\-]$";
                // Allow these characters
                if (Regex.IsMatch(currentChar.ToString(), regex))
                {
                    encodedFilename.Append(currentChar);

                }
                else
                {
                    byte[] encodedBytes = Encoding.UTF8.GetBytes(new char[] { currentChar });

                    /*
                     * Each character can encoding up to 2 bytes
                     * But we only support 1 byte at most.
                     * If char encoding is lengther than 1 byte, then encode it seperately
                     */
                    if (encodedBytes.Length == 1 && encodedBytes[0] < 128)
                    {
                        encodedFilename.AppendFormat("%{0:X2}", encodedBytes[0]);
                        encodedLength += 3;// Add 3 to indicate '% + HEX'
                    }
                    else
                    {
                        encodedFilename.Append('%');
                        encodedLength++; // Add 1 to indicate '%'
                        //Encode the byte sequence one by one
                        foreach (byte theByte in encodedBytes)
                        {
                            encodedFilename.AppendFormat("{0:X2}", theByte);
                            encodedLength += 2; // Add 2 to indicate 'HEX'
                        }
                    }
                }
            }
            return encodedFilename.ToString();
        }


        /// <summary>
        /// This method validates the user and cloud account details for download/get/delete operations.
        /// It checks that the user and cloud account exist, are active, and have the correct association.
        /// If any of the checks fail, it returns an error response.
        /// </summary>
        /// <param name="accountId">The ID of the user who owns the cloud account.</param>
        /// <param name="cloudAccountId">The ID of the cloud account.</param>
        /// <returns> A tuple containing the user and cloud account models and the HTTP response.</returns>
        private (UserModel, CloudAccountModel, ObjectResult) ValidateAccounts(string accountId, string cloudAccountId)
        {
            _logger.LogInformation("stepped into ValidateRequestParameters");
            ObjectResult response = Problem();
            // Both ids are parsed with new Guid, which throws a FormatException on malformed
            // input; callers must pass GUID strings.
            UserModel userDetails = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            CloudAccountModel cloudAccountDetails = _cloudAccountDataAccessProvider.GetCloudAccountSingleRecordById(new Guid(cloudAccountId));

            if (userDetails != null && cloudAccountDetails != null)
            {
                //Check if user and cloud account is active and if cloud account is associated to the user.               
                if (cloudAccountDetails.user_id.Equals(userDetails.id) && userDetails.is_active && cloudAccountDetails.is_active)
                {
                    // The default problem result is reused with its status set to 200, so callers
                    // test success by comparing against Ok().StatusCode. The object is not a real
                    // OK result.
                    response.StatusCode = Ok().StatusCode;
                }
                else
                {
                    _logger.LogError("user and cloud account are inactive");
                    response = _errorResponse.ActionNotAllowedResponse();
                }
            }
            else
            {
                _logger.LogError("user and cloud account does not exist.");
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return (userDetails, cloudAccountDetails, response);
        }
        /// <summary>
        /// This method is used to get the file from cloud
        /// </summary>
        /// <param name="cloudAccount"></param>
        /// <param name="accountId"></param>
        /// <param name="fileDetails"></param>
        /// <param name="cloudProvider"></param>
        /// <returns>The response for the download request</returns>
        private async Task<ObjectResult> ProcessDownloadSelectedFileRequest(CloudAccountModel cloudAccount, Guid accountId, FileDetailsRequestModel fileDetails, string cloudProvider)
        {
            _logger.LogInformation("stepped in ProcessDownloadSelectedFileRequest method.");
            // Setup the response object
            ObjectResult response = Problem();
            // Prepare the Cloud Token and Information
            // Instantiate and fill the Cloud Request Model class
            CloudOperationCommonRequestModel requestModel = SetCloudOperatonRequestModel(fileDetails, cloudAccount);

            // Prepare for List of Files to adhere to the interface
            DownloadFileResponseModel downloadFileResponseModel = new DownloadFileResponseModel();

            // Only Google Drive files are downloaded here. For any other provider, the empty model
            // is passed on to the handler unchanged.
            if (cloudProvider.Equals(CloudProviders.GoogleDrive))
            {
                downloadFileResponseModel = await new GoogleDriveOperation(requestModel, _serviceProvider, _logger).DownloadFile(fileDetails.ID); 
            }
            // Cloud Response Handling
            response = (ObjectResult)await HandleCloudResponseFromDownloadRequest(cloudAccount, downloadFileResponseModel);

            return response;
        }
        /// <summary>
        /// The cloud operation request model that will be passed in validateCloudRequest method.
        /// </summary>
        /// <param name="requestInfo"></param>
        /// <param name="cloudAccount"></param>
        /// <returns>the cloud request model required for Cloud API call</returns>
        private CloudOperationCommonRequestModel SetCloudOperatonRequestModel(FileDetailsRequestModel requestInfo, CloudAccountModel cloudAccount)
        {
            _logger.LogInformation("stepped in SetCloudOperatonRequestModel method.");
            // Setup the request object
            CloudOperationCommonRequestModel requestModel = new CloudOperationCommonRequestModel();
            // Set the Drive ID
            requestModel.Id = requestInfo.ID;
            // Set the Access Token
            requestModel.AccessToken = new Cryptography().DecryptToken(cloudAccount.token!, cloudAccount.vector!).AccessToken!;

            return requestModel;
        }
        /// <summary>
        /// Setup 200 Ok response.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="downloadedFile"></param>
        /// <returns> OK response with the file id and mime type</returns>
        private ObjectResult SetupPrintSelectedFileResponse(string path, DownloadFileResponseModel downloadedFile)
        {
            _logger.LogInformation("stepped in SetupOkPrintSelectedFileResponse method.");
            // Setup 200 Response
            ObjectResult okResponse = Problem();

            // Save the downloaded file first
            if (SaveDownloadedFile(path, downloadedFile))
            {
                okResponse = Ok(new OkPrintSelectedFileResponseModel(ResponseType.Ok, downloadedFile.Id, downloadedFile.MimeType));
            }
            return okResponse;
        }

        private string GetFolderPath(Guid cloudAccountId)
        {
            _logger.LogInformation("stepped in GetFolderPath method.");
            string targetPath = GetDownloadPath();
            // The result always ends with a separator because callers append file names to it with
            // plain concatenation. Its shape is "<base><Downloads><guid><sep>". When
            // GetDownloadPath returns an empty string, the path is relative to the process working
            // directory.
            targetPath = targetPath.Trim() + ProgramDataFilesLocation.Downloads + cloudAccountId + Path.DirectorySeparatorChar;
            return targetPath;
        }
        /// <summary>
        /// The setup file in the roaming profile takes precedence over the one in program data.
        /// When neither exists, an empty string is returned rather than an error.
        /// </summary>
        public static string GetDownloadPath()
        {
            string targetPath = "";
            // Setup Pathfinder
            Pathfinder pathfinder = new Pathfinder();
            // Check the existence of the config file in %appdata% (Due to roaming profile)
            // In order to use the file created in appdata it will require permission from user.
            Tuple<string, string> setup = pathfinder.GetSetupIniPath();
            Tuple<string, string> ProgramData = pathfinder.GetProgramDataPath();

            // Folder already exist in %appdata% --> proceed to file storage logic
            if (System.IO.File.Exists(setup.Item1))
            {
                targetPath = ProgramData.Item1;
            }
            // Check programdata path for config file
            else if (System.IO.File.Exists(setup.Item2))
            {
                targetPath = ProgramData.Item2;
            }
            return targetPath;
        }
        /// <summary>
        /// Create other folders depending on user (<GUID>)
        /// </summary>
        /// <param name="folderPath"></param>
        private bool CreateFolderByUser(string folderPath)
        {
            _logger.LogInformation("stepped in CreateFolderByUser method.");
            bool okResponse = true;
            // Check existence of the folder
            try
            {
                // Create the folder plus directory
                System.IO.Directory.CreateDirectory(folderPath);

                okResponse = true;
            }
            catch (Exception e)
            {
                _logger.LogError("Exception caught in process: {0}", e.Message);
                okResponse = false;
            }
            return okResponse;
        }

        private bool SaveDownloadedFile(string path, DownloadFileResponseModel downloadedFile)
        {
            _logger.LogInformation("stepped in SaveDownloadedFile method.");
            bool okResponse = false;
            // The folder must already exist. SetupProgramDataPath creates it first, and if it is
            // missing the result is false and the caller returns a 500.
            if (Directory.Exists(path))
            {
                // Save the Temporary Temp File of the Image
                if (downloadedFile?.PrintData != null)
                {
                    try
                    {
                        // The name comes from the cloud response and is appended directly. This
                        // relies on path ending in a separator, which GetFolderPath guarantees.
                        // The check below rejects names that escape the folder.
                        string filePath = path + downloadedFile.Name;
                        if (IsPathInsideFolder(path, filePath))
                        {
                            System.IO.File.WriteAllBytes(filePath, downloadedFile.PrintData);

                            okResponse = true;
                        }
                        else
                        {
                            _logger.LogError("Downloaded file name resolves outside of the download folder.");
                            okResponse = false;
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.LogError("Exception caught in process: {0}", e.Message);
                        okResponse = false;
                    }
                }
            }

            return okResponse;
        }
        /// <summary>
        /// Setup the Program Data (This also performs the logic for file storage for the program)
        /// </summary>
        /// <param name="cloudAccount"></param>
        /// <param name="downloadedFileToPrint"></param>
        /// <returns> OK response with the file id and mime type</returns>
        private ObjectResult SetupProgramDataPath(CloudAccountModel cloudAccount, DownloadFileResponseModel downloadedFileToPrint)
        {
            _logger.LogInformation("stepped in SetupProgramData method.");
            ObjectResult okResponse = Problem();

            // Create the directory and files
            if (CreateFolderByUser(this.GetFolderPath(cloudAccount.user_id)))
            {
                okResponse = SetupPrintSelectedFileResponse(this.GetFolderPath(cloudAccount.user_id), downloadedFileToPrint);
            }

            return okResponse;
        }

        private byte[] ConvertSelectedFileToStreamArray(Guid cloudAccountId, string fileName)
        {
            _logger.LogInformation("stepped in ConvertSelectedFileToStreamArray method.");

            MemoryStream memory = new MemoryStream();

            var cloudAccount = _cloudAccountDataAccessProvider.GetCloudAccountSingleRecordById(cloudAccountId);
            var cloudProvider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordByProvider(CloudProviders.Local);
            // Local-provider accounts read directly from their own directory. Any other id reads
            // from the per-user download folder.
            if (cloudAccount != null && cloudProvider != null && cloudAccount.cloud_provider_id == cloudProvider.id)
            {
                try
                {
                    // open stream from selected file
                    // convert result to memory stream array
                    using (FileStream stream = System.IO.File.Open(cloudAccount.email_address + Path.DirectorySeparatorChar + fileName, FileMode.Open))
                    {
                        stream.CopyTo(memory);
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError("Exception caught in process: {0}", e.Message);
                }
            }
            else
            {
                try
                {
                    // open stream from selected file
                    // convert result to memory stream array
                    string folderPath = this.GetFolderPath(cloudAccountId);
                    string filePath = folderPath + fileName;
                    if (IsPathInsideFolder(folderPath, filePath))
                    {
                        using (FileStream stream = System.IO.File.Open(filePath, FileMode.Open))
                        {
                            stream.CopyTo(memory);
                        }
                    }
                    else
                    {
                        _logger.LogError("Requested file name resolves outside of the download folder.");
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError("Exception caught in process: {0}", e.Message);
                }
            }

            // Every failure path yields an empty array. ProcessGetSelectedFile treats zero length
            // as NotFound, so a 0-byte file is also reported as not found.
            return memory.ToArray();
        }

        private ActionResult ProcessGetSelectedFile(Guid cloudAccountId, string fileName, string contentType)
        {
            _logger.LogInformation("stepped in ProcessGetSelectedFile method.");
            ObjectResult response = Problem();

            byte[] memoryStream = ConvertSelectedFileToStreamArray(cloudAccountId, fileName);
            if (memoryStream.Length > 0)
            {
                return File(memoryStream, contentType);
            }

            response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);

            return response;
        }

        private void DeleteDownloadedFileFromCloud(Guid cloudAccountId, string fileName)
        {
            _logger.LogInformation("stepped in DeleteDownloadedFileFromCloud method.");
            try
            {
                string folderPath = this.GetFolderPath(cloudAccountId);
                string filePath = folderPath + fileName;
                if (IsPathInsideFolder(folderPath, filePath))
                {
                    System.IO.File.Delete(filePath);
                }
                else
                {
                    _logger.LogError("File name resolves outside of the download folder.");
                }
            }
            catch (Exception e)
            {
                _logger.LogError("Exception caught in process: {0}", e.Message);
            }
        }

        /// <summary>
        /// Keeps every read, write and delete within the per-user download folder. Both paths are
        /// resolved to full form first, so "..", "." and mixed separators are collapsed before the
        /// prefix check. Example: folder "/data/dl/u1/" and file "/data/dl/u1/../u2/a.pdf" resolve
        /// to "/data/dl/u2/a.pdf", which does not start with "/data/dl/u1/", so the result is
        /// false. An empty folder path is treated as the current directory.
        /// </summary>
        private static bool IsPathInsideFolder(string folderPath, string filePath)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            // The trailing separator stops a sibling folder from passing as a prefix. Without it,
            // "/data/dl/u1" would also match "/data/dl/u10/a.pdf".
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            // Matching ignores case, so "C:\Data\" and "c:\data\" count as the same folder.
            return Path.GetFullPath(filePath).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// If the case that is not cleanly deleted by the printjob notification
        /// </summary>
        /// <param name="cloudAccountId"></param>
        private void DeleteCreatedFolderPerUser(Guid cloudAccountId)
        {
            _logger.LogInformation("stepped in DeleteCreatedFolderPerUser method.");
            try
            {
                string[] files = Directory.GetFiles(this.GetFolderPath(cloudAccountId));
                if (files.Length == 0)
                {
                    // Removes the folder only when it holds no files. The recursive flag also
                    // removes any empty subfolders.
                    Directory.Delete(this.GetFolderPath(cloudAccountId), true);
                }
            }
            catch (Exception e)
            {
                _logger.LogError("Exception caught in process: {0}", e.Message);
            }
        }
        private void CleanDeleteCreatedFolderPerUser(Guid cloudAccountId)
        {
            _logger.LogInformation("stepped in DeleteCreatedFolderPerUser method.");
            try
            {
                string[] files = Directory.GetFiles(this.GetFolderPath(cloudAccountId));
                // Deletes the folder whatever it contains.
                Directory.Delete(this.GetFolderPath(cloudAccountId), true);
            }
            catch (Exception e)
            {
                _logger.LogError("Exception caught in process: {0}", e.Message);
            }
        }

        private async Task<ActionResult> HandleCloudResponseFromDownloadRequest(CloudAccountModel cloudAccount, DownloadFileResponseModel downloadedFileToPrint)
        {
            _logger.LogInformation("stepped in HandleCloudResponseFromDownloadRequest method.");
            // Setup the object as empty
            ActionResult response = Problem();
            // Validate and print logs of response from Google Drive API
            // All API response will contain status code and status message
            // Ref: https://googleapis.dev/dotnet/Google.Apis/latest/api/Google.Apis.Requests.RequestError.html
            // try catch to read status code
            try
            {
                // The status code arrives as a string. A non-numeric value throws, is logged, and
                // leaves the 500 default; unlisted codes fall to default with the same result.
                switch (Int32.Parse(downloadedFileToPrint.CloudHttpResponse!.StatusCode))
                {
                    case (int)HttpStatusCode.OK:
                        {
                            // Request body is valid proceed to Valid status code
                            response = SetupProgramDataPath(cloudAccount, downloadedFileToPrint);
                            break;
                        }
                    case (int)HttpStatusCode.BadRequest:
                        {
                            response = _errorResponse.BadRequestResponse();
                            break;
                        }
                    case (int)HttpStatusCode.Unauthorized:
                        {
                            response = _errorResponse.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
                            break;
                        }
                    case (int)HttpStatusCode.Forbidden:
                        {
                            // The current response is still the default problem result when it is
                            // passed in here.
                            response = await new GoogleDriveOperationUtil(_serviceProvider, _logger).GetUnifiedErrorReponse(response, downloadedFileToPrint.CloudHttpResponse!.Message, _errorResponse);
                            break;
                        }
                    case (int)HttpStatusCode.NotFound:
                        {
                            response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                            break;
                        }
                    case (int)HttpStatusCode.ProxyAuthenticationRequired:
                        {
                            response = _errorResponse.ProxyAuthRequired();
                            break;
                        }
                    case (int)HttpStatusCode.Conflict:
                        {
                            response = _errorResponse.ConflictResponse();
                            break;
                        }
                    case (int)HttpStatusCode.TooManyRequests:
                        {
                            response = _errorResponse.TooManyRequestResponse();
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                _logger.LogError("Exception caught in process: {0}", e.Message);
            }

            return response;
        }

        #endregion
    }
}
