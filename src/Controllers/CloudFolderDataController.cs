/*
 * Exposes the agent's v1 HTTP API for browsing one account's storage, either a local directory or
 * Google Drive. It also returns file thumbnails, keeps a per-cloud-account list of picked Google
 * items in the database, and lists or creates folders on the local machine. The cloud-account
 * endpoints all follow one path: log the inputs, check the required parameters, run
 * ValidateAccounts, then branch on the provider record and the account's token state. Local files
 * are addressed by codes that GetFilenameByCode maps back to names through a JSON list under the
 * ProgramData root that GetFolderDirectory resolves. The cloudOperationRequestModel field carries
 * the file id and decrypted access token between SetCloudOperationRequestModel and the later Drive
 * call and nextPageToken output. The local-folder endpoints check role, admin mode, user activity
 * and folder depth, then probe each folder by writing a file to it.
 */
using System.Net;
using System.Text.Json;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Common.CloudOperationUtil;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Middleware.CloudOperation;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.Models.CloudRequestModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Newtonsoft.Json;
using PdfiumViewer;
using JsonSerializer = System.Text.Json.JsonSerializer;

using System.IO;
using System.Drawing;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace CloudConnectAgentApp.Controllers
{
    /// <summary>
    /// With [ApiController], a request whose bound model fails validation, such as a missing
    /// [Required] items body, is answered with an automatic 400 before any action body runs.
    /// </summary>
    [ApiController]
    [Route("api/v1/")]
    public class CloudFolderDataController : Controller
    {
        /// <summary>
        /// Builds the error ObjectResults that every endpoint returns. Each helper, such as
        /// ParametersMissing or NotFoundResponse, yields the HTTP status used by the matching
        /// branch below.
        /// </summary>
        private IApiResponse _errorResponse;
        private ICloudAccountDataAccessProvider _cloudAccountDataAccessProvider;
        private readonly IUserDataAccessProvider _userDataAccessProvider;
        private readonly ILogger _logger;
        private IDataAccessUtil _dataAccessUtil;
        private IGoogleItemDataAccessProvider _googleItemDataAccessProvider;
        /// <summary>
        /// Mutable state shared by the Drive paths. SetCloudOperationRequestModel writes its Id and
        /// AccessToken. GetFileThumbnailByCloud then hands the object to GoogleDriveOperation, and
        /// both response builders read Id back as nextPageToken.
        /// </summary>
        private CloudOperationCommonRequestModel cloudOperationRequestModel = new CloudOperationCommonRequestModel();
        private IServiceProvider _serviceProvider;
        private ICloudServiceDataAccessProvider _cloudServiceDataAccessProvider;
        /// <summary>
        /// For local accounts, email_address is passed here as a directory. This helper lists the
        /// file names in it, or their full paths, for ProcessLocalProcedure and
        /// FormatFileEntriesfromJSON.
        /// </summary>
        private LocalNavigator _localNavigator = new LocalNavigator();
        /// <summary>
        /// Turns the list of local file names into PinEntry pairs of code and filename. Each code
        /// becomes the Id and ThumbnailLink of a local FolderDataModel, and clients later send it
        /// back as the thumbnail key.
        /// </summary>
        private LocalDriveOperation _hexPinGenerator = new LocalDriveOperation();

        /// <summary>
        /// All collaborators come from dependency injection. The typed
        /// ILogger&lt;CloudFolderDataController&gt; is kept as a plain ILogger so it can be passed
        /// on to the Google Drive helpers.
        /// </summary>
        public CloudFolderDataController(IUserDataAccessProvider userDataAccessProvider, ICloudAccountDataAccessProvider service, IApiResponse errorResponse, ILogger<CloudFolderDataController> logger, IDataAccessUtil dataAccessUtil, IGoogleItemDataAccessProvider googleItemDataAccessProvider, IServiceProvider serviceProvider, ICloudServiceDataAccessProvider cloudServiceDataAccessProvider)
        {
            _errorResponse = errorResponse;
            _cloudAccountDataAccessProvider = service;
            _userDataAccessProvider = userDataAccessProvider;
            _logger = logger;
            _dataAccessUtil = dataAccessUtil;
            _googleItemDataAccessProvider = googleItemDataAccessProvider;
            _serviceProvider = serviceProvider;
            _cloudServiceDataAccessProvider = cloudServiceDataAccessProvider;

        }

        /// <summary>
        /// Gets the folder data from the main storage providers (Cloud or Local), according to the requested Account and Cloud Account IDs.
        /// It's only available for User accounts and for the cloud accounts, connected to those user accounts.
        /// When the query is filtered by the search string then the option "kind" donesn't play anny role and the system will search in both - files and folders by default.
        /// Make sure that required accountId and cloudAccountId is passed in request
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="cloudAccountId"></param>
        /// <returns></returns>
        [Authorize]
        [HttpGet("Accounts/{accountId}/CloudAccounts/{cloudAccountId}/Folders")]
        [Consumes("application/json")]
        [ProducesResponseType(typeof(GetFolderDataResponseModel), 200)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 400)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 401)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 404)]
        [SwaggerOperation(
        Tags = new[] { "Device" }
        )]
        public async Task<ObjectResult> GetFolderDataAsync(string accountId, string cloudAccountId, [FromJsonQuery] GetFolderDataRequestModel requestInfo)
        {
            // The request model is serialized only so that it can be logged. A failure here
            // happens before any validation runs.
            string jsonrequestInfo = JsonSerializer.Serialize(requestInfo);
            _logger.LogInformation("Stepped in GetFolderDataAsync method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);
            _logger.LogInformation("requestInfo: " + jsonrequestInfo);

            // Problem() yields a 500 ObjectResult holding ProblemDetails. It stays the answer only
            // if no later branch replaces it.
            ObjectResult response = Problem();

            // Kind must be present in addition to both ids. Limit and Offset are range-checked
            // only after the accounts are validated.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId) || string.IsNullOrEmpty(requestInfo.Kind.ToString()))
            {
                _logger.LogError("required parameters are missing.");
                response = _errorResponse.ParametersMissing();
            }
            else
            {
                // ValidateAccounts returns both records even when it rejects them, for example
                // when the accounts are inactive or owned by someone else. The status code in obj
                // therefore decides, not the records alone.
                var (user, cloudAccount, obj) = ValidateAccounts(accountId, cloudAccountId);

                // Ok().StatusCode is 200. The call creates a throwaway OkResult just to compare
                // against the status that ValidateAccounts set on its result.
                if (user != null && cloudAccount != null && obj.StatusCode == Ok().StatusCode)
                {
                    // Negative paging values give 400. A Limit of 0 is allowed and, on the local
                    // path, means "return everything".
                    if (requestInfo.Limit < 0 || requestInfo.Offset < 0)
                    {
                        response = _errorResponse.BadRequestResponse();
                    }
                    else
                    {
                        // From here the provider record decides between reading the local
                        // directory and calling the Google Drive API.
                        response = await ProcessGetFolderData(user, cloudAccount, requestInfo);
                    }
                }
                else
                {
                    response = obj;
                }
            }
            _logger.LogInformation("Stepped out GetFolderDataAsync method.");
            // The whole ObjectResult, including its Value payload, is serialized into the log
            // after every call, whether it succeeded or failed.
            string result = JsonSerializer.Serialize(response);
            _logger.LogInformation(result);
            return response;
        }


        /// <summary>
        /// Get Thumbnail for specific File by its ID, according to the specific Account and Cloud Account IDs.
        /// It's only available for User accounts and for the cloud accounts, connected to those user accounts.
        /// Make sure that required accountId and cloudAccountId is passed in request
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="cloudAccountId"></param>
        /// <param name="requestInfo"></param>
        /// <returns></returns>
        [Authorize]
        [HttpGet("Accounts/{accountId}/CloudAccounts/{cloudAccountId}/Folders/Thumbnail")]
        [Consumes("application/json")] 
        [ProducesResponseType(typeof(GenericBinaryResponse), 200)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 400)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 401)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 404)]
        [SwaggerOperation(
        Tags = new[] { "Device" }
        )]
        public async Task<ActionResult> GetFileThumbnail(string accountId, string cloudAccountId, [FromJsonQuery] GetFileThumbnailRequestModel requestInfo)
        {
            string jsonrequestInfo = JsonSerializer.Serialize(requestInfo);
            _logger.LogInformation("Stepped in GetFileThumbnail method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);
            _logger.LogInformation("requestInfo: " + jsonrequestInfo);

            // ActionResult rather than ObjectResult is used here because a successful thumbnail
            // comes back as a FileContentResult.
            ActionResult response = Problem();

            // Both fileId and thumbnailLink are required. On the local path, thumbnailLink carries
            // the file's code and fileId names the thumbnail file written to disk.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId) || string.IsNullOrEmpty(requestInfo.fileId) || string.IsNullOrEmpty(requestInfo.thumbnailLink))
            {
                _logger.LogError("required parameters are missing.");
                response = _errorResponse.ParametersMissing();
            }
            else
            {
                var (user, cloudAccount, obj) = ValidateAccounts(accountId, cloudAccountId);

                if (user != null && cloudAccount != null && obj.StatusCode == Ok().StatusCode)
                {
                    // DoGetFileThumbnail picks the local or the cloud route from the provider
                    // record of the cloud account.
                    response = await DoGetFileThumbnail(requestInfo, cloudAccount);
                }
                else
                {
                    response = obj;
                }
            }
            _logger.LogInformation("Stepped out GetFileThumbnail method.");
            string result = JsonSerializer.Serialize(response);
            _logger.LogInformation(result);
            return response;
        }


        /// <summary>
        /// Add items to the specific Cloud Accounts of the specific Accounts, delongs to the System. Items could be files or folders from Cloud provider.
        /// It's only available for User accounts and for the cloud accounts, connected to those user accounts.
        /// Make sure that required accountId and cloudAccountId is passed in request
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="cloudAccountId"></param>
        /// <param name="type"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        [Authorize]
        [HttpPost("Accounts/{accountId}/CloudAccounts/{cloudAccountId}/Folders/{type}")]
        [Consumes("application/json")]
        [ProducesResponseType(typeof(GenericApiResponseModel), 200)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 400)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 401)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 404)]
        public IActionResult AddGoogleItems(string accountId, string cloudAccountId, string type, [Required] List<GoogleItemRequestModel> items)
        {
            string jsonItems = JsonSerializer.Serialize(items);
            _logger.LogInformation("Stepped in AddGoogleItems method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);
            _logger.LogInformation("type: " + type);
            _logger.LogInformation("items: " + jsonItems);

            ObjectResult response = Problem();

            // A null items list is caught here. An empty list passes and produces a 200 without
            // writing anything.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId) || items == null)
            {
                _logger.LogError("required parameters are missing.");
                response = _errorResponse.ParametersMissing();
            }
            else
            {
                var (user, cloudAccount, obj) = ValidateAccounts(accountId, cloudAccountId);

                // Only a validated, owned and active account pair reaches the database write.
                if (user != null && cloudAccount != null && obj.StatusCode == Ok().StatusCode)
                {
                    // The type route value is passed through unchecked. ProcessAddGoogleItems and
                    // AddGoogleItems decide what it means.
                    response = ProcessAddGoogleItems(user, cloudAccount, type, items);
                }
                else
                {
                    response = obj;
                }
            }
            _logger.LogInformation("Stepped out AddGoogleItems method.");
            string result = JsonSerializer.Serialize(response);
            _logger.LogInformation(result);
            return response;
        }

        /// <summary>
        /// Get the items list from the specific Cloud Account of the specific Account, delongs to the System. Items could be files or folders from Cloud provider.
        /// It's only available for User accounts and for the cloud accounts, connected to those user accounts.
        /// Make sure that required accountId and cloudAccountId is passed in request
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="cloudAccountId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [Authorize]
        [HttpGet("Accounts/{accountId}/CloudAccounts/{cloudAccountId}/Folders/{type}")]
        [Consumes("application/json")]
        [ProducesResponseType(typeof(GenericApiResponseModel), 200)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 400)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 401)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 404)]
        public IActionResult GetGoogleItems(string accountId, string cloudAccountId, string type)
        {
            _logger.LogInformation("Stepped in GetGoogleItems method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);
            _logger.LogInformation("type: " + type);

            ObjectResult response = Problem();

            // type is not checked here. ProcessGetGoogleItems maps an unrecognised value to the
            // default 500 Problem result.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId))
            {
                _logger.LogError("required parameters are missing.");
                response = _errorResponse.ParametersMissing();
            }
            else
            {
                var (user, cloudAccount, obj) = ValidateAccounts(accountId, cloudAccountId);

                if (user != null && cloudAccount != null && obj.StatusCode == Ok().StatusCode)
                {
                    response = ProcessGetGoogleItems(user, cloudAccount, type);
                }
                else
                {
                    response = obj;
                }
            }
            _logger.LogInformation("Stepped out GetGoogleItems method.");
            string result = JsonSerializer.Serialize(response);
            _logger.LogInformation(result);
            return response;
        }

        /// <summary>
        /// Delete items from the specific Cloud Account of the specific Account, delongs to the System. Items could be files or folders from Cloud provider.
        /// It's only available for User accounts and for the cloud accounts, connected to those user accounts. For the successful deletion pass correct item type as per the respective request payload model.       
        /// Make sure that required accountId and cloudAccountId is passed in request
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="cloudAccountId"></param>
        /// <param name="type"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        [Authorize]
        [HttpDelete("Accounts/{accountId}/CloudAccounts/{cloudAccountId}/Folders/{type}")]
        [Consumes("application/json")]
        [ProducesResponseType(typeof(GenericApiResponseModel), 200)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 400)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 401)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 404)]
        public IActionResult DeleteGoogleItems(string accountId, string cloudAccountId, string type, [Required] List<string> items)
        {
            _logger.LogInformation("Stepped in DeleteGoogleItems method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);
            _logger.LogInformation("type: " + type);
            _logger.LogInformation("items: " + items?.ToList().ToString());


            ObjectResult response = Problem();

            // items holds the database record ids of the GoogleItem rows, as returned in the id
            // field by GetGoogleItems, not the Drive item ids.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId) || items == null)
            {
                _logger.LogError("required parameters are missing.");
                response = _errorResponse.ParametersMissing();
            }
            else
            {
                var (user, cloudAccount, obj) = ValidateAccounts(accountId, cloudAccountId);

                if (user != null && cloudAccount != null && obj.StatusCode == Ok().StatusCode)
                {
                    // The delete only marks records inactive and only touches records belonging to
                    // this cloud account. See DeleteGoogleFiles for the per-item outcomes.
                    response = ProcessDeleteGoogleItems(user, cloudAccount, type, items);
                }
                else
                {
                    response = obj;
                }

            }
            _logger.LogInformation("Stepped out DeleteGoogleItems method.");
            string result = JsonSerializer.Serialize(response);
            _logger.LogInformation(result);
            return response;
        }

        /// <summary>
        /// Creates a folder to the specified local path of the agent.
        /// In case of incorrect destination path a bad request will be returned.
        /// Following is the format to be followed for the local path C:\Users\{UsernameOfLocalMachine}\Desktop\
        /// Body of the request consists of the local path to the directory and name of the folder to be created.
        /// 
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        [Authorize]
        [HttpPost("Accounts/{accountId}/CreateLocalFolder")]
        [Consumes("application/json")]
        [ProducesResponseType(typeof(GenericApiResponseModel), 200)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 400)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 401)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 404)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 500)]

        public ObjectResult CreateFolderToLocalMachine([Required] string accountId, CreateLocalFolderRequestInfo createLocalFolderRequestInfo)
        {
            // Both values come from the JSON body, read before any check. The body object itself
            // is used without a null test.
            string localPath = createLocalFolderRequestInfo.localPath;
            string folderName = createLocalFolderRequestInfo.folderName;

            _logger.LogInformation("Stepped in Create Folder method.");
            _logger.LogInformation($"accountId: {accountId}");
            _logger.LogInformation($"folderName: {folderName}");
            _logger.LogInformation($"path: {localPath}");



            ObjectResult response = Problem();
            // The checks run in a fixed order, and each one returns at once: missing values, then
            // role, then admin mode or inactive user, then folder depth. Only after all four does
            // anything touch the disk.
            if (HasMissingParameters(accountId, folderName, localPath))
            {
                response = _errorResponse.ParametersMissing();
                return response;
            }

            // IsUserNotAllowed and IsActionNotAllowed both parse accountId as a Guid. A malformed
            // id throws from here instead of producing an error response.
            if (IsUserNotAllowed(accountId))
            {
                response = _errorResponse.UserRoleNotAllowed();
                return response;
            }

            if (IsActionNotAllowed(accountId))
            {
                response = _errorResponse.ActionNotAllowedResponse();
                return response;
            }

            // The candidate path is built by plain concatenation. For example, localPath
            // "C:\Users\Public" and folderName "Scans" give "C:\Users\Public\Scans" on Windows.
            string formattedFolderSuggestionPath = $"{localPath}{Path.DirectorySeparatorChar}{folderName}";

            // Creation is checked against limit_six, while listing in GetLocalDirectory uses
            // limit_five. FolderValidator decides how the level is counted.
            bool IsMaxLevelReached = FolderValidator.IsMaxSubFolderLimitReached(formattedFolderSuggestionPath, SubFolderLevelAccess.limit_six);

            if (IsMaxLevelReached)
            {
                response = _errorResponse.FolderPathLevelOutOfBounds();
                return response;
            }

            // The same string as formattedFolderSuggestionPath, built a second time for the
            // creation step.
            string dir = $"{localPath}{Path.DirectorySeparatorChar}{folderName}";

            // The parent localPath is passed separately because the writability probe runs on the
            // parent. The new folder does not exist yet.
            response = ProcessLocalDirectoryCreation(dir, localPath);
            return response;
        }

        /// <summary>
        /// GET specific local folders on user machine and returns a list of folder name and path as response.
        /// please provide one of the drives in machine as request body in order to get back a list of folders.
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        [Authorize]
        [HttpPost("Accounts/Local/{accountId}")]
        [Consumes("application/json")]
        [ProducesResponseType(typeof(GenericApiResponseModel), 200)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 400)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 401)]
        [ProducesResponseType(typeof(GenericApiResponseModel), 404)]
        public IActionResult GetLocalDirectory(string accountId, LocalPathRequestInfo localPathRequestInfo)
        {
            string localPath = localPathRequestInfo.localPath;

            _logger.LogInformation("Stepped in Get Local Folders method.");
            _logger.LogInformation($"accountId: {accountId}");
            _logger.LogInformation($"path: {localPath}");



            ObjectResult response = Problem();
            if (string.IsNullOrEmpty(accountId))
            {
                response = _errorResponse.ParametersMissing();
                return response;
            }

            // Listing uses the same role and mode gates as folder creation, so plain user-role
            // accounts are refused before any disk access.
            if (IsUserNotAllowed(accountId))
            {
                response = _errorResponse.UserRoleNotAllowed();
                return response;
            }

            if (IsActionNotAllowed(accountId))
            {
                response = _errorResponse.ActionNotAllowedResponse();
                return response;
            }

            // The depth check runs before the empty-path branch, so FolderValidator also receives
            // empty or null paths.
            bool isMaxLevelReached = FolderValidator.IsMaxSubFolderLimitReached(localPath, SubFolderLevelAccess.limit_five);

            // Past the depth limit the answer is still 200, with empty dirs and suggestions. This
            // keeps a client from browsing deeper.
            if (isMaxLevelReached)
            {
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    message = ResponseType.Ok,
                    dirs = new List<SimpleFolderModel>(),
                    suggestions = new List<FolderInfoModel>()
                });
                return response;
            }

            // An empty path is the root view: the machine's drives plus the suggested folders read
            // from the ProgramData suggestion file.
            if (string.IsNullOrEmpty(localPath))
            {
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    message = ResponseType.Ok,
                    dirs = GetAvailableDrivers(),
                    suggestions = GetFolderSuggestionList()

                });
                return response;
            }
            else if (!Directory.Exists(localPath))
            {

                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                return response;
            }

            // Any exception raised while enumerating the subfolders is turned into a generic 500
            // Problem result.
            try
            {
                // Each entry carries only the folder's name and a fresh random id. The client must
                // append the name to localPath to go one level deeper.
                List<SimpleFolderModel> _folders = GetFolders(localPath);
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    message = ResponseType.Ok,
                    dirs = _folders,
                    suggestions = GetFolderSuggestionList()
                });
            }
            catch (Exception)
            {
                response = Problem();
            }

            _logger.LogInformation("Stepped out Get Local Folders method.");
            return response;
        }

        #region Private Methods

        /// <summary>
        /// Validate that the user and the cloud account exist, are active and belong together.
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="cloudAccountId"></param>
        /// <returns></returns>
        private (UserModel, CloudAccountModel, ObjectResult) ValidateAccounts(string accountId, string cloudAccountId)
        {
            _logger.LogInformation("stepped into ValidateRequestParameters method");

            // The Problem() result is reused as the carrier. On success only its StatusCode is
            // changed to 200, and its ProblemDetails value is left in place.
            ObjectResult response = Problem();

            // new Guid throws FormatException for ids that are not in GUID format. Nothing in this
            // method catches it, so the exception leaves the action.
            UserModel user = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            CloudAccountModel cloudAccount = _cloudAccountDataAccessProvider.GetCloudAccountSingleRecordById(new Guid(cloudAccountId));

            if (user != null && cloudAccount != null)
            {
                // All three conditions must hold: the cloud account is owned by this user, and
                // both records are active. Failing any of them gives ActionNotAllowed, even though
                // both records were found.
                if (cloudAccount.user_id.Equals(user.id) && user.is_active && cloudAccount.is_active)
                {
                    response.StatusCode = Ok().StatusCode;
                }
                else
                {
                    response = _errorResponse.ActionNotAllowedResponse();
                }
            }
            else
            {
                // A missing user or a missing cloud account gives the same 404, so the response
                // does not say which one was absent.
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return (user, cloudAccount, response);
        }

        /// <summary>
        /// Process Request parameters based by a specific provider, by calling its API endpoint.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="cloudAccount"></param>
        /// <param name="requestInfo"></param>
        /// <returns></returns>
        private async Task<ObjectResult> ProcessGetFolderData(UserModel user, CloudAccountModel cloudAccount, GetFolderDataRequestModel requestInfo)
        {
            _logger.LogInformation("stepped into ProcessGetFolderData");

            ObjectResult response = Problem();

            // The cloud account stores only a provider id. The provider name that decides the
            // branch comes from this separate record.
            CloudServiceProviderModel cloudService = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccount.cloud_provider_id);
            if (cloudService != null)
            {
                response = await HandleFolderDataFunctionCallPerProvider(cloudService.provider, cloudAccount, requestInfo);
            }
            else
            {
                response = _errorResponse.BadRequestResponse();
            }

            return response;
        }

        /// <summary>
        /// Dispatches on the provider name. A provider that is neither Local nor GoogleDrive falls
        /// through and returns the default 500 Problem result.
        /// </summary>
        private async Task<ObjectResult> HandleFolderDataFunctionCallPerProvider(string provider, CloudAccountModel cloudAccount, GetFolderDataRequestModel requestInfo)
        {
            ObjectResult response = Problem();
            if (provider == CloudProviders.Local)
            {
                // Local reading needs an active token and must not run in app admin mode. Either
                // failure gives 400.
                if (cloudAccount.is_token_active && !_dataAccessUtil.IsAppAdminMode())
                    response = ProcessLocalProcedure(cloudAccount, requestInfo); // Locally Read data through the local provider
                else
                    response = _errorResponse.BadRequestResponse();
            }
            else if (provider == CloudProviders.GoogleDrive)
            {
                // For Google Drive an inactive token gives 409 Conflict rather than 400. This
                // signals that the account has to be reconnected.
                if (cloudAccount.is_token_active)
                    response = await GetFolderDataByCloud(requestInfo, cloudAccount); // Read data through the Google Drive API
                else
                    response = _errorResponse.ConflictResponse();
            }
            return response;
        }

        /// <summary>
        /// Builds the whole file list of the local directory, then filters and pages it in memory.
        /// The paging happens after all the metadata has been gathered, not during the read.
        /// </summary>
        private ObjectResult ProcessLocalProcedure(CloudAccountModel cloudAccount, GetFolderDataRequestModel requestInfo)   // Locally Read data through the local provider
        {
            ObjectResult response;

            List<FolderDataModel> _folderDataModels = new List<FolderDataModel>();
            FolderContentResponseModel _folderContentResponseModel = new FolderContentResponseModel();

            // Pagination
            int start = requestInfo.Offset;
            // Offset is the number of entries to skip and Limit the number to return. See the
            // paging step below for how a zero Limit is treated.
            int take = requestInfo.Limit;

            // Generating HEX codes and Filenames and Storing in the JSON
            List<string> localAccountFileList = _localNavigator.GetFilesInDirectory(cloudAccount.email_address);
            // The codes produced here become the Id and ThumbnailLink of each entry. The thumbnail
            // endpoint later resolves them back to file names.
            List<PinEntry> _hexCodesList = _hexPinGenerator.GenerateAndStore(localAccountFileList, cloudAccount.id.ToString(), cloudAccount.email_address);

            // Entries keep the order of the generated code list, so paging follows that order.
            foreach (PinEntry fileEntry in _hexCodesList)
            {
                FolderDataModel _folderData = FormatFileEntriesfromJSON(cloudAccount, fileEntry);
                _folderDataModels.Add(_folderData);

            }

            _folderContentResponseModel.Status = ResponseType.Ok;
            _folderContentResponseModel.Files = _folderDataModels;
            // TotalAvailableFiles is counted before the search filter and before paging. It can
            // therefore exceed the number of files that match the search.
            _folderContentResponseModel.TotalAvailableFiles = _folderDataModels.Count;

            var filteredResult = _folderContentResponseModel.Files;


            // The search is a case-insensitive substring test on the name. For example, SearchKey
            // "rep" matches "Report.pdf" and "PREP.png".
            if (!string.IsNullOrEmpty(requestInfo.SearchKey))
            {
                filteredResult = _folderContentResponseModel.Files.Where(file => file.Name.Contains(requestInfo.SearchKey, StringComparison.OrdinalIgnoreCase))
                                    .ToList();
            }


            // Worked example: 23 files, Offset 10, Limit 5 gives the entries at indexes 10 to 14,
            // so count is 5 and totalAvailableFiles is 23. With Limit 0 the Offset is ignored and
            // every entry is returned.
            filteredResult = take > 0 ? filteredResult.Skip(start).Take(take).ToList() : filteredResult;

            // Id on cloudOperationRequestModel is set within this class only by
            // SetCloudOperationRequestModel, which this local path does not call. Unless the
            // model's own initial value is non-empty, nextPageToken is therefore the Root
            // constant.
            response = Ok(new
            {
                status = ResponseType.Ok,
                files = filteredResult,
                count = filteredResult.Count(),
                nextPageToken = string.IsNullOrEmpty(cloudOperationRequestModel.Id) ? Middleware.Common.CloudStringConstants.GoogleStrings.Root : cloudOperationRequestModel.Id,
                totalAvailableFiles = _folderContentResponseModel.TotalAvailableFiles
            });
            return response;

        }

        /// <summary>
        /// Converts one code/filename pair into the response shape. Size and modification time are
        /// taken from the file on disk that has the same name.
        /// </summary>
        private FolderDataModel FormatFileEntriesfromJSON(CloudAccountModel cloudAccount, PinEntry fileEntry)
        {
            FolderDataModel _localFolderData = new FolderDataModel();
            _localFolderData.Id = fileEntry.code;
            // The kind is guessed from the name alone: "scan.pdf" counts as a File and "Invoices"
            // as a Folder, even if a directory name contains a dot.
            _localFolderData.Kind = Path.HasExtension(fileEntry.filename) ? FolderDataType.File : FolderDataType.Folder;

            // The full-path listing is fetched again for every entry, so N entries cost N
            // directory scans. If several paths share the file name, the last one wins.
            List<string> localAccountFileList = _localNavigator.GetFilesWithFullPath(cloudAccount.email_address);
            foreach (var file in localAccountFileList)
            {
                if (Path.GetFileName(file) == fileEntry.filename)
                {
                    var file_info = new FileInfo(file);
                    // Worked example: a LastWriteTime of 00:01:40 UTC on the first day of 1970
                    // gives 100. The value is whole seconds, with the fraction truncated by the
                    // cast.
                    long lastModified = (long)(file_info.LastWriteTime.ToUniversalTime() - new DateTime(1970,1,1)).TotalSeconds;

                    _localFolderData.LastModified = lastModified.ToString(); //Calculate the Seconds from the 1 January 1970
                    // When no path matches the name, LastModified and Size keep the model's
                    // defaults.
                    _localFolderData.Size = file_info.Exists ? file_info.Length : 0;
                }
            }
            _localFolderData.MimeType = GetMimeType(Path.GetExtension(fileEntry.filename));
            _localFolderData.Name = fileEntry.filename;
            _localFolderData.Owner = CloudProviders.Local;
            // The code doubles as the thumbnail link, which is what GetFileThumbnailByLocal looks
            // up through GetFilenameByCode.
            _localFolderData.ThumbnailLink = fileEntry.code;
            return _localFolderData;
        }

        /// <summary>
        /// The lookup ignores case, so ".PDF" and ".pdf" both map to application/pdf. An empty
        /// extension, as for folders, or an unknown one yields application/octet-stream.
        /// </summary>
        private string GetMimeType(string fileExtension)
        {
            var mimeTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { ".pdf", "application/pdf" },
                { ".png", "image/png" },
                { ".tiff", "image/tiff" },
                { ".tif", "image/tiff" },
                { ".jpg", "image/jpeg" },
                { ".jpeg", "image/jpeg" }
            };

            if (!mimeTypes.ContainsKey(fileExtension))
            {
                return "application/octet-stream";
            }
            return mimeTypes[fileExtension];

        }

        /// <summary>
        /// Get file using the Google Drive API
        /// </summary>
        /// <param name="requestInfo"></param>
        /// <param name="cloudAccount"></param>
        /// <returns></returns>
        private async Task<ObjectResult> GetFolderDataByCloud(GetFolderDataRequestModel requestInfo, CloudAccountModel cloudAccount)
        {
            // Sets the shared request model first, then checks the provider name through
            // _dataAccessUtil. This check runs after HandleFolderDataFunctionCallPerProvider has
            // already matched GoogleDrive.
            ObjectResult response = Problem();

            _logger.LogInformation("Stepped into ProcessGetFolderDataByCloud");

            // requestInfo.Id is the folder being browsed. It is stored here so that
            // ProcessGetFolderDataResponse can echo it as nextPageToken.
            SetCloudOperationRequestModel(cloudAccount, requestInfo.Id);
            string cloudProvider = _dataAccessUtil.GetCloudProviderName(cloudAccount);

            if (cloudProvider == CloudProviders.GoogleDrive)
            {
                // GoogleDriveOperationUtil does the Drive query and returns a
                // FolderContentResponseModel. Its Status is then mapped to an HTTP result by
                // ProcessGetFolderDataResponse.
                response = ProcessGetFolderDataResponse(new GoogleDriveOperationUtil(_serviceProvider, _logger).GetDriveFolderData(requestInfo, cloudAccount, _googleItemDataAccessProvider));
            }
            else
            {
                _logger.LogError("cloudProvider is invalid.");
                response = _errorResponse.InvalidRequestParameters();
            }
            return response;
        }

        /// <summary>
        /// Chooses the local or the Google route for a thumbnail from the provider record. The
        /// token must be active for either route.
        /// </summary>
        private async Task<ActionResult> DoGetFileThumbnail(GetFileThumbnailRequestModel requestInfo, CloudAccountModel cloudAccount)
        {
            ActionResult response = Problem();

            _logger.LogInformation("Stepped into ProcessGetFolderDataByCloud");

            CloudServiceProviderModel cloudService = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccount.cloud_provider_id);

            if (cloudAccount.is_token_active)
            {
                // Any provider other than Local goes to GetFileThumbnailByCloud, which itself
                // rejects anything that is not GoogleDrive.
                if (cloudService.provider.Equals(CloudProviders.Local))
                    response = await GetFileThumbnailByLocal(requestInfo, cloudAccount);
                else
                    response = await GetFileThumbnailByCloud(requestInfo, cloudAccount);

            }
            else
            {
                // As for folder data, an inactive token gives 409 Conflict.
                response = _errorResponse.ConflictResponse();
            }

            return response;
        }

        /// <summary>
        /// Resolves the code to a file name, renders a PNG thumbnail into the account's Thumbnails
        /// folder, and returns its bytes. Failures travel as sentinel strings instead of paths.
        /// </summary>
        private async Task<ActionResult> GetFileThumbnailByLocal(GetFileThumbnailRequestModel requestInfo, CloudAccountModel cloudAccount)   // Query for Local Files
        {
            ActionResult response = Problem();

            GetFileThumbnailResponseModel dataResponse = new GetFileThumbnailResponseModel();


            // Find the file name with hexcode and serviceaccount ID in JSON
            string filenameFound = GetFilenameByCode(requestInfo.thumbnailLink, cloudAccount.id.ToString());
            // For local accounts, email_address is used as the root directory of the files. If no
            // code matches, the path ends in a separator followed by an empty name.
            string absolutePath = cloudAccount.email_address + Path.DirectorySeparatorChar + filenameFound;
            string result = null;

            // Process the Thumbnails
            if (filenameFound != "")
            {
                //MAtch the Filetype
                string fileExtension = Path.GetExtension(filenameFound).ToLower();

                // Make sure the thumbnail folder exists
                CreateFolderForThumbnail(GetThumbnailPath(cloudAccount.id));

                // Process the Thumbnail and SAVE the thumbnails
                if (fileExtension.Equals(".pdf"))    // Query to store pdf images
                {
                    result = ProcessGetLocalPDFFileThumbnail(cloudAccount, filenameFound, requestInfo.fileId);
                }
                else if (fileExtension.Equals(".tif") || fileExtension.Equals(".tiff") || fileExtension.Equals(".jpg") || fileExtension.Equals(".jpeg") || fileExtension.Equals(".png"))   // Query to store the images
                {
                    result = ProcessGetLocalImageFileThumbnail(cloudAccount, absolutePath, requestInfo.fileId, null);
                }
                else
                {
                    result = HttpStatusCode.UnsupportedMediaType.ToString();
                }
            }
            else
            {
                // HttpStatusCode.NotFound.ToString() is "NotFound". LocalThumnailResponseFormatter
                // compares against that same text to pick the 404.
                result = HttpStatusCode.NotFound.ToString();  // Return some response that filename is not found
            }

            // Get the Thumbnail Response and Error Response
            response = LocalThumnailResponseFormatter(result, absolutePath);

            return response;

        }

        /// <summary>
        /// result is either a thumbnail file path or one of the status-name sentinels. Whether the
        /// path exists decides the branch before any sentinel comparison.
        /// </summary>
        private ActionResult LocalThumnailResponseFormatter(string result, string absolutePath)
        {
            ActionResult response = Problem();

            // A path that exists is read whole and always labelled image/png, because both
            // generators write PNG thumbnails.
            if (System.IO.File.Exists(result))
            {
                byte[] bindata = System.IO.File.ReadAllBytes(result);
                // The generated thumbnail is deleted after being read, so every request renders it
                // again. The comparison with absolutePath keeps the source file from ever being
                // deleted.
                response = File(bindata, "image/png");

                // Delete the created thumbnail
                if (result != absolutePath)
                    System.IO.File.Delete(result);

            }
            else if (result == HttpStatusCode.UnsupportedMediaType.ToString())
            {
                response = _errorResponse.InvalidRequestParameters();
            }
            else if (result == HttpStatusCode.NotFound.ToString())
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            else
            {
                // Any other value, such as a returned thumbnail path whose file is missing, gives
                // a 400.
                response = _errorResponse.BadRequestResponse();
            }

            return response;
        }

        /// <summary>
        /// Renders the first page of a PDF to a PNG named after filecode, inside the account's
        /// Thumbnails folder. Errors from loading or rendering propagate to the caller.
        /// </summary>
        private string ProcessGetLocalPDFFileThumbnail(CloudAccountModel cloudAccount, string fileName, string filecode)  // Stores a PDF thumbnail
        {
            PdfiumViewer.PdfDocument pdfDoc;
            string filePath = cloudAccount.email_address + Path.DirectorySeparatorChar + fileName;

            // Path of the thumbnail
            string thumbnailPath = GetThumbnailPath(cloudAccount.id) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(filecode) + ".png";

            // Create PdfDocument from file.
            pdfDoc = PdfiumViewer.PdfDocument.Load(filePath);

            // Load sits outside the try, so a file that fails to load leaves nothing to dispose.
            // Once the document is loaded, the finally block releases it even if rendering throws,
            // for example when PageSizes is empty.
            try
            {
                // Get size of first page.
                var sizef = pdfDoc.PageSizes[0];

                using Image image = pdfDoc.Render(0, sizef.Width, sizef.Height, true);
                image.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Png);
            }
            finally
            {
                pdfDoc.Dispose();
            }

            return thumbnailPath;
        }

        /// <summary>
        /// thumbnailbytes selects the source. The bytes are used when they are supplied, as by the
        /// cloud fallback. Otherwise the image is read from absolutePath on disk.
        /// </summary>
        private string ProcessGetLocalImageFileThumbnail(CloudAccountModel cloudAccount, string absolutePath, string filecode, byte[] thumbnailbytes)    // Stores an Image or TIFF thumbnail
        {
            string thumbnailPath = GetThumbnailPath(cloudAccount.id) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(filecode) + ".png";

            if (thumbnailbytes != null)
            {
                Image original = ByteArrayToImage(thumbnailbytes);
                processThumbnailCreation(original, thumbnailPath);
                original.Dispose();
            }
            else
            {
                // Image.FromFile keeps the source file locked until the image is disposed, which
                // is why Dispose follows right after the resize.
                Image original = Image.FromFile(absolutePath);
                processThumbnailCreation(original, thumbnailPath);
                original.Dispose();
            }

            return thumbnailPath;
        }

        /// <summary>
        /// Shrinks by 10% per round until the saved file is at most 1 MiB. Each attempt overwrites
        /// the same file, so only the last size remains.
        /// </summary>
        private void processThumbnailCreation(Image original, string thumbnailAbsolutePath) // Reduce the thumbnail size to be below or equal to 1 MB

        {
            float scaleFactor = 1.0f;
            int originalWidth = original.Width;
            int originalHeight = original.Height;

            while (true)
            {
                int newWidth = (int)(originalWidth * scaleFactor);
                int newHeight = (int)(originalHeight * scaleFactor);

                using Image resizedImage = original.GetThumbnailImage(newWidth, newHeight, () => false, IntPtr.Zero);

                // The file is written before its size can be measured, because the size check
                // reads the length of the saved file back from disk.
                resizedImage.Save(thumbnailAbsolutePath);

                // Check the file size
                long fileSizeInBytes = new FileInfo(thumbnailAbsolutePath).Length;



                // 1048576 is 1024 × 1024 bytes.
                if (fileSizeInBytes <= 1048576) // Check if the file size is 1 miB or below
                {
                    break;
                }

                // Worked example: a 4000×3000 image tries 4000×3000, then 3600×2700, then
                // 3240×2430, and so on. The scale factor compounds as 1.0, 0.9, 0.81.
                scaleFactor *= 0.9f;
            }
        }

        /// <summary>
        /// Ownership of the returned image passes to the caller, which disposes it after resizing.
        /// </summary>
        private static Image ByteArrayToImage(byte[] byteArray)    // Byte Array to Image 
        {
            // The stream stays open: GDI+ reads the image from it for as long as the image lives.
            var ms = new MemoryStream(byteArray);
            return Image.FromStream(ms);
        }

        /// <summary>
        /// Writes the image back in its own RawFormat, so a JPEG stays JPEG. The buffer is copied
        /// out before the stream is disposed.
        /// </summary>
        private static byte[] ImageToByteArray(Image image)  // Image to Byte Array 

        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, image.RawFormat);
                return ms.ToArray();
            }
        }



        /// <summary>
        /// Reads the code/filename list for one account and returns the name stored for code. It
        /// returns "" when no entry matches, which is the not-found sentinel
        /// GetFileThumbnailByLocal tests.
        /// </summary>
        private static string GetFilenameByCode(string code, string serviceId)    // Read the Filename from the JSON Archive using the HexCode
        {
            var filename = "";
            string path = GetFilenameCodeListPath(serviceId);

            // A missing list file makes ReadAllText throw FileNotFoundException, which this method
            // does not catch.
            string jsonString = System.IO.File.ReadAllText(path);
            List<FilenameCodeJsonModel> tempData = JsonConvert.DeserializeObject<List<FilenameCodeJsonModel>>(jsonString);

            // The loop does not stop at the first hit, so with duplicate codes the last matching
            // entry wins.
            foreach (var filecodes in tempData)
            {
                if (filecodes.code == code)
                {
                    filename = filecodes.filename;
                }
            }
            return filename;

        }

        private static string GetFilenameCodeListPath(string serviceId)
        {
            string commonDirectory = GetFolderDirectory();

            // Result: the ProgramData root, then Local, the account id and FilenameCodes.JSON. The
            // root is concatenated without a separator, so it must already end in one.
            string directory = commonDirectory.Trim() + CloudProviders.Local + Path.DirectorySeparatorChar + serviceId + Path.DirectorySeparatorChar + "FilenameCodes.JSON";

            return directory;
        }

        /// <summary>
        /// Builds the account's Thumbnails directory path with a trailing separator. The callers
        /// still add their own separator before the file name.
        /// </summary>
        private string GetThumbnailPath(Guid serviceId)  //_ProgramData/Local/ServiceID/Thumbnails/
        {
            _logger.LogInformation("stepped in GetFolderPath method.");
            string directory = GetFolderDirectory();
            directory = directory.Trim() + CloudProviders.Local + Path.DirectorySeparatorChar + serviceId + Path.DirectorySeparatorChar + ProgramDataFilesLocation.Thumbnails + Path.DirectorySeparatorChar;
            return directory;
        }

        /// <summary>
        /// Tries the two setup ini locations from Pathfinder in order, and the first one that
        /// exists picks the matching ProgramData path. If neither exists it returns "", which makes
        /// every derived path relative to the working directory.
        /// </summary>
        public static string GetFolderDirectory()
        {
            string directory = "";
            Pathfinder pathfinder = new Pathfinder();
            Tuple<string, string> setup = pathfinder.GetSetupIniPath();
            Tuple<string, string> programdata = pathfinder.GetProgramDataPath();

            // If-else to check which directory path exists
            if (System.IO.File.Exists(setup.Item1))
            {
                directory = programdata.Item1;
            }
            else if (System.IO.File.Exists(setup.Item2))
            {
                directory = programdata.Item2;
            }
            return directory;
        }

        /// <summary>
        /// Directory.CreateDirectory does nothing when the folder already exists, so this can run
        /// before every thumbnail. It returns false only if creation throws.
        /// </summary>
        private bool CreateFolderForThumbnail(string folderPath)
        {
            _logger.LogInformation("stepped in CreateFolderByUser method.");


            bool isSuccess = true;
            try
            {
                Directory.CreateDirectory(folderPath);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                _logger.LogError("Exception caught in process: {0}", ex.Message);
                isSuccess = false;
            }

            return isSuccess;
        }

        /// <summary>
        /// Asks Google Drive for the preview. A reply whose message equals CloudProviders.Local
        /// means the bytes must be shrunk here before being returned.
        /// </summary>
        private async Task<ActionResult> GetFileThumbnailByCloud(GetFileThumbnailRequestModel requestInfo, CloudAccountModel cloudAccount)
        {
            ActionResult response = Problem();
            // The model must be filled before GoogleDriveOperation is constructed with it, because
            // it supplies the file id and the access token for the call.
            SetCloudOperationRequestModel(cloudAccount, requestInfo.fileId);
            GetFileThumbnailResponseModel dataResponse = new GetFileThumbnailResponseModel();
            string cloudProvider = _dataAccessUtil.GetCloudProviderName(cloudAccount);

            if (cloudProvider == CloudProviders.GoogleDrive)
            {
                dataResponse = await new GoogleDriveOperation(cloudOperationRequestModel, _serviceProvider,
                    _logger).GetFilePreviewThumbnail(cloudAccount, requestInfo.thumbnailLink);

                // In this branch the bytes go through the same under-1 MiB resize as local images.
                // The response is then formatted exactly like a local thumbnail.
                if(dataResponse.CloudHttpResponse.Message == CloudProviders.Local)
                {
                    CreateFolderForThumbnail(GetThumbnailPath(cloudAccount.id));
                    // This path uses a hard-coded backslash. Because thumbnail bytes are supplied,
                    // the file is not read from it. It serves only for the comparison that decides
                    // whether the result file is deleted.
                    string absolutePath = cloudAccount.email_address + "\\" + requestInfo.fileId;
                    string result = ProcessGetLocalImageFileThumbnail(cloudAccount, absolutePath, requestInfo.fileId, dataResponse.Thumbnail);
                    response = LocalThumnailResponseFormatter(result, absolutePath);
                }
                else
                {
                    // Every other reply is returned as is, or mapped from its HTTP status code.
                    response = await ProcessFileThumbnailRespone(dataResponse);

                }

            }
            else
            {
                _logger.LogError("cloudProvider is invalid.");
                response = _errorResponse.InvalidRequestParameters();
            }
            return response;
        }

        /// <summary>
        /// Get specific file thumbnail using the Google Drive API 
        /// </summary>
        /// <param name="fileThumbnailResponse"></param>
        /// <returns></returns>
        private async Task<ActionResult> ProcessFileThumbnailRespone(GetFileThumbnailResponseModel fileThumbnailResponse)
        {
            // The default Problem() is also passed into the error mapper, so it is what remains
            // for status codes the mapper does not handle.
            ActionResult response = Problem();
            if (fileThumbnailResponse.Thumbnail != null)
            {
                response = File(fileThumbnailResponse.Thumbnail, "image/png");
            }
            else
            {
                CloudHttpResponseModel cloudHttpResponse = fileThumbnailResponse.CloudHttpResponse;
                response = await ProcessHttpErrorResponse(response, cloudHttpResponse);
            }

            return response;
        }

        /// <summary>
        /// Maps the provider's status code onto this API's error responses. Codes without a case,
        /// such as 500, return the response argument unchanged.
        /// </summary>
        private async Task<ActionResult> ProcessHttpErrorResponse(ActionResult response, CloudHttpResponseModel cloudHttpResponse)
        {

            _logger.LogInformation($"Error response: {JsonConvert.SerializeObject(cloudHttpResponse)}");

            // StatusCode arrives as a string. A non-numeric value makes int.Parse throw
            // FormatException, which is not caught here.
            switch (int.Parse(cloudHttpResponse.StatusCode))
            {

                case (int)System.Net.HttpStatusCode.BadRequest:
                    response = _errorResponse.BadRequestResponse();
                    break;

                case (int)System.Net.HttpStatusCode.Unauthorized:
                    response = _errorResponse.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
                    break;

                case (int)System.Net.HttpStatusCode.Forbidden:
                    // 403 responses are passed to GoogleDriveOperationUtil, which turns the
                    // provider's message into one of the shared error responses.
                    response = await new GoogleDriveOperationUtil(_serviceProvider, _logger).GetUnifiedErrorReponse(response, cloudHttpResponse.Message, _errorResponse);
                    break;

                case (int)System.Net.HttpStatusCode.NotFound:
                    // A 404 whose message is the ThumbnailNotFound marker is kept apart from a
                    // plain 404, so clients can tell a missing preview from a missing file.
                    if (cloudHttpResponse.Message.Equals(ResponseType.ThumbnailNotFound))
                    {
                        response = _errorResponse.NotFoundResponse(ResponseType.ThumbnailNotFound, ResponseMessage.ThumbnailNotFound);
                    }
                    else
                    {
                        response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                    }
                    break;

                case (int)System.Net.HttpStatusCode.ProxyAuthenticationRequired:
                    response = _errorResponse.ProxyAuthRequired();
                    break;

                case (int)System.Net.HttpStatusCode.Conflict:
                    response = _errorResponse.ConflictResponse();
                    break;

                case (int)System.Net.HttpStatusCode.TooManyRequests:
                    response = _errorResponse.TooManyRequestResponse();
                    break;

            }

            return response;
        }
        /// <summary>
        /// Set CloudOperationRequestModel according to passed parameters
        /// </summary>
        /// <param name="model"></param>
        /// <param name="fileId"></param>
        private void SetCloudOperationRequestModel(CloudAccountModel model, string fileId)
        {
            _logger.LogInformation("Stepped into SetCloudOperatonRequestModel");
            // Overwrites the shared model. Whichever call runs last decides the Id that ends up in
            // nextPageToken.
            cloudOperationRequestModel.Id = fileId;
            // The stored token is decrypted with the account's stored vector, and only its
            // AccessToken part is kept for the Drive call.
            string tokenToRefresh = new Cryptography().DecryptToken(model.token, model.vector).AccessToken;
            cloudOperationRequestModel.AccessToken = tokenToRefresh;
        }
        /// <summary>
        /// Handle cloudResponse and return response
        /// </summary>
        /// <param name="cloudResponse"></param>
        /// <returns></returns>
        private ObjectResult ProcessGetFolderDataResponse(FolderContentResponseModel cloudResponse)
        {
            ObjectResult response = Problem();
            // Status is compared as a string. Ok gives the paged payload, BadRequest gives an
            // invalid-parameters response, and anything else is reported as an incomplete
            // response.
            if (cloudResponse.Status.Equals(ResponseType.Ok))
            {
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    files = cloudResponse.Files,
                    count = ProcessFileCount(cloudResponse.Files),
                    nextPageToken = string.IsNullOrEmpty(cloudOperationRequestModel.Id) ? Middleware.Common.CloudStringConstants.GoogleStrings.Root : cloudOperationRequestModel.Id,
                    totalAvailableFiles = cloudResponse.TotalAvailableFiles
                });
            }
            else if (cloudResponse.Status.Equals(ResponseType.BadRequest))
            {
                // The status from the Drive helper stands for a bad kind or a non-positive limit,
                // so it is logged that way before the 400 is returned.
                _logger.LogError("kind is invalid or limit is <= 0.");
                response = _errorResponse.InvalidRequestParameters();
            }
            else
                response = _errorResponse.IncompleteResponse();

            return response;
        }

        /// <summary>
        /// Process count of rerurned files
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        private int ProcessFileCount(List<FolderDataModel> files)
        {
            // A null file list is counted as 0 instead of throwing.
            int filesCount = 0;
            if (files != null)
            {
                filesCount = files.Count;
            }

            return filesCount;
        }


        /// <summary>
        /// Add items into DB
        /// </summary>
        /// <param name="user"></param>
        /// <param name="cloudAccount"></param>
        /// <param name="type"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        private ObjectResult ProcessAddGoogleItems(UserModel user, CloudAccountModel cloudAccount, string type, List<GoogleItemRequestModel> items)
        {
            // When saving fails, the default 500 Problem result is returned, because only success
            // replaces it.
            ObjectResult response = Problem();
            bool isSaved = false;
            // An inactive token gives 400 here, unlike the 409 used on the read paths.
            if (cloudAccount.is_token_active)
            {
                isSaved = AddGoogleItems(user, cloudAccount, items, type);

                if (isSaved)
                {
                    response = Ok(new
                    {
                        status = ResponseType.Ok,
                        message = ResponseType.Ok
                    });
                }
            }
            else
            {
                response = _errorResponse.BadRequestResponse();
            }

            return response;
        }

        /// <summary>
        /// The print type stores files and the scan type stores folders. Any other type skips both
        /// and returns true, so the caller reports 200 with nothing saved.
        /// </summary>
        private bool AddGoogleItems(UserModel user, CloudAccountModel cloudAccount, List<GoogleItemRequestModel> items, string type)
        {
            bool isDone = true;

            if (type.Equals(GooglPickerType.TYPE_PRINT))
            {
                isDone = AddGooglFiles(user, cloudAccount, items);
            }
            else if (type.Equals(GooglPickerType.TYPE_SCAN))
            {
                isDone = AddGooglFolders(user, cloudAccount, items);
            }
            return isDone;
        }

        /// <summary>
        /// Each item is written as its own record as the loop goes. If a later item fails, the
        /// earlier ones stay saved, and the caller still gets a failure.
        /// </summary>
        private bool AddGooglFiles(UserModel user, CloudAccountModel cloudAccount, List<GoogleItemRequestModel> items)
        {
            bool isDone = true;
            try
            {
                foreach (GoogleItemRequestModel itm in items)
                {
                    GoogleItem item = new GoogleItem();
                    item.cloud_account_id = cloudAccount.id;
                    item.is_shared = itm.isShared;
                    item.item_id = itm.itemId;
                    // lastModified arrives in milliseconds and is stored as whole seconds. For
                    // example, "1234567" becomes "1234". A non-numeric value throws, and the catch
                    // below turns that into false.
                    item.last_modified_on = (long.Parse(itm.lastModified) / 1000).ToString();
                    item.mime_type = itm.mimeType;
                    item.name = itm.name;
                    item.size = itm.size;
                    item.type = GooglPickerType.TYPE_PRINT;
                    item.is_active = true;
                    item.is_default = false;
                    item.created_by = user.id;
                    item.modified_by = user.id;
                    item.created_on = DateTime.Now;
                    // Timestamps use the server's local time (DateTime.Now), not UTC.
                    item.modified_on = DateTime.Now;

                    _googleItemDataAccessProvider.AddGoogleItemRecord(item);

                }
            }
            catch (Exception ex)
            {
                _logger.LogError("AddGoogleFiles Exception: " + ex.StackTrace);
                isDone = false;
            }
            return isDone;
        }

        /// <summary>
        /// Same as AddGooglFiles except that the record type is TYPE_SCAN and no size is copied.
        /// Partial saves behave the same way on failure.
        /// </summary>
        private bool AddGooglFolders(UserModel user, CloudAccountModel cloudAccount, List<GoogleItemRequestModel> items)
        {
            bool isDone = true;
            try
            {
                foreach (GoogleItemRequestModel itm in items)
                {
                    GoogleItem item = new GoogleItem();
                    item.cloud_account_id = cloudAccount.id;
                    item.is_shared = itm.isShared;
                    item.item_id = itm.itemId;
                    item.last_modified_on = (long.Parse(itm.lastModified) / 1000).ToString();
                    item.mime_type = itm.mimeType;
                    item.name = itm.name;
                    item.type = GooglPickerType.TYPE_SCAN;
                    item.is_active = true;
                    item.is_default = false;
                    item.created_by = user.id;
                    item.modified_by = user.id;
                    item.created_on = DateTime.Now;
                    item.modified_on = DateTime.Now;

                    _googleItemDataAccessProvider.AddGoogleItemRecord(item);

                }
            }
            catch (Exception ex)
            {
                _logger.LogError("AddGoogleFiles Exception: " + ex.StackTrace);
                isDone = false;
            }
            return isDone;
        }

        private ObjectResult ProcessGetGoogleItems(UserModel user, CloudAccountModel cloudAccount, string type)
        {
            ObjectResult response = Problem();
            if (cloudAccount.is_token_active)
            {
                // Scan returns stored folders and print returns stored files. Any other type
                // leaves the default 500 Problem result.
                if (type.Equals(GooglPickerType.TYPE_SCAN))
                {
                    response = GetGoogleFolders(cloudAccount);
                }
                else if (type.Equals(GooglPickerType.TYPE_PRINT))
                {
                    response = GetGoogleFile(cloudAccount);
                }
            }
            else
            {
                response = _errorResponse.BadRequestResponse();
            }

            return response;
        }

        /// <summary>
        /// Lists the folder records the data-access provider returns for this cloud account, mapped
        /// to the response model.
        /// </summary>
        private ObjectResult GetGoogleFolders(CloudAccountModel cloudAccount)
        {
            ObjectResult response = Problem();
            List<GoogleItem> items = _googleItemDataAccessProvider.GetGoogleFolderRecordsByCloudAccount(cloudAccount.id);
            List<GoogleFolderResponseModel> _responseList = new List<GoogleFolderResponseModel>();

            foreach (GoogleItem itm in items)
            {
                GoogleFolderResponseModel folderResponse = new GoogleFolderResponseModel();
                // id is the database record id that DeleteGoogleItems expects, while folderId is
                // the provider's item id.
                folderResponse.id = itm.id.ToString();
                folderResponse.isShared = itm.is_shared;
                folderResponse.folderId = itm.item_id;
                folderResponse.lastModified = itm.last_modified_on;
                folderResponse.mimeType = itm.mime_type;
                folderResponse.name = itm.name;
                folderResponse.isDefault = itm.is_default;
                _responseList.Add(folderResponse);
            }


            response = Ok(new
            {
                status = ResponseType.Ok,
                folders = _responseList
            });

            return response;
        }

        /// <summary>
        /// The file counterpart of GetGoogleFolders. It also returns size, and fileId holds the
        /// provider's item id.
        /// </summary>
        private ObjectResult GetGoogleFile(CloudAccountModel cloudAccount)
        {
            ObjectResult response = Problem();
            List<GoogleItem> items = _googleItemDataAccessProvider.GetGoogleFileRecordsByCloudAccount(cloudAccount.id);
            List<GoogleFileResponseModel> _responseList = new List<GoogleFileResponseModel>();

            foreach (GoogleItem itm in items)
            {
                GoogleFileResponseModel folderResponse = new GoogleFileResponseModel();
                folderResponse.id = itm.id.ToString();
                folderResponse.isShared = itm.is_shared;
                folderResponse.fileId = itm.item_id;
                folderResponse.lastModified = itm.last_modified_on;
                folderResponse.mimeType = itm.mime_type;
                folderResponse.name = itm.name;
                folderResponse.size = itm.size;
                folderResponse.isDefault = itm.is_default;
                _responseList.Add(folderResponse);
            }


            response = Ok(new
            {
                status = ResponseType.Ok,
                files = _responseList
            });

            return response;
        }

        private ObjectResult ProcessDeleteGoogleItems(UserModel user, CloudAccountModel cloudAccount, string type, List<string> items)
        {
            ObjectResult response = Problem();
            // The type argument plays no part in the delete. Files and folders are removed the
            // same way, by record id.
            if (cloudAccount.is_token_active)
            {
                response = DeleteGoogleFiles(user, cloudAccount, items);
            }
            else
            {
                response = _errorResponse.BadRequestResponse();
            }
            return response;
        }

        /// <summary>
        /// Marks each owned record inactive instead of removing it. A single success makes the
        /// whole call 200, and with no success the last failure is returned.
        /// </summary>
        private ObjectResult DeleteGoogleFiles(UserModel user, CloudAccountModel cloudAccount, List<string> items)
        {
            ObjectResult response = Problem();
            int deletedCount = 0;
            try
            {
                // Worked example: three ids, where the first is owned, the second belongs to
                // another account and the third is missing. deletedCount ends at 1, so the 200
                // replaces the 403 and 400 set along the way.
                foreach (string itm in items)
                {
                    // An id that is not a Guid throws here and ends the loop in the catch. Records
                    // already updated stay inactive.
                    GoogleItem item = _googleItemDataAccessProvider.GetGoogleItemSingleRecordById(new Guid(itm));
                    if (item != null)
                    {
                        if (item.cloud_account_id.Equals(cloudAccount.id))
                        {
                            item.is_active = false;
                            item.modified_by = user.id;
                            item.modified_on = DateTime.Now;

                            _googleItemDataAccessProvider.UpdateGoogleItemRecord(item);
                            deletedCount++;
                        }
                        else
                        {
                            response = _errorResponse.ActionNotAllowedResponse();
                        }
                    }
                    else
                    {
                        response = _errorResponse.BadRequestResponse();
                    }

                }

                // With an empty list, or with no owned records, deletedCount stays 0 and the last
                // error response stands. If no item was processed at all, that is the default 500.
                if (deletedCount > 0) //Atleast 1 item deleted successfully
                {
                    response = Ok(new
                    {
                        status = ResponseType.Ok,
                        message = ResponseMessage.ItemsDeletedSuccessfully
                    });
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, and the response keeps whatever value it held when
                // the exception was thrown.
                _logger.LogError("DeleteGoogleFiles Exception: " + ex.StackTrace);
            }

            return response;
        }

        #endregion


        #region LocalFolderDataControllerMethods
        private bool HasMissingParameters(string accountId, string folderName, string localPath)
        {
            // Empty strings count as missing, just like null.
            return string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(folderName) || string.IsNullOrEmpty(localPath);
        }

        private bool IsUserNotAllowed(string accountId)
        {
            // A user id that is not in GUID format throws here. A missing user record would be
            // dereferenced on the next line.
            UserModel userProfile = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            // Only accounts whose role equals the plain user role are refused, so any other role
            // value may browse and create local folders.
            return userProfile.role == (int)UserRoles.user;
        }

        private bool IsActionNotAllowed(string accountId)
        {
            // App admin mode blocks the local-folder actions for every account, regardless of
            // role.
            return _dataAccessUtil.IsAppAdminMode() || !_dataAccessUtil.IsUserActive(new Guid(accountId));
        }

        /// <summary>
        /// Creates the folder, or a numbered sibling if the name is taken. Any exception, including
        /// the permission probe failing hard, becomes a 500 Problem result.
        /// </summary>
        private ObjectResult ProcessLocalDirectoryCreation(string dir, string localPath)
        {
            ObjectResult response = Problem();

            try
            {
                if (!Directory.Exists(dir))
                {
                    response = CreateDirectory(dir, localPath);
                }
                else
                {
                    // Worked example: if "Scans" and "Scans (1)" exist, the loop tries "Scans
                    // (1)", moves suffix to 2, tries "Scans (2)", and creates that folder.
                    int suffix = 1;
                    string modifiedDir;
                    do
                    {
                        modifiedDir = $"{dir} ({suffix})";
                        suffix++;
                    } while (Directory.Exists(modifiedDir));

                    response = CreateDirectory(modifiedDir, localPath);
                }

                _logger.LogInformation("Stepped out Create Folder method.");
            }
            catch
            {
                return Problem();
            }

            return response;
        }

        private ObjectResult CreateDirectory(string dir, string localPath)
        {
            // The writability probe runs on the parent folder. A parent that exists but refuses a
            // test file gives FolderPathNotPublic instead of an exception.
            if (IsAccessibleFolderByPermission(localPath))
            {
                Directory.CreateDirectory(dir);

                // Existence is checked again after creation, so a create that reports no error but
                // leaves no folder still returns an error.
                if (!Directory.Exists(dir))
                {
                    return _errorResponse.UnableToLocateDirectory("Something went wrong while creating folder. ");
                }

                return Ok(new
                {
                    status = ResponseType.Ok,
                    message = ResponseType.Ok
                });
            }

            return _errorResponse.FolderPathNotPublic();
        }
        /// <summary>
        /// Lists the drives as top-level entries for the root view of GetLocalDirectory. The name
        /// is the drive root, for example "C:\" on Windows.
        /// </summary>
        private List<SimpleFolderModel> GetAvailableDrivers()
        {
            DriveInfo[] drives = DriveInfo.GetDrives();

            List<SimpleFolderModel> structure = new List<SimpleFolderModel>();
            foreach (DriveInfo drive in drives)
            {
                // A fixed drive is listed even when it is not ready. Removable or network drives
                // appear only when ready.
                if (drive.IsReady || drive.DriveType == DriveType.Fixed)
                {
                    structure.Add(new SimpleFolderModel
                    {
                        id = GenerateRandomHex(),
                        name = drive.Name,
                    });
                }
            }
            return structure;

        }
        /// <summary>
        /// Six random hex digits, for example "0A3F9C". A new Random is created on each call, so
        /// ids change between requests and are not guaranteed to be unique.
        /// </summary>
        private string GenerateRandomHex()
        {
            Random random = new();
            // random.Next(16) gives 0 to 15, and the "X" format turns each value into one
            // uppercase hex digit.
            return string.Join("", Enumerable.Range(0, 6).Select(_ => random.Next(16).ToString("X")));
        }
        /// <summary>
        /// Returns the immediate subfolders that are neither hidden nor system and that pass the
        /// write probe. Only names are returned, never full paths.
        /// </summary>
        private List<SimpleFolderModel> GetFolders(string localPath)
        {
            if (string.IsNullOrEmpty(localPath) || !Directory.Exists(localPath))
                return new List<SimpleFolderModel>();

            string[] directories = Directory.GetDirectories(localPath);

            List<SimpleFolderModel> directoriesList = new List<SimpleFolderModel>();
            foreach (var item in directories)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(item);

                // The bitwise test rejects a folder that has either attribute. The permission
                // probe is short-circuited for those folders, so no test file is written in them.
                if ((dirInfo.Attributes & (FileAttributes.Hidden | FileAttributes.System)) == 0 &&
                IsAccessibleFolderByPermission(item))
                {
                    directoriesList.Add(new SimpleFolderModel
                    {
                        id = GenerateRandomHex(),
                        name = Path.GetFileName(item),
                    });
                }
            }
            return directoriesList;
        }

        /// <summary>
        /// A folder counts as accessible only if a test file can be created, written, deleted and
        /// the folder listed. Any exception along the way returns false.
        /// </summary>
        private static bool IsAccessibleFolderByPermission(string folderPath)
        {
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Console.WriteLine("Folder does not exist.");
                    return false;
                }
                try
                {

                    // A fresh GUID file name avoids clashing with existing files. The probe
                    // briefly adds, then removes, a .tmp file in the folder.
                    string testFilePath = System.IO.Path.Combine(folderPath, Guid.NewGuid().ToString() + ".tmp");
                    using (FileStream fs = System.IO.File.Create(testFilePath))
                    {
                        byte[] data = new byte[] { 0x00, 0x01, 0x02, 0x03 }; // Example data to write
                        fs.Write(data, 0, data.Length);
                    }
                    System.IO.File.Delete(testFilePath);
                    // The listing is part of the test: a folder that allows writing but denies
                    // enumeration still fails.
                    Directory.GetFiles(folderPath);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Suggestions come from a text file under CommonApplicationData, one path per line. If
        /// that file is absent, the list is empty.
        /// </summary>
        private List<FolderInfoModel> GetFolderSuggestionList()
        {
            string suggestedFolderPath = GetSuggestedFolderPath();

            if (!System.IO.File.Exists(suggestedFolderPath))
                return new List<FolderInfoModel>();

            List<string> suggestedFolderPaths = GetSpecialFolderPaths(suggestedFolderPath);

            return ProcessdSuggestedFolderPaths(suggestedFolderPaths);
        }

        private string GetSuggestedFolderPath()
        {
            string kmSuggestedFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProgramDataFilesLocation.KMSuggestedLocalFolderPaths);

            string oemSuggestedFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProgramDataFilesLocation.OEMSuggestedLocalFolderPaths);

            // Which suggestion file is read depends on whether the setup ini has an admin-mode
            // value, as decided by isModeKM.
            return isModeKM() ? kmSuggestedFolderPath : oemSuggestedFolderPath;

        }

        /// <summary>
        /// Reads only the first setup ini path from Pathfinder. Any non-empty admin-mode value
        /// selects the KM suggestion file.
        /// </summary>
        private bool isModeKM()
        {


            Pathfinder pathfinder = new Pathfinder();
            Tuple<string, string> setupIniPath = pathfinder.GetSetupIniPath();
            string adminMode = new IniReader(setupIniPath.Item1).ReadContent(SetupIniConstants.AdminModeKey, SetupIniConstants.InstallSettings);

            return !String.IsNullOrEmpty(adminMode);
        }
        /// <summary>
        /// Each line is taken as is, with no trimming. Blank lines become empty entries that the
        /// later Directory.Exists check drops.
        /// </summary>
        private List<string> GetSpecialFolderPaths(string suggestedFolderPath)
        {
            List<string> suggestedFolderPaths = new List<string>();


            // The StreamReader takes ownership of fs, so disposing the reader also closes the file
            // stream.
            FileStream fs = new FileStream(suggestedFolderPath, FileMode.Open, FileAccess.Read);
            using (StreamReader streamReader = new StreamReader(fs, System.Text.Encoding.UTF8))
            {
                string? currentLine;
                while ((currentLine = streamReader.ReadLine()) != null)
                {
                    suggestedFolderPaths.Add(currentLine);
                }
            }
            return suggestedFolderPaths;
        }

        /// <summary>
        /// Keeps only the suggested paths that exist and pass the write probe, in file order.
        /// Duplicates are kept.
        /// </summary>
        private List<FolderInfoModel> ProcessdSuggestedFolderPaths(List<string> suggestedFolderPaths)
        {
            List<FolderInfoModel> _folders = new List<FolderInfoModel>();

            foreach (string folderPath in suggestedFolderPaths)
            {
                if (Directory.Exists(folderPath) && IsAccessibleFolderByPermission(folderPath))
                {
                    _folders.Add(GetFolderInfo(folderPath));
                }
            }

            return _folders;
        }
        /// <summary>
        /// The full path is returned alongside the display name, unlike SimpleFolderModel, so a
        /// suggestion can be opened directly.
        /// </summary>
        private FolderInfoModel GetFolderInfo(string folderPath) => new FolderInfoModel { name = GetFolderInfoName(folderPath), path = folderPath };
        private string GetFolderInfoName(string path)
        {
            string folderName = "";
            string[] splittedPath = path.Split(Path.DirectorySeparatorChar);
            // Takes the last segment after splitting on the platform separator. For example,
            // "C:\Users\Public\Documents" gives "Documents", while a path ending in a separator
            // gives "".
            folderName = splittedPath[^1];

            return folderName;
        }
        #endregion

    }

}
