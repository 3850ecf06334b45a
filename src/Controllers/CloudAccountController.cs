/*
 * Serves the HTTP API that links cloud storage accounts and registered local folders to an
 * application user and reports on them. Every endpoint first checks its parameters, then confirms
 * the user exists and is active, and only then hands off to a private Process… helper that does
 * the work and builds the ObjectResult. Linking and reconnecting share state held in two instance
 * fields: GetCloudProviderDetail must run first to load the decrypted provider settings, and the
 * token exchange result is then read by IsResponseOk, SetupCloudAccountData and
 * UpdateInvalidCloudAccount. Local folders are stored as cloud account rows whose email_address
 * holds the normalized folder path, so the listing, deletion and registration code branches on the
 * Local provider. The static folder checks at the end of the class probe the real file system
 * before a folder is accepted or listed.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Middleware.CloudAuthenticator;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.Common.CloudOperationUtil;
using System.Text.RegularExpressions;

namespace CloudConnectAgentApp.Controllers
{
    /// <summary>
    /// Every action is routed under api/v1/Accounts/{accountId}, so the accountId argument of each
    /// action is bound from the URL segment and parsed with new Guid(...). A malformed value throws
    /// FormatException, and the result then depends on whether the action catches it.
    /// </summary>
    [ApiController]
    [Route("api/v1/Accounts/{accountId}")]
    public class CloudAccountController : Controller
    {
        /// <summary>
        /// Reads and writes the cloud account rows. For a local folder row, email_address holds the
        /// folder path and is_token_active tracks whether that folder still exists.
        /// </summary>
        private ICloudAccountDataAccessProvider _cloudAccountDataAccessProvider;
        private IUserDataAccessProvider _userDataAccessProvider;
        /// <summary>
        /// Looks up provider records, such as GoogleDrive or Local, by id or by provider name.
        /// Those records hold the encrypted client id, secret and redirect URL.
        /// </summary>
        private ICloudServiceDataAccessProvider _cloudServiceDataAccessProvider;
        private IApiResponse _errorResponse;
        /// <summary>
        /// Holds the result of the last authorization-code exchange.
        /// ProcessCloudRequestTokenResponse and ProcessReconnectCloudAccountResponse fill it, and
        /// the helpers they call read its CloudAccount afterwards, so those helpers work only after
        /// one of those two methods has set it.
        /// </summary>
        private LinkCloudAccountResponseModel _linkCloudAccountResponseModel;
        /// <summary>
        /// Holds the decrypted settings of the provider picked by the last GetCloudProviderDetail
        /// call. GetAuthorizationUrlPerCloud, RequestTokenPerCloud, IsValidCloudProviderDetails and
        /// the refresh-token checks all read it, so each of them must come after the lookup for the
        /// right provider or they work on stale settings.
        /// </summary>
        private SupportedCloudProviderDetailsResponseModel _supportedCloudProviderDetailsResponseModel;
        private IDataAccessUtil _dataAccessUtil;
        private IGoogleItemDataAccessProvider _googleItemDataAccessProvider;
        private Microsoft.Extensions.Logging.ILogger _logger;
        private IServiceProvider _serviceProvider;

        /// <summary>
        /// Value of the optional "type" query argument of GetLinkedCloudAccounts that asks for the
        /// full client view (tokens, vectors, local paths) instead of the reduced list of active
        /// accounts.
        /// </summary>
        private readonly string CLIENT_REQUEST = "1";

        /// <summary>
        /// Used only by DeleteLocalServiceProvider to find the on-disk directory that belongs to a
        /// local account id.
        /// </summary>
        LocalDriveOperation localDriveOperation = new LocalDriveOperation();

        /// <summary>
        /// The parameter names differ from the fields they fill: cloudAuthorizationService becomes
        /// the cloud account provider and cloudCredentialService the cloud service provider. Both
        /// response models start out empty and are replaced during a request.
        /// </summary>
        public CloudAccountController(ICloudAccountDataAccessProvider cloudAuthorizationService,
                                      IUserDataAccessProvider userService,
                                      IApiResponse errorResponse,
                                      ICloudServiceDataAccessProvider cloudCredentialService,
                                      IDataAccessUtil dataAccessUtil,
                                      IGoogleItemDataAccessProvider googleItemDataAccessProvider,
                                      Microsoft.Extensions.Logging.ILogger<CloudAccountController> logger,
                                      IServiceProvider serviceProvider)
        {
            _cloudAccountDataAccessProvider = cloudAuthorizationService;
            _userDataAccessProvider = userService;
            _errorResponse = errorResponse;
            _linkCloudAccountResponseModel = new LinkCloudAccountResponseModel();
            _supportedCloudProviderDetailsResponseModel = new SupportedCloudProviderDetailsResponseModel();
            _cloudServiceDataAccessProvider = cloudCredentialService;
            _dataAccessUtil = dataAccessUtil;
            _googleItemDataAccessProvider = googleItemDataAccessProvider;
            _logger = logger;
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Returns the provider's sign-in URL for an active user. It loads the provider settings by
        /// cloudProviderId, accepts them only if IsValidCloudProviderDetails passes, and asks
        /// ProcessAuthorizationUrl for the URL. Missing ids give ParametersMissing, an unknown user
        /// gives 404, and an inactive user gives ActionNotAllowed.
        /// </summary>
        [Authorize]
        [HttpGet("CloudAccounts/AuthorizationUrl")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(OkGetAuthorizationUrlResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public ObjectResult GetAuthorizationUrl([Required] string accountId, [Required] string cloudProviderId)
        {
            _logger.LogInformation("Stepped in GetAuthorizationUrl method.");

            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudProviderId: " + cloudProviderId);
            // The response starts as Problem(). The empty catch below returns it unchanged when
            // anything throws, for example when accountId or cloudProviderId is not a valid GUID.
            ObjectResult response = Problem();
            try
            {
                if (string.IsNullOrEmpty(cloudProviderId) || string.IsNullOrEmpty(accountId))
                {
                    response = _errorResponse.ParametersMissing();
                }
                else if (_userDataAccessProvider.GetUserRecords().Exists(user => user.id == new Guid(accountId)))
                {
                    // The user list is searched first only to tell "no such user" (404) apart from
                    // "inactive user". This second lookup reads the same id again to get
                    // is_active.
                    if (_userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId)).is_active)
                    {
                        // Overwrites _supportedCloudProviderDetailsResponseModel. It must come
                        // before IsValidCloudProviderDetails and ProcessAuthorizationUrl, which
                        // read that field.
                        GetCloudProviderDetail(new Guid(cloudProviderId));
                        if (IsValidCloudProviderDetails())
                        {
                            response = ProcessAuthorizationUrl();
                        }
                        else
                        {
                            response = _errorResponse.BadRequestResponse();
                        }
                    }
                    else
                    {
                        response = _errorResponse.ActionNotAllowedResponse();
                    }
                }
                else
                {
                    response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                }
            }
            catch (Exception)
            { }

            _logger.LogInformation("Stepped out GetAuthorizationUrl method.");

            // Serializes the whole ObjectResult, including the generated URL, into the information
            // log. The other actions that log only StatusCode write less.
            string jsonResult = JsonSerializer.Serialize(response);
            _logger.LogInformation(jsonResult);

            return response;
        }
        
        /// <summary>
        /// Completes account linking. It exchanges the authorization code for a token with the
        /// chosen provider, stores a new cloud account for the user, and for GoogleDrive creates
        /// the named default scan folder. A user who already links that email address gets
        /// DuplicateEntry (409). The preconditions match GetAuthorizationUrl, except that missing
        /// parameters here answer BadRequest instead of ParametersMissing.
        /// </summary>
        [Authorize]
        [HttpPost("CloudAccounts")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(OkRequestTokenResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(409, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public async Task<ObjectResult> RequestToken([Required] string accountId, [Required] string code, [Required] string cloudProviderId, [Required] string defaultScanFoldername)
        {
            _logger.LogInformation("Stepped in RequestToken method.");

            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudProviderId: " + cloudProviderId);
            _logger.LogInformation("defaultScanFoldername: " + defaultScanFoldername);

            ObjectResult response = Problem();
            try
            {
                // All four inputs must be non-empty; defaultScanFoldername is needed even though
                // only the GoogleDrive branch uses it.
                if (string.IsNullOrEmpty(cloudProviderId) || string.IsNullOrEmpty(code) || string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(defaultScanFoldername))
                {
                    response = _errorResponse.BadRequestResponse();
                }
                else if (_userDataAccessProvider.GetUserRecords().Exists(user => user.id == new Guid(accountId)))
                {
                    if(_userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId)).is_active)
                    {
                        GetCloudProviderDetail(new Guid(cloudProviderId));
                        if (IsValidCloudProviderDetails())
                        {
                            // The code is passed through unchanged to the provider's token
                            // request; the accountId string is turned into a Guid again here for
                            // the new row's user_id.
                            response = await ProcessCloudRequestTokenResponse(new Guid(accountId), code, defaultScanFoldername);
                        }
                        else
                        {
                            response = _errorResponse.BadRequestResponse();
                        }
                    }
                    else
                    {
                        response = _errorResponse.ActionNotAllowedResponse();
                    }
                }
                else
                {
                    response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                }
            }
            catch (Exception)
            { }

            _logger.LogInformation("Stepped out RequestToken method.");

            // Only the numeric status code is logged, so the token and vector in a successful
            // response body stay out of the log.
            string jsonResult = JsonSerializer.Serialize(response.StatusCode);
            _logger.LogInformation(jsonResult);

            return response;
        }

        /// <summary>
        /// Lists a user's linked accounts, either for every provider (cloudProvider equal to
        /// CloudProviders.All) or for one named provider. Before listing, it refreshes each
        /// account's token status. Passing type "1" gives the full client view; any other value,
        /// including the default empty string, gives only active accounts in the reduced form.
        /// </summary>
        [Authorize]
        [HttpGet("CloudAccounts")]
        [Consumes("application/json")]
        [Swashbuckle.AspNetCore.Annotations.SwaggerOperation(Tags = new[] { "Device" })]
        [ProducesResponseType(200, Type = typeof(OkGetLinkedCloudAccountsResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public async Task<ObjectResult> GetLinkedCloudAccounts([Required] string accountId, [Required] string cloudProvider, string type = "")
        {
            _logger.LogInformation("Stepped in GetLinkedCloudAccounts method.");

            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudProvider: " + cloudProvider);
            _logger.LogInformation("type: " + type);

            ObjectResult response = Problem();
            try
            {
                // An unknown provider name is reported as ParametersMissing, the same answer as an
                // empty one; IsCloudProviderValid accepts only the five exact constants.
                if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudProvider) || !IsCloudProviderValid(cloudProvider))
                {
                    response = _errorResponse.ParametersMissing();
                }
                else if (_userDataAccessProvider.GetUserRecords().Exists(user => user.id == new Guid(accountId)))
                {
                    if (_userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId)).is_active)
                    {
                        // The user is looked up again inside ProcessGetLinkedCloudAccounts, so
                        // this call also repeats the existence check done above.
                        response = await ProcessGetLinkedCloudAccounts(new Guid(accountId), cloudProvider, type);
                    }
                    else
                    {
                        response = _errorResponse.ActionNotAllowedResponse();
                    }
                }
                else
                {
                    response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                }
            }
            catch (Exception)
            { }    
            
            _logger.LogInformation("Stepped out GetLinkedCloudAccounts method.");

            string jsonResult = JsonSerializer.Serialize(response.StatusCode);
            _logger.LogInformation(jsonResult);

            return response;
        }

        /// <summary>
        /// Returns one linked account with its provider, email or path, active flag, token and
        /// vector. It has no try/catch, so a malformed accountId or cloudAccountId throws out of
        /// the action instead of returning Problem(). An account that exists but belongs to another
        /// user answers 404, the same as a missing one.
        /// </summary>
        [Authorize]
        [HttpGet("CloudAccounts/{cloudAccountId}")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(OKGetCloudAccountInformationResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public Task<ObjectResult> GetLinkedCloudAccountInformation([Required] string accountId, [Required] string cloudAccountId)
        {
            _logger.LogInformation("Stepped in GetLinkedCloudAccountInformation method.");

            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);

            ObjectResult response = Problem();

            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId))
            {
                response = _errorResponse.ParametersMissing();
            }
            else if (_userDataAccessProvider.GetUserRecords().Exists(user => user.id == new Guid(accountId)))
            {
                if (_userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId)).is_active)
                {
                    // Ownership is checked before any data is read, so no details of another
                    // user's account are returned.
                    if (IsCloudAccountOwnedByUser(cloudAccountId, new Guid(accountId)))
                    {
                        response = ProcessGetLinkedCloudAccountInformation(cloudAccountId);
                    }
                    else
                    {
                        response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                    }
                }
                else
                {
                    response = _errorResponse.ActionNotAllowedResponse();
                }
            }
            else
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            _logger.LogInformation("Stepped out GetLinkedCloudAccounts method.");

            string jsonResult = JsonSerializer.Serialize(response.StatusCode);
            _logger.LogInformation(jsonResult);

            // The work is synchronous; Task.FromResult only fits the Task-returning signature.
            return Task.FromResult(response);
        }
        
        /// <summary>
        /// Re-authorizes accounts whose token no longer works. The code is exchanged for a new
        /// token, and the email the provider returns must be one of cloudAccountsEmailAddress. The
        /// matching stored account then gets the new token and vector. An email outside the list
        /// yields 409 or 404 from SetupFailedResponse.
        /// </summary>
        [Authorize]
        [HttpPut("CloudAccounts")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(OkRequestTokenResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(409, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public async Task<ObjectResult> ReconnectCloudAccount([Required] string accountId, [Required] string code, [Required] string cloudProviderId, [Required] List<string> cloudAccountsEmailAddress)
        {
            _logger.LogInformation("Stepped in ReconnectCloudAccount method.");

            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudProviderId: " + cloudProviderId);
            _logger.LogInformation("cloudAccountEmailAddress: " + cloudAccountsEmailAddress.ToList()?.ToString());

            ObjectResult response = Problem();
            try
            {
                // An empty email list counts as a missing parameter, because VerifyResponseData
                // could never match anything.
                if (string.IsNullOrEmpty(cloudProviderId) || string.IsNullOrEmpty(code) || string.IsNullOrEmpty(accountId) || (cloudAccountsEmailAddress.Count == 0))
                {
                    response = _errorResponse.ParametersMissing();
                }
                else if (_userDataAccessProvider.GetUserRecords().Exists(user => user.id == new Guid(accountId)))
                {
                    if (_userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId)).is_active)
                    {
                        GetCloudProviderDetail(new Guid(cloudProviderId));
                        if (IsValidCloudProviderDetails())
                        {
                            // On success the body carries only the updated cloudAccountId, not the
                            // new token.
                            response = await ProcessReconnectCloudAccountResponse(code, cloudAccountsEmailAddress, new Guid(accountId));
                        }
                        else
                        {
                            response = _errorResponse.BadRequestResponse();
                        }
                    }
                    else
                    {
                        response = _errorResponse.ActionNotAllowedResponse();
                    }
                }
                else
                {
                    response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                }
            }
            catch (Exception)
            { }

            _logger.LogInformation("Stepped out ReconnectCloudAccount method.");

            string jsonResult = JsonSerializer.Serialize(response);
            _logger.LogInformation(jsonResult);

            return response;
        }

        /// <summary>
        /// Soft-deletes one or more of the user's linked accounts by id. The rows are marked
        /// inactive instead of removed, their Google items are deleted, and for Local accounts
        /// outside admin mode a directory on disk is deleted too. The answer is 200 if at least one
        /// account was deleted.
        /// </summary>
        [Authorize]
        [HttpDelete("CloudAccounts")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public ObjectResult DeleteCloudAccount([Required] string accountId, [Required] List<string> cloudAccountIds)
        {
            _logger.LogInformation("Stepped in DeleteCloudAccount method.");

            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountIds: " + cloudAccountIds.ToString());

            ObjectResult response = Problem();

            // This lookup runs before the try block, so a malformed accountId throws out of the
            // action instead of returning the Problem() result.
            UserModel loggedInUser = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            try
            {
                if (loggedInUser != null)
                {
                    if (loggedInUser.is_active)
                    {
                        // An empty id list is rejected as BadRequest before any account is
                        // touched.
                        if (cloudAccountIds.Count == 0)
                        {
                            response = _errorResponse.BadRequestResponse();
                        }
                        else
                        {
                            // Ids that belong to other users or do not exist are skipped inside
                            // the helper; see ProcessDeleteCloudAccount for how mixed results are
                            // reported.
                            response = ProcessDeleteCloudAccount(cloudAccountIds, loggedInUser);
                        }
                    }
                    else
                    {
                        response = _errorResponse.ActionNotAllowedResponse();
                    }
                }
                else
                {
                    response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                }
            }
            catch (Exception)
            { }

            _logger.LogInformation("Stepped out DeleteCloudAccount method.");

            string jsonResult = JsonSerializer.Serialize(response);
            _logger.LogInformation(jsonResult);

            return response;
        }

        /// <summary>
        /// Registers a folder on this machine as a Local account for the user. The checks run in
        /// order, and the first failure decides the answer: parameters, then role, then app mode
        /// and activity, then folder visibility, root, writability, ACL read rights and existence,
        /// then nesting depth. Duplicates are caught later in ProcessLocalDirectoryRegistration.
        /// </summary>
        [Authorize]
        [HttpPost("Local")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public ObjectResult AddLocalDirectory([Required] string accountId, LocalFolderRequestInfo localRequestInfo)
        {
            _logger.LogInformation("Stepped in AddLocalServiceProvider method.");

            ObjectResult response = Problem();
            UserModel currentUser = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));

            // localRequestInfo is used without a null check, so a body that deserializes to null
            // makes this line throw.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(localRequestInfo.folderPath) || string.IsNullOrEmpty(localRequestInfo.customName))
            {
                response = _errorResponse.ParametersMissing();
            }
            else if (currentUser.role == (int)UserRoles.user)
            {
                // Users whose role is UserRoles.user may not register local folders; only other
                // roles get past this point.
                response = _errorResponse.UserRoleNotAllowed();
            }
            else if (_dataAccessUtil.IsAppAdminMode() || !_dataAccessUtil.IsUserActive(new Guid(accountId)))
            {
                // Local registration is refused whenever the app runs in admin mode, as well as
                // for inactive users.
                response = _errorResponse.ActionNotAllowedResponse();
            }
            else if (!IsInPublicFolder(localRequestInfo.folderPath) || IsInRootFolderPath(localRequestInfo.folderPath) || !IsAccessibleFolderByPermission(localRequestInfo.folderPath)
                || !IsDirectoryAccessibleByCurrentUser(localRequestInfo.folderPath) || !IsValidDirectoryPath(localRequestInfo.folderPath))
            {
                // All five path tests share this one answer, so the client cannot tell which one
                // failed. The write probe in IsAccessibleFolderByPermission creates and deletes a
                // temporary file in the target folder.
                response = _errorResponse.FolderPathNotPublic();
            }
            else if (FolderValidator.IsMaxSubFolderLimitReached(localRequestInfo.folderPath, SubFolderLevelAccess.limit_six))
            {
                // Depth is checked with FolderValidator against SubFolderLevelAccess.limit_six
                // after the access tests have passed.
                response = _errorResponse.FolderPathLevelOutOfBounds();
            }
            else
            {
                // The path is normalized and checked for duplicates across all users' accounts
                // before any row is written.
                response =  ProcessLocalDirectoryRegistration(accountId, localRequestInfo);
            }
            return response;
        }

        /// <summary>
        /// Tells the client whether a directory exists, after checking that the user exists and is
        /// active. Runs of backslashes in the path are collapsed first. A user lookup failure, such
        /// as a malformed accountId, is answered as BadRequest instead of Problem().
        /// </summary>
        [Authorize]
        [HttpPost("Local/FolderPathChecker")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public IActionResult CheckDirectory([Required] string accountId, LocalPathRequestInfo requestInfo)
        {
            ObjectResult response = Problem();

            string directoryPath = requestInfo.localPath;

            if (string.IsNullOrEmpty(directoryPath) && string.IsNullOrEmpty(accountId))
            {
                response = BadRequest("Directory path cannot be empty.");
            }
            else
            {
                try
                {
                    // Any exception from this lookup or the checks after it is caught below and
                    // turned into BadRequest.
                    UserModel user = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
                    response = IsUserExist(ref directoryPath, user);
                }
                catch (Exception)
                {
                    response = _errorResponse.BadRequestResponse();
                }
            }
            return response;
        }

        /// <summary>
        /// First link of the CheckDirectory chain: a null user ends it with 404; otherwise the path
        /// goes on to the activity check. The path is passed by ref so the normalized form reaches
        /// the end of the chain.
        /// </summary>
        private ObjectResult IsUserExist(ref string directoryPath, UserModel loggedInUser)
        {
            ObjectResult response;

            if (loggedInUser != null)
            {
                response = IsCurrentUserActive(ref directoryPath, loggedInUser);
            }
            else
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return response;
            
        }

        /// <summary>
        /// An inactive user gets ActionNotAllowed and the directory is never touched.
        /// </summary>
        private ObjectResult IsCurrentUserActive(ref string directoryPath, UserModel loggedInUser)
        {
            ObjectResult response;
            if (loggedInUser.is_active)
            {
                response = IsDirectoryMatch(ref directoryPath);
            }
            else
            {
                response = _errorResponse.ActionNotAllowedResponse();
            }
            return response;
        }

        /// <summary>
        /// Always answers 200; the existence result is in the body as isDirectoryExist, so a
        /// missing folder is not an error status.
        /// </summary>
        private ObjectResult IsDirectoryMatch(ref string directoryPath)
        {
            ObjectResult response;

            // The pattern matches one or more backslashes and the replacement is a single
            // backslash. For example, the text C:\\Scans\\\A becomes C:\Scans\A before
            // Directory.Exists runs.
            directoryPath = Regex.Replace(directoryPath, @"\\+", "\\");
            bool isDirectoryExist = Directory.Exists(directoryPath);

            response = Ok(new
            {
                status = ResponseType.Ok,
                isDirectoryExist = isDirectoryExist
            });


            return response;
        }

        /// <summary>
        /// Turns an empty URL from GetAuthorizationUrlPerCloud into IncompleteResponse; a provider
        /// without an authenticator case lands there.
        /// </summary>
        private ObjectResult ProcessAuthorizationUrl()
        {
            ObjectResult response = Problem();
            string url = GetAuthorizationUrlPerCloud();
            if (string.IsNullOrEmpty(url))
            {
                response = _errorResponse.IncompleteResponse();
            }
            else
            {
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    authorizationUrl = url
                });
            }

            return response;
        }

        /// <summary>
        /// Only GoogleDrive has an authenticator here. Any other provider value, including the
        /// Local one, yields an empty string and so an incomplete response.
        /// </summary>
        private string GetAuthorizationUrlPerCloud()
        {
            string url;
            switch (_supportedCloudProviderDetailsResponseModel.Provider)
            {
                case CloudProviders.GoogleDrive:
                    url = new GoogleAuthenticator(_supportedCloudProviderDetailsResponseModel, _serviceProvider, _logger).GetAuthorizationUrl();
                    break;
                default:
                    url = string.Empty;
                    break;
            }
            return url;
        }

        /// <summary>
        /// Runs the code exchange, checks that the result has a token and an email, and only then
        /// stores the account. A failed exchange gives IncompleteResponse and writes nothing.
        /// </summary>
        private async Task<ObjectResult> ProcessCloudRequestTokenResponse(Guid accountId, string code, string defaultScanFoldername)
        {
            ObjectResult response = Problem();
            _linkCloudAccountResponseModel = new LinkCloudAccountResponseModel();
            // The assignment on the previous line is replaced at once by the exchange result,
            // which IsResponseOk and StoreLinkedCloudAccountAsync then read from the field.
            _linkCloudAccountResponseModel = await RequestTokenPerCloud(code);

            // Requires CloudAccount to be non-null and both EncryptedToken and EmailAddress to be
            // non-empty; see IsResponseOk.
            if (IsResponseOk())
            {
                response = await StoreLinkedCloudAccountAsync(accountId, defaultScanFoldername);
            }
            else
            {
                response = _errorResponse.IncompleteResponse();
            }

            return response;
        }

        /// <summary>
        /// Writes the new account row, then for GoogleDrive asks GoogleDriveOperationUtil to create
        /// the default scan folder, and stores the returned GoogleItem if there is one. The row is
        /// already saved when folder creation runs, so a null item still answers 200.
        /// </summary>
        private async Task<ObjectResult> StoreLinkedCloudAccountAsync(Guid accountId, string defaultScanFoldername)
        {
            ObjectResult response = Problem();
            // Duplicates are judged per user: the same email linked by a different user does not
            // block this link.
            if (IsLinkedAccountExists(_linkCloudAccountResponseModel.CloudAccount.EmailAddress, accountId))
            {
                response = _errorResponse.DuplicateEntryResponse();
            }
            else
            {
                CloudAccountModel cloud = SetupCloudAccountData(accountId);
                _cloudAccountDataAccessProvider.AddCloudAccountRecord(cloud);

                // The Provider null check comes first so Equals is not called on null when the
                // provider lookup found nothing.
                if (_supportedCloudProviderDetailsResponseModel.Provider != null && _supportedCloudProviderDetailsResponseModel.Provider.Equals(CloudProviders.GoogleDrive))
                {
                    GoogleItem? googleitem = await new GoogleDriveOperationUtil(_serviceProvider, _logger).ProcessGoogleDefaultScanFolderCreation(cloud, defaultScanFoldername);
                    if (googleitem != null)
                    {
                        _googleItemDataAccessProvider.AddGoogleItemRecord(googleitem);
                    }
                }

                // The encrypted token and its vector are returned to the caller together with the
                // new id.
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    cloudAccountId = cloud.id.ToString(),
                    emailAddress = cloud.email_address,
                    token = cloud.token,
                    vector = cloud.vector
                });
            }
            return response;
        }

        /// <summary>
        /// Maps the exchange result and provider id onto a new row. Both timestamps take the
        /// provider's DateModified, and the user is recorded as both creator and modifier.
        /// </summary>
        private CloudAccountModel SetupCloudAccountData(Guid accountId)
        {
            CloudAccountModel cloud = new CloudAccountModel();
            // The fields are filled only when a provider ID was loaded; new Guid on that ID would
            // throw if it were not a GUID string.
            if (!string.IsNullOrEmpty(_supportedCloudProviderDetailsResponseModel.ID))
            {
                cloud.user_id = accountId;
                cloud.cloud_provider_id = new Guid(_supportedCloudProviderDetailsResponseModel.ID);
                cloud.email_address = _linkCloudAccountResponseModel.CloudAccount.EmailAddress;
                cloud.full_name = _linkCloudAccountResponseModel.CloudAccount.Name;
                cloud.token = _linkCloudAccountResponseModel.CloudAccount.EncryptedToken;
                cloud.vector = _linkCloudAccountResponseModel.CloudAccount.VectorValue;
                cloud.is_token_active = true;
                cloud.is_active = true;
                // created_on and modified_on come from the same value, so a freshly linked account
                // shows them as equal.
                cloud.modified_on = _linkCloudAccountResponseModel.CloudAccount.DateModified;
                cloud.created_on = _linkCloudAccountResponseModel.CloudAccount.DateModified;
                cloud.modified_by = accountId;
                cloud.created_by = accountId;
            }
            return cloud;
        }

        /// <summary>
        /// Case-sensitive, exact comparison of email_address among the rows GetCloudAccountRecords
        /// returns for this user; a different letter case counts as a different account.
        /// </summary>
        private bool IsLinkedAccountExists(string emailAdress, Guid accountId)
        {
            var linkedAccount = _cloudAccountDataAccessProvider.GetCloudAccountRecords(accountId).Find(linkedAccount => linkedAccount.email_address == emailAdress);
            if (linkedAccount != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same exchange as ProcessCloudRequestTokenResponse, but on success it updates an existing
        /// row through VerifyResponseData instead of adding one.
        /// </summary>
        private async Task<ObjectResult> ProcessReconnectCloudAccountResponse(string code, List<string> cloudAccountEmails, Guid accountId)
        {
            ObjectResult response = Problem();
            _linkCloudAccountResponseModel = new LinkCloudAccountResponseModel();
            _linkCloudAccountResponseModel = await RequestTokenPerCloud(code);

            if (IsResponseOk())
            {
                response = VerifyResponseData(cloudAccountEmails, accountId);
            }
            else
            {
                response = _errorResponse.IncompleteResponse();
            }

            return response;
        }

        /// <summary>
        /// Accepts the exchange only if the provider's email appears in the caller's list, then
        /// updates that user's row with the same email. If the email is listed but the user has no
        /// row with it, UpdateInvalidCloudAccount receives null and the Problem() result is
        /// returned.
        /// </summary>
        private ObjectResult VerifyResponseData(List<string> cloudAccountsEmail, Guid accountId)
        {
            ObjectResult response = Problem();
            // string.Equals here is ordinal and case-sensitive, so "A@x" in the list does not
            // match "a@x" from the provider.
            string emailAddress = cloudAccountsEmail.FirstOrDefault(email => email.Equals(_linkCloudAccountResponseModel.CloudAccount.EmailAddress)) ?? string.Empty;
            if (!string.IsNullOrEmpty(emailAddress))
            {
                // The row is searched only among this user's accounts, so a reconnect cannot take
                // over another user's row.
                CloudAccountModel? cloud = _cloudAccountDataAccessProvider.GetCloudAccountRecords(accountId).FirstOrDefault(account => account.email_address == _linkCloudAccountResponseModel.CloudAccount.EmailAddress);
                response = UpdateInvalidCloudAccount(cloud);
            }
            else
            {
                response = SetupFailedResponse(_linkCloudAccountResponseModel.CloudAccount.EmailAddress);
            }

            return response;
        }

        /// <summary>
        /// Chooses the error for an email the caller did not list. The lookup by email is not
        /// limited to this user: no row, or an inactive one, gives Conflict (409), and an active
        /// row gives 404.
        /// </summary>
        private ObjectResult SetupFailedResponse(string emailAddress)
        {
            ObjectResult response = Problem();
            CloudAccountModel cloudAccount = _cloudAccountDataAccessProvider.GetCloudAccountSingleRecordByEmailAddress(emailAddress);
            // The null check must come first, because is_active is read only when the row exists.
            if (cloudAccount == null || !cloudAccount.is_active)
            {
                response = _errorResponse.ConflictResponse();
            }
            else
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return response;
        }

        /// <summary>
        /// Reads the shared exchange result, so it is meaningful only right after
        /// RequestTokenPerCloud has filled _linkCloudAccountResponseModel.
        /// </summary>
        private bool IsResponseOk()
        {
            if (_linkCloudAccountResponseModel.CloudAccount != null
               && !string.IsNullOrEmpty(_linkCloudAccountResponseModel.CloudAccount.EncryptedToken)
               && !string.IsNullOrEmpty(_linkCloudAccountResponseModel.CloudAccount.EmailAddress))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the new encrypted token, vector and timestamp from the exchange result onto the
        /// row, marks its token active, records the owning user as modifier and saves it. A null
        /// row skips all of this and leaves the Problem() result.
        /// </summary>
        private ObjectResult UpdateInvalidCloudAccount(CloudAccountModel cloudAccountToUpdate)
        {
            ObjectResult response = Problem();

            if (cloudAccountToUpdate != null)
            {
                var updatedAccount = cloudAccountToUpdate;
                updatedAccount.token = _linkCloudAccountResponseModel.CloudAccount.EncryptedToken;
                updatedAccount.vector = _linkCloudAccountResponseModel.CloudAccount.VectorValue;
                updatedAccount.modified_on = _linkCloudAccountResponseModel.CloudAccount.DateModified;
                updatedAccount.is_token_active = true;
                // modified_by takes the row's own user_id instead of the caller id; reconnect only
                // reaches here for rows of that same user.
                updatedAccount.modified_by = cloudAccountToUpdate.user_id;

                _cloudAccountDataAccessProvider.UpdateCloudAccountRecord(updatedAccount);

                response = Ok(new
                {
                    status = ResponseType.Ok,
                    cloudAccountId = updatedAccount.id.ToString()
                });
            }
            return response;
        }

        /// <summary>
        /// Reads the settings loaded by GetCloudProviderDetail. After a lookup with an unknown
        /// provider id the model is fresh and unfilled, so all three strings are empty and the
        /// method returns false, which callers turn into BadRequest.
        /// </summary>
        private bool IsValidCloudProviderDetails()
        {
            if (!string.IsNullOrEmpty(_supportedCloudProviderDetailsResponseModel.ClientId)
               || !string.IsNullOrEmpty(_supportedCloudProviderDetailsResponseModel.ClientSecret)
               || !string.IsNullOrEmpty(_supportedCloudProviderDetailsResponseModel.RedirectUrl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Like GetAuthorizationUrlPerCloud, only GoogleDrive exchanges the code; the authenticator
        /// gets the decrypted client settings loaded earlier.
        /// </summary>
        private async Task<LinkCloudAccountResponseModel> RequestTokenPerCloud(string code)
        {
            LinkCloudAccountResponseModel linkCloudAccountResponseModel;
            switch (_supportedCloudProviderDetailsResponseModel.Provider)
            {
                case CloudProviders.GoogleDrive:
                    linkCloudAccountResponseModel = await new GoogleAuthenticator(_supportedCloudProviderDetailsResponseModel, _serviceProvider, _logger).RequestAccessToken(code);
                    break;
                
                default:
                    // An empty model has no CloudAccount, so IsResponseOk fails and the caller
                    // answers IncompleteResponse.
                    linkCloudAccountResponseModel = new LinkCloudAccountResponseModel();
                    break;

            }
            return linkCloudAccountResponseModel;
        }
    
        /// <summary>
        /// Re-reads the user by id and routes to the all-providers or single-provider listing; a
        /// user missing at this point gives 404.
        /// </summary>
        private async Task<ObjectResult> ProcessGetLinkedCloudAccounts(Guid accountId, string cloudProvider, string type)
        {
            ObjectResult response = Problem();
            UserModel? loggedInUser = _userDataAccessProvider.GetUserSingleRecordById(accountId);

            if (loggedInUser != null)
            {
                response = await GetAllLinkedCloudAccounts(loggedInUser, cloudProvider, type);
            }
            else
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return response;
        }
        
        /// <summary>
        /// Dispatches on the exact CloudProviders.All string; any other accepted name goes to the
        /// per-provider listing.
        /// </summary>
        private async Task<ObjectResult> GetAllLinkedCloudAccounts(UserModel loggedInUser, string cloudProvider, string requestSource)
        {
            ObjectResult response = Problem();
            if (cloudProvider.Equals(CloudProviders.All))
            {
                response = await GetAllLinkedCloudAccounts(loggedInUser, requestSource);
            }
            else
            {
                response = await GetAllLinkedCloudAccountsByServiceProvider(loggedInUser, cloudProvider, requestSource);
            }
            return response;
        }

        /// <summary>
        /// Refreshes token status for every account of the user, then builds the list from the
        /// reloaded rows. Client requests get every row with a known provider, inactive ones
        /// included, each with its IsActive flag. Other callers get only active rows, and Local
        /// rows only when the folder passes the visibility and write checks. Rows whose provider id
        /// has no service record are left out of both views.
        /// </summary>
        private async Task<ObjectResult> GetAllLinkedCloudAccounts(UserModel loggedInUser, string requestSource)
        {
            ObjectResult response = Problem();

            // Must run before the rows are read below, so the listing reflects any refresh token
            // found invalid.
            await UpdateCloudTokenBasedOnRefreshTokenStatus(loggedInUser);

            var linkedCloudObjects = new List<LinkedCloudAccountModelResponseForClient>();
            var userAccounts = new List<LinkedCloudAccountModel>();
            List<CloudAccountModel> cloudAccounts = _cloudAccountDataAccessProvider.GetCloudAccountRecords(loggedInUser.id);

            var isAdminMode = _dataAccessUtil.IsAppAdminMode();

            if (cloudAccounts.Count > 0)
            {
                foreach (CloudAccountModel cloudAccount in cloudAccounts)
                {
                    if (!string.IsNullOrEmpty(cloudAccount.cloud_provider_id.ToString()))
                    {
                        CloudServiceProviderModel cloudAccountModel = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccount.cloud_provider_id);
                        // The Local provider record is looked up again for each account; its id
                        // marks which rows describe folders instead of cloud accounts.
                        var localProvider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordByProvider(CloudProviders.Local);

                        if (cloudAccountModel != null)
                        {
                            // For a Local row, is_token_active is recomputed from whether the
                            // folder exists. The value only feeds this response and is not saved
                            // here.
                            if (localProvider?.id == cloudAccount.cloud_provider_id)
                            { 
                                cloudAccount.is_token_active = Directory.Exists(cloudAccount.email_address);
                            }

                            // CLIENT_REQUEST is compared by exact string match, so only "1" picks
                            // the client view.
                            if (requestSource.Equals(CLIENT_REQUEST))
                            {
                                linkedCloudObjects.Add(SetupLinkedCloudAccountResponseForClient(cloudAccount, cloudAccountModel.provider));
                            }
                            else if (cloudAccountModel.provider == CloudProviders.Local)
                            {
                                // For Local rows in the reduced view, the folder must pass both
                                // checks. IsAccessibleFolderByPermission writes and deletes a
                                // temporary file in each such folder every time the list is built.
                                if (IsInPublicFolder(cloudAccount.email_address) && IsAccessibleFolderByPermission(cloudAccount.email_address))
                                {
                                    userAccounts.Add(SetupLinkedCloudAccountResponseForMFP(cloudAccount, cloudAccountModel.provider));
                                }
                            }
                            else
                            {
                                userAccounts.Add(SetupLinkedCloudAccountResponseForMFP(cloudAccount, cloudAccountModel.provider));
                            }
                        }
                    }
                }
            }

            // In the client view linkedServiceCount counts every returned row; in the reduced view
            // both the list and the count include only active rows.
            if (requestSource.Equals(CLIENT_REQUEST))
            {
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    linkedServices = linkedCloudObjects.ToList(),
                    linkedServiceCount = linkedCloudObjects.Count
                });
            }
            else
            {
                // For example, with three rows of which one has is_token_active false, the reduced
                // view returns two services and linkedServiceCount 2.
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    linkedServices = userAccounts.Where(a => a.IsActive).ToList(),
                    linkedServiceCount = userAccounts.Count(a => a.IsActive)
                });
            }

            return response;
        }

        // Update user CloudAccount is_token_active based on RefreshTokenStatus
        private async Task UpdateCloudTokenBasedOnRefreshTokenStatus(UserModel loggedInUser)
        {
            // Each account reloads the provider settings into the shared field before its refresh
            // token is tested. Local rows and rows already inactive are not contacted. Every row
            // is saved afterwards, whether or not anything changed.
            List<CloudAccountModel> cloudAccounts = _cloudAccountDataAccessProvider.GetCloudAccountRecords(loggedInUser.id);
                                                                                   
            var providerLocal = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordByProvider(CloudProviders.Local);

            if (cloudAccounts.Count > 0)
            {
                foreach (CloudAccountModel cloudAccount in cloudAccounts)
                {
                    // The check below needs the client settings of this account's own provider, so
                    // the shared model is reloaded for each row.
                    GetCloudProviderDetail(cloudAccount.cloud_provider_id);
                    if (cloudAccount.is_token_active && providerLocal?.id != cloudAccount.cloud_provider_id)
                    {
                        // The stored token is decrypted with its vector to get the refresh token,
                        // and GoogleAuthenticator decides whether it is still valid.
                        var refreshTokenStatus = await new GoogleAuthenticator(_supportedCloudProviderDetailsResponseModel, _serviceProvider, _logger).IsRefreshTokenValid(new Cryptography().DecryptToken(cloudAccount.token, cloudAccount.vector).RefreshToken);

                        if (!refreshTokenStatus)
                        {
                            cloudAccount.is_token_active = false;
                            cloudAccount.modified_on = DateTime.Now;
                        }
                    }

                    // Saving happens for each row in the loop, so a user with n accounts causes n
                    // updates on every listing.
                    _cloudAccountDataAccessProvider.UpdateCloudAccountRecord(cloudAccount);
                }
            }
        }

        /// <summary>
        /// Lists one provider's accounts for the user. An unknown provider name gives BadRequest,
        /// and asking for Local while the app is in admin mode gives ApplicationModeNotAllowed.
        /// Otherwise the client and reduced views are built the same way as in the all-providers
        /// listing.
        /// </summary>
        private async Task<ObjectResult> GetAllLinkedCloudAccountsByServiceProvider(UserModel loggedInUser, string cloudProvider, string requestSource)
        {
            ObjectResult response = Problem();
            CloudServiceProviderModel? cloudServiceProvider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordByProvider(cloudProvider);

            if (cloudServiceProvider != null)
            {
                await UpdateCloudTokenBasedOnRefreshTokenStatus(loggedInUser, cloudServiceProvider);

                var linkedCloudObjects = new List<LinkedCloudAccountModelResponseForClient>();
                var userAccounts = new List<LinkedCloudAccountModel>();
                List<CloudAccountModel> cloudAccounts = _cloudAccountDataAccessProvider.GetCloudAccountRecords(loggedInUser.id, cloudServiceProvider.id);

                var isAdminMode = _dataAccessUtil.IsAppAdminMode();

                // This check comes after the token refresh above has already run, so a refused
                // Local request still updates stored statuses.
                if (isAdminMode && (cloudServiceProvider.provider).Equals(CloudProviders.Local))
                {
                    response = _errorResponse.ApplicationModeNotAllowed();
                    _logger.LogInformation("Unsupported application mode");
                }
                else
                {
                    if (cloudAccounts.Count > 0)
                    {

                        foreach (CloudAccountModel cloudAccount in cloudAccounts)
                        {
                            // Unlike the all-providers listing, Local rows here keep the stored
                            // is_token_active, which the refresh overload below sets from folder
                            // existence.
                            if (requestSource.Equals(CLIENT_REQUEST))
                            {
                                linkedCloudObjects.Add(SetupLinkedCloudAccountResponseForClient(cloudAccount, cloudServiceProvider.provider));
                            }
                            else if (cloudServiceProvider.provider == CloudProviders.Local)
                            {
                                if (IsInPublicFolder(cloudAccount.email_address) && IsAccessibleFolderByPermission(cloudAccount.email_address))
                                {
                                    userAccounts.Add(SetupLinkedCloudAccountResponseForMFP(cloudAccount, cloudServiceProvider.provider));
                                }
                            }
                            else
                            {
                                userAccounts.Add(SetupLinkedCloudAccountResponseForMFP(cloudAccount, cloudServiceProvider.provider));
                            }
                        }
                    }

                    if (requestSource.Equals(CLIENT_REQUEST))
                    {
                        response = Ok(new
                        {
                            status = ResponseType.Ok,
                            linkedServices = linkedCloudObjects.ToList(),
                            linkedServiceCount = linkedCloudObjects.Count
                        });
                    }
                    else
                    {
                        response = Ok(new
                        {
                            status = ResponseType.Ok,
                            linkedServices = userAccounts.Where(p => p.IsActive).ToList(),
                            linkedServiceCount = userAccounts.Count(p => p.IsActive)
                        });
                    }
                }
            }
            else
            {
                response = _errorResponse.BadRequestResponse();
            }
            return response;
        }

        // Update user CloudAccount is_token_active based on RefreshTokenStatus and modified_on RefreshTokenStatus
        private async Task UpdateCloudTokenBasedOnRefreshTokenStatus(UserModel loggedInUser, CloudServiceProviderModel cloudServiceProvider)
        {
            // Loads settings for the requested provider first, but the loop reloads them for each
            // account before any refresh test uses them.
            GetCloudProviderDetail(cloudServiceProvider.id);
            List<CloudAccountModel> cloudAccounts = _cloudAccountDataAccessProvider.GetCloudAccountRecords(loggedInUser.id);

            var providerLocal = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordByProvider(CloudProviders.Local);

            if (cloudAccounts.Count > 0)
            {
                foreach (CloudAccountModel cloudAccount in cloudAccounts)
                {
                    GetCloudProviderDetail(cloudAccount.cloud_provider_id);

                    // A Local row's token status follows folder existence. It is saved only
                    // through the update below, and that update is reached only for non-Local
                    // rows.
                    if(providerLocal?.id == cloudAccount.cloud_provider_id)
                    {
                        cloudAccount.is_token_active = Directory.Exists(cloudAccount.email_address);
                    }

                    // Unlike the first overload, a row is saved here only when its refresh token
                    // turns out invalid.
                    if (cloudAccount.is_token_active && providerLocal?.id != cloudAccount.cloud_provider_id)
                    {
                        var refreshTokenStatus = await new GoogleAuthenticator(_supportedCloudProviderDetailsResponseModel, _serviceProvider, _logger).IsRefreshTokenValid(new Cryptography().DecryptToken(cloudAccount.token, cloudAccount.vector).RefreshToken);

                        if (!refreshTokenStatus)
                        {
                            cloudAccount.is_token_active = false;
                            cloudAccount.modified_on = DateTime.Now;
                            _cloudAccountDataAccessProvider.UpdateCloudAccountRecord(cloudAccount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the full client entry. For cloud rows the email and token status are copied; for
        /// Local rows the stored path goes to LocalPath instead, and IsActive and
        /// IsLocalPathAccessible come from live checks on disk. Token and vector are always
        /// included, with null replaced by an empty string.
        /// </summary>
        private LinkedCloudAccountModelResponseForClient SetupLinkedCloudAccountResponseForClient(CloudAccountModel linkedCloudAccount, string cloudProvider)
        {
            LinkedCloudAccountModelResponseForClient linkedCloudAccountModel = new LinkedCloudAccountModelResponseForClient();
            linkedCloudAccountModel.CloudAccountId = linkedCloudAccount.id.ToString();
            linkedCloudAccountModel.Name = linkedCloudAccount.full_name ?? string.Empty;
            // A null email_address leaves EmailAddress, LocalPath and IsActive unset, whatever the
            // provider is.
            if (linkedCloudAccount.email_address != null)
            {
                if (cloudProvider != CloudProviders.Local)
                {
                    linkedCloudAccountModel.EmailAddress = linkedCloudAccount.email_address;
                    linkedCloudAccountModel.IsActive = linkedCloudAccount.is_token_active;
                }
                else
                {
                    linkedCloudAccountModel.LocalPath = linkedCloudAccount.email_address;
                    linkedCloudAccountModel.IsActive = Directory.Exists(linkedCloudAccount.email_address);
                    linkedCloudAccountModel.IsLocalPathAccessible = IsInPublicFolder(linkedCloudAccount.email_address) && IsAccessibleFolderByPermission(linkedCloudAccount.email_address);
                }
            }
            linkedCloudAccountModel.CloudProvider = cloudProvider ?? string.Empty;
            linkedCloudAccountModel.Token = linkedCloudAccount.token ?? string.Empty;
            linkedCloudAccountModel.Vector = linkedCloudAccount.vector ?? string.Empty;
            // True only when the account has at least one Google file record and at least one
            // Google folder record; either missing gives false.
            linkedCloudAccountModel.HasGoogleItems = (_googleItemDataAccessProvider.GetGoogleFileRecordByCloudAccount(linkedCloudAccount.id) != null)
                    && (_googleItemDataAccessProvider.GetGoogleFolderRecordByCloudAccount(linkedCloudAccount.id) != null);

            return linkedCloudAccountModel;
        }

        /// <summary>
        /// Builds the client entry sent right after a local folder is registered.
        /// IsLocalPathAccessible here needs only IsInPublicFolder, without the write probe that the
        /// listing uses.
        /// </summary>
        private LinkedCloudAccountModelResponseForClient SetupRegisteredLocalDirectoryResponseForClient(CloudAccountModel linkedCloudAccount)
        {
            LinkedCloudAccountModelResponseForClient linkedCloudAccountModel = new LinkedCloudAccountModelResponseForClient()
            {
                CloudAccountId = linkedCloudAccount.id.ToString(),
                Name = linkedCloudAccount.full_name ?? string.Empty,
                LocalPath = linkedCloudAccount.email_address ?? string.Empty,
                CloudProvider = CloudAccessFolderPickerConstants.local_service_provider,
                IsActive = linkedCloudAccount.is_token_active,
                Token = linkedCloudAccount.token ?? string.Empty,
                Vector = linkedCloudAccount.vector ?? string.Empty,
                HasGoogleItems = false,
                IsLocalPathAccessible = IsInPublicFolder(linkedCloudAccount.email_address ?? string.Empty)
            };

            return linkedCloudAccountModel;
        }

        /// <summary>
        /// Reduced entry without token or vector. For Local rows EmailAddress is not set, so the
        /// stored folder path is not sent in this view.
        /// </summary>
        private LinkedCloudAccountModel SetupLinkedCloudAccountResponseForMFP(CloudAccountModel linkedCloudAccount, string cloudProvider)
        {
            LinkedCloudAccountModel linkedCloudAccountModel = new LinkedCloudAccountModel();
            linkedCloudAccountModel.CloudAccountId = linkedCloudAccount.id.ToString();
            linkedCloudAccountModel.Name = linkedCloudAccount.full_name ?? string.Empty;
            if (cloudProvider != CloudProviders.Local)
            {
                linkedCloudAccountModel.EmailAddress = linkedCloudAccount.email_address ?? string.Empty;
            }
            linkedCloudAccountModel.CloudProvider = cloudProvider ?? string.Empty;
            linkedCloudAccountModel.IsActive = linkedCloudAccount.is_token_active;
            return linkedCloudAccountModel;
        }

        /// <summary>
        /// Exact, case-sensitive match against the five known provider constants; for example
        /// "googledrive" is rejected unless it equals CloudProviders.GoogleDrive exactly.
        /// </summary>
        private bool IsCloudProviderValid(string cloudProvider)
        {
            if (cloudProvider.Equals(CloudProviders.All) ||
               cloudProvider.Equals(CloudProviders.Evernote) ||
               cloudProvider.Equals(CloudProviders.OneDrive) ||
               cloudProvider.Equals(CloudProviders.GoogleDrive) ||
               cloudProvider.Equals(CloudProviders.Local))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads and decrypts a provider's client id, secret and redirect URL into the shared
        /// model. An unknown id leaves a fresh, unfilled model, which IsValidCloudProviderDetails
        /// then rejects.
        /// </summary>
        private void GetCloudProviderDetail(Guid cloud_provider_id)
        {
            // Reset first so that settings from an earlier provider never remain after a lookup
            // that finds nothing.
            _supportedCloudProviderDetailsResponseModel = new SupportedCloudProviderDetailsResponseModel();

            CloudServiceProviderModel cloud = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloud_provider_id);

            if (cloud != null)
            {
                _supportedCloudProviderDetailsResponseModel.ID = cloud.id.ToString();
                _supportedCloudProviderDetailsResponseModel.Provider = cloud.provider;
                // The key is Encryption.Key decoded from Base64 and read as UTF-16 text; the
                // decrypted value has CharacterToTrim.Qoutation and CharacterToTrim.BackwardSlash
                // characters trimmed from both ends.
                _supportedCloudProviderDetailsResponseModel.ClientId = new Cryptography().Decrypt(cloud.client_id, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))).Trim(new char[] { CharacterToTrim.Qoutation, CharacterToTrim.BackwardSlash });
                _supportedCloudProviderDetailsResponseModel.ClientSecret = new Cryptography().Decrypt(cloud.client_secret, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))).Trim(new char[] { CharacterToTrim.Qoutation, CharacterToTrim.BackwardSlash });
                _supportedCloudProviderDetailsResponseModel.RedirectUrl = new Cryptography().Decrypt(cloud.redirect_url, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))).Trim(new char[] { CharacterToTrim.Qoutation, CharacterToTrim.BackwardSlash });
            }
        }

        /// <summary>
        /// Deletes each id that exists and belongs to the user, counting the successes. If at least
        /// one succeeds the answer is 200, even when other ids failed; if none succeed, the
        /// BadRequest from a rejected id is returned. A malformed id string throws and ends the
        /// whole loop.
        /// </summary>
        private ObjectResult ProcessDeleteCloudAccount(List<string> cloudAccountIds, UserModel loggedInUser)
        {
            ObjectResult response = Problem();
            bool isDeleted = false;
            int count = 0;
            // Ids are handled one by one, so rows processed before a failing id stay deleted.
            foreach (var id in cloudAccountIds)
            {
                CloudAccountModel cloudAccount = _cloudAccountDataAccessProvider.GetCloudAccountSingleRecordById(new Guid(id));
                if (cloudAccount != null && cloudAccount.user_id.Equals(loggedInUser.id))
                {
                    isDeleted = DeleteCloudAccount(loggedInUser, cloudAccount);
                }
                else
                {
                    response = _errorResponse.BadRequestResponse();
                }
                if (isDeleted)
                {
                    count++;
                }
            }
            // For example, ids [own, foreign] give count 1 and a 200 response; ids [foreign] give
            // count 0 and the BadRequest set in the loop.
            if (count > 0)
            {
                response = Ok(new
                {
                    status = ResponseType.Ok,
                    message = ResponseMessage.AccountsDeletedSuccessfully,
                });
            }
            return response;
        }

        /// <summary>
        /// Performs the soft delete of one account: its Google items are removed through
        /// IDataAccessUtil, the row is marked inactive with an inactive token, and the user and
        /// time of the change are recorded. Returns true only when the row belongs to the user.
        /// </summary>
        private bool DeleteCloudAccount(UserModel loggedInUser, CloudAccountModel cloudAccount)
        {
            bool isDelete = false;
            // The local directory removal runs before the ownership test below; callers pass only
            // owned rows.
            DeleteLocalServiceProvider(cloudAccount);
            if (cloudAccount.user_id.Equals(loggedInUser.id))
            {
                _dataAccessUtil.DeleteGoogleItemsOfLinkCloudAccount(cloudAccount.id);

                // The row stays in the store with is_active false, which
                // ProcessGetLinkedCloudAccountInformation later reports as ActionNotAllowed and
                // ProcessLocalDirectoryRegistration no longer treats as a duplicate.
                cloudAccount.is_active = false;
                cloudAccount.is_token_active = false;
                cloudAccount.modified_by = loggedInUser.id;
                cloudAccount.modified_on = DateTime.Now;

                _cloudAccountDataAccessProvider.UpdateCloudAccountRecord(cloudAccount);

                isDelete = true;
            }
            return isDelete;
        }

        /// <summary>
        /// For a Local account outside admin mode, recursively deletes the directory that
        /// LocalDriveOperation.GetCloudAccountLocalPath returns for the account id, if it exists.
        /// Cloud accounts and admin mode leave the disk untouched.
        /// </summary>
        private void DeleteLocalServiceProvider(CloudAccountModel cloudAccount)
        {
            CloudServiceProviderModel cloudServiceProviderModel = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccount.cloud_provider_id);
            if (cloudServiceProviderModel != null)
            {
                if ((cloudServiceProviderModel.provider == CloudProviders.Local) && !_dataAccessUtil.IsAppAdminMode())
                {
                    // The path is derived from the account id, not from the folder path stored in
                    // email_address.
                    var cloudAccountPath = localDriveOperation.GetCloudAccountLocalPath(cloudAccount.id.ToString());
                    if (Directory.Exists(cloudAccountPath))
                    {
                        Directory.Delete(cloudAccountPath, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the information model for an active account and ActionNotAllowed for a
        /// soft-deleted one. Ownership has already been checked by the caller.
        /// </summary>
        private ObjectResult ProcessGetLinkedCloudAccountInformation(string cloudAccountId)
        {
            ObjectResult response;
            CloudAccountModel cloudAccount = _cloudAccountDataAccessProvider.GetCloudAccountSingleRecordById(new Guid(cloudAccountId));

            if (cloudAccount != null)
            {
                // The provider record is read only for active rows; SetupCloudAccountInfoResponse
                // uses its provider name.
                if (cloudAccount.is_active)
                {
                    CloudServiceProviderModel cloudProvider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccount.cloud_provider_id);
                    response = Ok(new
                    {
                        status = ResponseType.Ok,
                        informationResults = SetupCloudAccountInfoResponse(cloudAccount, cloudProvider)
                    });
                }
                else
                {
                    response = _errorResponse.ActionNotAllowedResponse();
                }
            }
            else
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return response;
        }

        /// <summary>
        /// Looks the account up by id and requires that its user_id equals the caller. Both a
        /// missing row and a foreign row give false, which the caller answers as 404.
        /// </summary>
        private bool IsCloudAccountOwnedByUser(string cloudAccountId, Guid accountId)
        {
            CloudAccountModel cloudAccount = _cloudAccountDataAccessProvider.GetCloudAccountSingleRecordById(new Guid(cloudAccountId));
            return cloudAccount != null && cloudAccount.user_id.Equals(accountId);
        }

        /// <summary>
        /// Flat copy of the row plus the provider name; cloudProvider must not be null here, or
        /// reading provider throws.
        /// </summary>
        private GetCloudAccountInformationResponseModel SetupCloudAccountInfoResponse(CloudAccountModel cloudAccount, CloudServiceProviderModel cloudProvider)
        {
            GetCloudAccountInformationResponseModel informationModel = new GetCloudAccountInformationResponseModel();
            informationModel.cloudAccountId = cloudAccount.id.ToString();
            informationModel.cloudProvider = cloudProvider.provider;
            informationModel.emailAddress = cloudAccount.email_address;
            informationModel.isActive = cloudAccount.is_active;
            informationModel.name = cloudAccount.full_name;
            informationModel.token = cloudAccount.token;
            informationModel.vector = cloudAccount.vector;

            return informationModel;
        }

        /// <summary>
        /// Picks the directory of one of the two setup ini files returned by Pathfinder. If the
        /// first file has a non-empty admin-mode value under SetupIniConstants.InstallSettings,
        /// both output paths use its directory; otherwise they use the second file's directory. The
        /// folder picker text and exe names are appended to that directory.
        /// </summary>
        private static void LocateIniDirectory(out string folderPath, out string cloudAccessFolderPickerPath)
        {
            Pathfinder pathFinder = new Pathfinder();
            Tuple<string, string> iniFilePaths = pathFinder.GetSetupIniPath();

            string adminModeResult = new IniReader(iniFilePaths.Item1).ReadContent(SetupIniConstants.AdminModeKey, SetupIniConstants.InstallSettings);
            string regularModeResult = new IniReader(iniFilePaths.Item2).ReadContent(SetupIniConstants.AdminModeKey, SetupIniConstants.InstallSettings);


            if (!string.IsNullOrEmpty(adminModeResult))
            {
                folderPath = Path.GetDirectoryName(iniFilePaths.Item1) + CloudAccessFolderPickerConstants.folder_picker_txt;
                cloudAccessFolderPickerPath = Path.GetDirectoryName(iniFilePaths.Item1) + CloudAccessFolderPickerConstants.folder_picker_exe;
            }
            else
            {
                folderPath = Path.GetDirectoryName(iniFilePaths.Item2) + CloudAccessFolderPickerConstants.folder_picker_txt;
                cloudAccessFolderPickerPath = Path.GetDirectoryName(iniFilePaths.Item2) + CloudAccessFolderPickerConstants.folder_picker_exe;
            }
        }

        /// <summary>
        /// Builds a Local account row. The normalized folder path is stored in email_address, the
        /// custom name in full_name, the user fills all four audit fields, and the token and row
        /// both start active.
        /// </summary>
        private CloudAccountModel SetupLocalDirectoryToAdd(string accountId, Guid localId, LocalFolderRequestInfo localRequestInfo)
        {
            var model = new CloudAccountModel
            {
                user_id = new Guid(accountId),
                full_name = localRequestInfo.customName,
                cloud_provider_id = localId,
                email_address = NormalizeToBackslashes(localRequestInfo.folderPath),
                is_token_active = true,
                is_active = true,
                created_on = DateTime.Now,
                created_by = new Guid(accountId),
                modified_on = DateTime.Now,
                modified_by = new Guid(accountId)
            };
            return model;
        }

        /// <summary>
        /// Rejects a folder that clashes with any user's account. A case-insensitive path match
        /// with an active token, a custom name matching exactly with an active token, or a path
        /// match on a row whose token is inactive but whose row is still active all count as
        /// duplicates. Only soft-deleted rows with the same path are ignored.
        /// </summary>
        private ObjectResult ProcessLocalDirectoryRegistration(string accountId, LocalFolderRequestInfo localRequestInfo)
        {
            ObjectResult response;
            List<CloudAccountModel> allCloudAccountModel = _cloudAccountDataAccessProvider.GetAllCloudAccountRecords();
            string folderPath = NormalizeToBackslashes(localRequestInfo.folderPath);

            // For example, registering d:\scans when a row holds D:\Scans with an active token
            // gives DuplicateDirectoryEntry, because the path comparison ignores case.
            if (allCloudAccountModel.Any(finder => string.Equals(finder.email_address, folderPath, StringComparison.OrdinalIgnoreCase) && finder.is_token_active))
            {
                response = _errorResponse.DuplicateDirectoryEntryResponse();
            }
            else if (allCloudAccountModel.Any(finder => finder.full_name == localRequestInfo.customName && finder.is_token_active))
            {
                response = _errorResponse.DuplicateCustomDirectoryEntryResponse();
            }
            else if (allCloudAccountModel.Any(found => string.Equals(found.email_address, folderPath, StringComparison.OrdinalIgnoreCase) && found.is_token_active == false && found.is_active))
            {
                // This catches a folder that was registered, then went missing so its token was
                // turned off, but was never deleted.
                response = _errorResponse.DuplicateDirectoryEntryResponse();
            }
            else
            {
                response = RegisterLocalDirectory(accountId, localRequestInfo);
            }
            return response;
        }

        /// <summary>
        /// Finds the Local provider record and, if the folder exists, adds the account row and
        /// returns its client view. A missing provider record gives MethodNotAllowed, and a missing
        /// folder gives 404 with FolderPathDoesNotExist.
        /// </summary>
        private ObjectResult RegisterLocalDirectory(string accountId, LocalFolderRequestInfo localRequestInfo)
        {
            ObjectResult response;
            List<CloudServiceProviderModel> supportedCloudServiceModel = _cloudServiceDataAccessProvider.GetCloudServiceRecords();
            // The Local provider is matched by the
            // CloudAccessFolderPickerConstants.local_service_provider name, which is also the
            // provider name written into the response.
            CloudServiceProviderModel? localCloudServiceModel = supportedCloudServiceModel.FirstOrDefault(record => record.provider == CloudAccessFolderPickerConstants.local_service_provider);

            if (localCloudServiceModel != null)
            {
                // Existence is checked on the path as sent; the row stores the normalized form
                // built in SetupLocalDirectoryToAdd.
                if (Directory.Exists(localRequestInfo.folderPath))
                {
                    Guid localId = localCloudServiceModel.id;
                    CloudAccountModel localCloudAccount = SetupLocalDirectoryToAdd(accountId, localId, localRequestInfo);
                    _cloudAccountDataAccessProvider.AddCloudAccountRecord(localCloudAccount);
                    LinkedCloudAccountModelResponseForClient clientResponse = SetupRegisteredLocalDirectoryResponseForClient(localCloudAccount);
                    response = Ok(new
                    {
                        status = ResponseType.Ok,
                        linkedService = clientResponse
                    });
                }
                else
                {
                    response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.FolderPathDoesNotExist);
                }
            }
            else
            {
                response = _errorResponse.MethodNotAllowed();
            }
            return response;
        }

        /// <summary>
        /// Produces the canonical path used for storage and duplicate checks. Alternate separators
        /// become the platform separator, runs of separators collapse to one, and the result is
        /// made absolute. On Windows, C:/Data//Scans becomes C:\Data\Scans.
        /// </summary>
        public static string NormalizeToBackslashes(string input)
        {
            string resultPath = input.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            // Regex.Escape is needed because the backslash is special in patterns; the {2,}
            // quantifier matches only runs of two or more.
            resultPath = System.Text.RegularExpressions.Regex.Replace(resultPath, Regex.Escape(Path.DirectorySeparatorChar.ToString()) + "{2,}", Path.DirectorySeparatorChar.ToString());
            // Path.GetFullPath also resolves relative segments such as .., and turns a relative
            // input into a path under the current directory.
            resultPath = Path.GetFullPath(resultPath);

            return resultPath;
        }

        /// <summary>
        /// Counts the segments of the path split on the platform separator and accepts at most
        /// SubFolderLevelAccess.limit_five. For example, C:\A\B splits into three parts.
        /// </summary>
        static bool IsValidFolderPathSubLevels(string folderPath)
        {
            string[] parts = folderPath.Split(Path.DirectorySeparatorChar);
            int directoryCount = parts.Length;

            if (directoryCount <= SubFolderLevelAccess.limit_five)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for a path that, with trailing separators removed, has a single segment. For
        /// example, C:\ becomes C: and gives true, while C:\Data has two parts and gives false.
        /// </summary>
        static bool IsInRootFolderPath(string folderPath)
        {
            // TrimEnd matters: without it C:\ would split into two parts and not count as a root.
            string[] parts = folderPath.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            int directoryCount = parts.Length;

            if (directoryCount == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Treats a folder as public when it has neither the Hidden nor the System attribute and
        /// its subdirectories can be listed. Every failure, including a missing folder or missing
        /// rights, yields false instead of an exception.
        /// </summary>
        public static bool IsInPublicFolder(string folderPath)
        {
            var folder = new DirectoryInfo(folderPath);

            try
            {
                // Reading Attributes can itself throw for a missing or inaccessible folder; the
                // catches below turn that into false.
                if ((folder.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0)
                {
                    return false;
                }

                try
                {
                    // Only the success or failure of this call matters; the returned names are
                    // discarded.
                    Directory.GetDirectories(folderPath); // Attempt to list directories
                    return true; // Access granted, it's a public folder
                }
                catch
                {
                    return false; // Access denied, it's not a public folder
                }
            }
            catch (System.Security.AccessControl.PrivilegeNotHeldException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false; // Can't access the folder
            }
            catch (DirectoryNotFoundException)
            {
                return false; // Folder doesn't exist
            }
            catch (Exception)
            {
                return false; // General error
            }
        }

        /// <summary>
        /// Tests write access by really creating a uniquely named .tmp file in the folder, writing
        /// a few bytes to it, and deleting it again. The Guid name avoids clashing with existing
        /// files. Any failure, including one during the delete, returns false.
        /// </summary>
        private static bool IsAccessibleFolderByPermission(string folderPath)
        {
            try
            {
                // Check if the folder exists
                if (!Directory.Exists(folderPath))
                {
                    Console.WriteLine("Folder does not exist.");
                    return false;
                }

                // Create a unique file name for the test file
                string testFile = Path.Combine(folderPath, $"{Guid.NewGuid()}.tmp");

                // Try to create the test file
                using (FileStream fs = System.IO.File.Create(testFile))
                {
                    // Write some bytes to the file
                    byte[] bytes = { 0x0, 0x1, 0x2, 0x3 };
                    // A failed delete after a successful write is also caught below, so a folder
                    // that accepts new files but refuses deletion counts as not accessible.
                    fs.Write(bytes, 0, bytes.Length);
                }

                // If the file is created successfully, clean up by deleting the test file
                System.IO.File.Delete(testFile);

                // If we reach here, it means we have writing access
                return true;
            }
            catch (Exception ex)
            {
                // If there's any exception, it means we don't have writing access
                Console.WriteLine($"Error: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Reads the directory's ACL through Windows APIs and returns true at the first rule that
        /// names the current Windows identity and allows at least Read. Only rules that name that
        /// identity directly match; a right granted through a group name does not. Any exception,
        /// such as a missing folder, gives false.
        /// </summary>
        public static bool IsDirectoryAccessibleByCurrentUser(string directoryPath)
        {
            try
            {
                // The identity is that of the process running this service, not that of the user
                // named by accountId.
                var user = System.Security.Principal.WindowsIdentity.GetCurrent();
                string username = user.Name; // Returns the current username

                DirectoryInfo dInfo = new DirectoryInfo(directoryPath);
                System.Security.AccessControl.DirectorySecurity dSecurity = dInfo.GetAccessControl();

                var owner = dSecurity.GetOwner(typeof(System.Security.Principal.NTAccount));
                var accessRules = dSecurity.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));

                foreach (System.Security.AccessControl.FileSystemAccessRule rule in accessRules)
                {
                    if (rule.IdentityReference.Value.Equals(username, StringComparison.OrdinalIgnoreCase))
                    {
                        if ((rule.FileSystemRights & System.Security.AccessControl.FileSystemRights.Read) == System.Security.AccessControl.FileSystemRights.Read &&
                            rule.AccessControlType == System.Security.AccessControl.AccessControlType.Allow)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// True only for a non-empty path that exists as a directory at the time of the call.
        /// </summary>
        private bool IsValidDirectoryPath(string path)
        {
            bool response = false;

            if (string.IsNullOrEmpty(path))
            {
                response = false;
            }
            else if (!Directory.Exists(path))
            {
                response = false;
            }
            else
            {
                response = true;
            }
            return response;
        }
    }
}
