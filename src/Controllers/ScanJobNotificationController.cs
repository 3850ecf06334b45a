/*
 * Exposes three authorized endpoints under api/v1 that run a scan-to-cloud job for one user's
 * cloud account. ScanJobStart prepares and enables an FTP account for the user. SendJobComplete
 * disables that FTP user and then either uploads the scanned file to the account's provider
 * (Google Drive or a local folder) or deletes it. UploadStatus reports a recorded upload job. Each
 * action first checks the ids through ValidateAccounts and requires an active cloud token,
 * starting from Problem() as a default that each handled branch replaces. Local uploads add an
 * upload status record and mark it "completed"; UploadStatus deletes a completed record once it
 * has reported it.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Common.CloudOperationUtil;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Middleware.CloudOperation;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.Models.CloudRequestModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/")]
    public class ScanJobNotificationController : Controller
    {
        /// <summary>
        /// Builds the error ObjectResults returned by every action; it is declared nullable but is
        /// dereferenced with ! at each use.
        /// </summary>
        private readonly IApiResponse? _errorResponse;
        private readonly ICloudAccountDataAccessProvider _cloudAccountDataAccessProvider;
        private readonly ILogger _logger;
        private readonly IUserDataAccessProvider _userDataAccessProvider;
        private readonly ICloudServiceDataAccessProvider _cloudServiceDataAccessProvider;
        private readonly IUploadStatusDataAccessProvider _uploadStatusAccessProvider;
        /// <summary>
        /// Supplies the FTP password, the cloud provider name for an account and the app admin mode
        /// flag used by the upload paths.
        /// </summary>
        private IDataAccessUtil _dataAccessUtil;
        /// <summary>
        /// Passed to GoogleDriveOperation and GoogleDriveOperationUtil so they can resolve their
        /// own services.
        /// </summary>
        private IServiceProvider _serviceProvider;
        /// <summary>
        /// Filled by SetCloudOperationRequestModel with the target folder id and the decrypted
        /// access token, and then handed to GoogleDriveOperation, so it must be set before a Google
        /// Drive upload is built.
        /// </summary>
        private CloudOperationCommonRequestModel cloudOperationRequestModel = new CloudOperationCommonRequestModel();
        private UploadStatusModel uploadStatusModel = new UploadStatusModel();
        /// <summary>
        /// Does the file work on the user's FTP folder: it finds and deletes scanned files, copies
        /// each file to a local destination and builds upload status records.
        /// </summary>
        private LocalDriveOperation localDriveOperation = new LocalDriveOperation();

        /// <summary>
        /// All collaborators come from dependency injection; the provider for upload status records
        /// and the cloud service lookup are used only by the upload and status paths.
        /// </summary>
        public ScanJobNotificationController(IUserDataAccessProvider userDataAccessProvider, IApiResponse errorResponse, ICloudAccountDataAccessProvider cloudAccountService, ILogger<ScanJobNotificationController> logger, IDataAccessUtil dataAccessUtil, IUploadStatusDataAccessProvider uploadStatusAccessProvider, IServiceProvider serviceProvider, ICloudServiceDataAccessProvider cloudServiceDataAccessProvider)
        {
            _userDataAccessProvider = userDataAccessProvider;
            _errorResponse = errorResponse;
            _cloudAccountDataAccessProvider = cloudAccountService;
            _logger = logger;
            _dataAccessUtil = dataAccessUtil;
            _uploadStatusAccessProvider = uploadStatusAccessProvider;
            _serviceProvider = serviceProvider;
            _cloudServiceDataAccessProvider = cloudServiceDataAccessProvider;
        }

        #region ScanJobStart
        /// <summary>
        /// Start a Scan Job
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <param name="cloudAccountId">The id of the cloudAccount.</param>
        /// <returns></returns>
        [Authorize]
        [HttpPost]
        [Route("Accounts/{accountId}/CloudAccounts/{cloudAccountId}/Folders/ScanJobStart")]
        [Consumes("application/json")]
        [SwaggerOperation(Tags = new[] { "Device" })]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status409Conflict, Type = typeof(GenericApiResponseModel))]
        public ObjectResult ScanJobStart(string accountId, string cloudAccountId)
        {
            _logger.LogInformation("Stepped in ScanJobStart method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);

            // Problem() is the fallback result; it is returned as is when EnableFTPUser cannot
            // enable the user, because that path leaves the default in place.
            ObjectResult response = Problem();
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId))
            {
                _logger.LogError("required parameters are missing.");
                response = this._errorResponse!.ParametersMissing();
            }
            else
            {
                (UserModel user, CloudAccountModel cloudAccount, ObjectResult resultObj) = ValidateAccounts(accountId, cloudAccountId);

                // ValidateAccounts reports success only by setting StatusCode to the value of
                // Ok().StatusCode (200), so any other code means resultObj already holds the error
                // to return.
                if (user != null && cloudAccount != null && resultObj.StatusCode != null && resultObj.StatusCode.Equals(this.Ok().StatusCode))
                {
                    // Deletes an FTP user named after the plain username if one exists, and makes
                    // sure an FTP user named after the transformed account id exists; a false
                    // result includes any exception thrown while doing so.
                    if (ConfigureCorrectFTPUser(user))
                    {
                        if (cloudAccount.is_token_active)
                        {
                            // EnableFTPUser checks is_token_active again, but the token was
                            // already found active here, so its invalid-token branch is not
                            // reached from this call.
                            response = this.EnableFTPUser(user, cloudAccount);
                        }
                        else
                        {
                            _logger.LogError("Cloud token is invalid");
                            response = this._errorResponse!.ConflictResponse();
                        }
                    }
                    else
                    {
                        response = this._errorResponse!.FTPOperationFailed();
                    }
                }
                else
                {
                    // Holds the NotFound or ActionNotAllowed result built by ValidateAccounts.
                    response = resultObj;
                }
            }

            _logger.LogInformation("Stepped out ScanJobStart method.");
            // The whole ObjectResult (status code and value) is serialized for the log, not only
            // the body.
            string responseJson = JsonSerializer.Serialize(response);
            _logger.LogInformation(responseJson);
            return response;
        }
        #endregion ScanJobStart

        #region SendJobComplete
        /// <summary>
        /// Sends the Job Complete Notification to the Cloud Connector Desktop.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <param name="cloudAccountId">The id of the cloudAccount.</param>
        /// <returns></returns>
        [Authorize]
        [HttpPost]
        [Route("Accounts/{accountId}/CloudAccounts/{cloudAccountId}/Folders/SendJobComplete")]
        [Consumes("application/json")]
        [SwaggerOperation(Tags = new[] { "Device" })]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status409Conflict, Type = typeof(GenericApiResponseModel))]
        public IActionResult SendJobComplete(string accountId, string cloudAccountId, [FromBody] SendJobCompleteRequestModel requestInfo)
        {
            // requestInfo is serialized for logging before any field is checked.
            string requestData = JsonSerializer.Serialize(requestInfo);

            _logger.LogInformation("Stepped in SendJobComplete method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountID: " + cloudAccountId);
            _logger.LogInformation("requestInfo: " + requestData);

            ObjectResult response = Problem();
            // Only FileName and JobResult are required here; FolderId is not checked, although the
            // Google Drive path uses it as the upload target.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId) || string.IsNullOrEmpty(requestInfo.FileName) || string.IsNullOrEmpty(requestInfo.JobResult))
            {
                _logger.LogError("required parameters are missing.");
                response = this._errorResponse!.ParametersMissing();
            }
            else if (!IsPlainFileName(requestInfo.FileName))
            {
                // IsPlainFileName rejects names such as "sub/scan.pdf" or "..", so the later FTP
                // folder lookup and delete calls only see a bare file name.
                _logger.LogError("FileName must not contain a path.");
                response = this._errorResponse!.InvalidRequestParameters();
            }
            else
            {
                (UserModel user, CloudAccountModel cloudAccount, ObjectResult resultObj) = ValidateAccounts(accountId, cloudAccountId);

                if (user != null && cloudAccount != null && resultObj.StatusCode != null && resultObj.StatusCode.Equals(this.Ok().StatusCode))
                {
                    if (cloudAccount.is_token_active)
                    {
                        // The response built by the caller (Problem()) is passed in and comes back
                        // unchanged when JobResult is neither "success" nor "fail", or when the
                        // FTP user cannot be disabled.
                        response = ProcessExpectedJobResult(requestInfo, response, (user, cloudAccount, resultObj), user, cloudAccount);
                    }
                    else
                    {
                        _logger.LogError("Cloud token is invalid");
                        response = this._errorResponse!.ConflictResponse();
                    }
                }
                else
                {
                    _logger.LogError("Invalid parameters");
                    // resultObj holds the NotFound or ActionNotAllowed result from
                    // ValidateAccounts.
                    response = resultObj;
                }
            }

            _logger.LogInformation("Stepped out SendJobComplete method.");
            string responseJson = JsonSerializer.Serialize(response);
            _logger.LogInformation(responseJson);
            return response;
        }

        /// <summary>
        /// JobResult is trimmed and lowercased before matching, so " SUCCESS " counts as success;
        /// any other value returns the response that was passed in.
        /// </summary>
        private ObjectResult ProcessExpectedJobResult(SendJobCompleteRequestModel requestInfo, ObjectResult response, (UserModel user, CloudAccountModel cloudAccount, ObjectResult resultObj) resultObj, UserModel user, CloudAccountModel cloudAccount)
        {
            if (requestInfo.JobResult.Trim().ToLower().Equals("Success".ToLower()))
            {
                // The FTP user is disabled before the upload; if disabling returns false, no
                // upload is attempted and the caller's response is returned.
                if (FTPManager.DisableUser(UserFTPOperation.GetTransformedAccountId(user)))
                {
                    response = this.UploadFilesByCloud(requestInfo, user, cloudAccount);
                }
            }
            else if (requestInfo.JobResult.Trim().ToLower().Equals("Fail".ToLower()))
            {
                // On a failed job the scanned file is removed from the user's FTP folder first,
                // and the account is disabled after that.
                localDriveOperation.DeleteFilesFromFTP(requestInfo.FileName, UserFTPOperation.GetTransformedAccountId(user));
                if (FTPManager.DisableUser(UserFTPOperation.GetTransformedAccountId(user)))
                {
                    // A failed scan still answers 200, with the SendToFTPFailed message marking
                    // the outcome, and only once the FTP user is disabled.
                    response = this.Ok(new
                    {
                        response_type = ResponseType.Ok,
                        response_message = ResponseMessage.SendToFTPFailed,
                        response_details = ""

                    });
                }
            }

            return response;
        }
        #endregion SendJobComplete

        #region UploadStatus
        /// <summary>
        /// Get upload status.
        /// </summary>
        /// <param name="accountId">The id of the account.</param>
        /// <param name="cloudAccountId">The id of the cloudAccount.</param>
        /// <param name="uploadJobId">The id of the upload job.</param>
        /// <returns></returns>
        [Authorize]
        [HttpGet]
        [Route("Accounts/{accountId}/CloudAccounts/{cloudAccountId}/Folders/UploadStatus")]
        [Consumes("application/json")]
        [SwaggerOperation(Tags = new[] { "Device" })]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status403Forbidden, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status409Conflict, Type = typeof(GenericApiResponseModel))]
        public async Task<IActionResult> UploadStatusAsync(string accountId, string cloudAccountId, [Required] string uploadJobId)
        {
            _logger.LogInformation("Stepped in UploadStatusAsync method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudAccountId: " + cloudAccountId);
            _logger.LogInformation("uploadJobId: " + uploadJobId);

            ObjectResult response = Problem();
            // uploadJobId must also parse as a GUID, because GetUploadStatusResult passes it to
            // new Guid, which throws FormatException for any other text.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudAccountId) || string.IsNullOrEmpty(uploadJobId))
            {
                _logger.LogError("required parameters are missing.");
                response = this._errorResponse!.ParametersMissing();
            }
            else
            {
                (UserModel user, CloudAccountModel? cloudAccount, ObjectResult resultObj) = ValidateAccounts(accountId, cloudAccountId);

                if (user != null && cloudAccount != null && resultObj.StatusCode != null && resultObj.StatusCode.Equals(this.Ok().StatusCode))
                {
                    if (cloudAccount.is_token_active)
                    {
                        // Looks up the upload status record, checks it belongs to this cloud
                        // account and maps its state to a response; a completed record is deleted
                        // during this call.
                        response = await GetUploadStatusResult(cloudAccount, uploadJobId);

                        // Sends an analytics event based on the response already computed; it does
                        // not change what is returned.
                        this.CheckUserDataCollectionPermission(response, user);
                    }
                    else
                    {
                        _logger.LogError("Cloud token is invalid");
                        response = this._errorResponse!.ConflictResponse();
                    }
                }
                else
                {
                    _logger.LogError("Invalid parameters");
                    response = resultObj;
                }
            }

            var responseJson = System.Text.Json.JsonSerializer.Serialize(response);
            _logger.LogInformation(responseJson);
            return response;
        }
        #endregion UploadStatus

        #region private methods

        /// <summary>
        /// Path.GetFileName strips any directory part, so "a/b.pdf" becomes "b.pdf", does not
        /// match, and is rejected. On a platform where GetFileName splits only on '/', "a\\b.pdf"
        /// would pass that first check, so both separators are also searched for explicitly. "."
        /// and ".." come back from GetFileName unchanged, which is why they are excluded by name.
        /// </summary>
        private static bool IsPlainFileName(string fileName)
        {
            return fileName == Path.GetFileName(fileName)
                && fileName.IndexOfAny(new[] { '/', '\\' }) < 0
                && fileName != "."
                && fileName != "..";
        }

        /// <summary>
        /// Any FTP account under the plain username is deleted, and an account under the
        /// transformed account id is created only if it is missing; an account that already exists
        /// counts as success. Every exception is swallowed and turned into false, which
        /// ScanJobStart reports as FTPOperationFailed.
        /// </summary>
        private bool ConfigureCorrectFTPUser(UserModel user)
        {
            try
            {
                if (FTPManager.IsFTPUserExists(user.username))
                {
                    FTPManager.DeleteFTPUser(user.username);
                }

                if (!FTPManager.IsFTPUserExists(UserFTPOperation.GetTransformedAccountId(user)))
                {
                    return SetupFTPAccount(user);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The password comes from _dataAccessUtil for this user; &amp;&amp; stops the call early,
        /// so the FTP folder is created only when the FTP user is created, and both must succeed
        /// for true.
        /// </summary>
        private bool SetupFTPAccount(UserModel user)
        {
            var password = _dataAccessUtil.GenerateFTPPassword(user);
            var userName = UserFTPOperation.GetTransformedAccountId(user);
            return FTPManager.CreateFTPUser(userName, password) && FTPManager.CreateFTPFolder(userName);
        }

        /// <summary>
        /// The cloud operation model is filled first, because the Google Drive branch builds its
        /// operation from that field. The provider name from _dataAccessUtil then chooses the
        /// branch, and any name other than GoogleDrive or Local gives InvalidRequestParameters.
        /// </summary>
        private ObjectResult UploadFilesByCloud(SendJobCompleteRequestModel requestInfo, UserModel user, CloudAccountModel cloudAccount)
        {
            ObjectResult response = Problem();
            SendJobResponseModel sendJobStatus = new SendJobResponseModel();
            SetCloudOperationRequestModel(cloudAccount, requestInfo);
            string cloudProvider = _dataAccessUtil.GetCloudProviderName(cloudAccount);
            switch (cloudProvider)
            {
                case CloudProviders.GoogleDrive:
                    GoogleDriveOperation googleDriveOperation = new GoogleDriveOperation(cloudOperationRequestModel, _serviceProvider, _logger);
                    sendJobStatus = googleDriveOperation.UploadFile(user, requestInfo.FileName, cloudAccount);
                    // Answers 200 with whatever job id and message UploadFile returned; the final
                    // outcome is read later through UploadStatus using that id.
                    response = this.Ok(new
                    {
                        response_type = ResponseType.Ok,
                        upload_job_id = sendJobStatus.UploadJobId,
                        response_message = sendJobStatus.Message
                    });
                    break;
                case CloudProviders.Local:
                    response = LocalUploadFile(requestInfo, user, cloudAccount, response, sendJobStatus);
                    break;
                default:
                    _logger.LogError("cloudProvider is invalid.");
                    response = this._errorResponse!.InvalidRequestParameters();
                    break;
            }
            return response;
        }

        /// <summary>
        /// Works only when the app is not in admin mode. An upload status record is added before
        /// any file is copied, and its id becomes the upload job id. The account's email_address is
        /// used as the destination folder path. If anything throws while files are retrieved or
        /// copied, the scanned file is deleted from the FTP folder and FolderPathNotPublic is
        /// returned.
        /// </summary>
        private ObjectResult LocalUploadFile(SendJobCompleteRequestModel requestInfo,
            UserModel user, CloudAccountModel cloudAccount, ObjectResult response, SendJobResponseModel sendJobResponse)
        {
            if (!_dataAccessUtil.IsAppAdminMode())
            {
                SendJobResponseModel sendJobStatus = new SendJobResponseModel();
                var uploadStatusToAdd = localDriveOperation.SetUpUploadStatus(user, cloudAccount);
                _uploadStatusAccessProvider.AddUploadStatusRecord(uploadStatusToAdd);
                // sendJobStatus carries the new record's id into ProceedLocalFileRetrieval, which
                // uses it to load the record again and update it.
                sendJobStatus.StatusCode = uploadStatusToAdd.response_code;
                sendJobStatus.Message = uploadStatusToAdd.response_message;
                sendJobStatus.UploadJobId = uploadStatusToAdd.id.ToString();
                CloudHttpResponseModel? cloudHttpResponse = new CloudHttpResponseModel();

                // The destination is accepted if IsInPublicFolder allows it or if the directory
                // simply exists, so a hidden folder that exists still passes.
                if (IsInPublicFolder(cloudAccount.email_address) || Directory.Exists(cloudAccount.email_address))
                {
                    try
                    {
                        (CloudHttpResponseModel? cloudHttpResponse, SendJobResponseModel? sendJobResponse) result = ProceedLocalFileRetrieval(requestInfo, user, cloudAccount, sendJobResponse, sendJobStatus, cloudHttpResponse);

                        // Status codes travel as strings here, so NotFound is detected by
                        // comparing with "404".
                        if (result.cloudHttpResponse.StatusCode == StatusCodes.Status404NotFound.ToString())
                        {
                            response = this._errorResponse!.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                        }
                        else
                        {
                            // result.sendJobResponse is the model passed in from
                            // UploadFilesByCloud; its job id and message are set only when the
                            // upload status record was found again.
                            response = this.Ok(new
                            {
                                response_type = ResponseType.Ok,
                                upload_job_id = result.sendJobResponse.UploadJobId,
                                response_message = result.sendJobResponse.Message
                            });
                        }

                    }
                    catch (Exception)
                    {
                        localDriveOperation.DeleteFilesFromFTP(requestInfo.FileName, UserFTPOperation.GetTransformedAccountId(user));
                        response = this._errorResponse!.FolderPathNotPublic();
                    }
                }
                else
                {
                    // The destination path neither passed IsInPublicFolder nor exists as a
                    // directory.
                    response = this._errorResponse!.FolderPathNotPublic();
                }
            }
            else
            {
                _logger.LogError("App mode is not supported for local feature");
                response = this._errorResponse!.BadRequestResponse();
            }
            return response;
        }


        /// <summary>
        /// Gets the download path and matching file paths for FileName from the user's FTP folder.
        /// Each file is copied to the account's folder, and the stored upload status record is then
        /// marked completed with the result. A null or empty file list gives a 404 response
        /// instead.
        /// </summary>
        private (CloudHttpResponseModel? cloudHttpResponse, SendJobResponseModel? sendJobResponse) ProceedLocalFileRetrieval(SendJobCompleteRequestModel requestInfo, UserModel user, CloudAccountModel cloudAccount, SendJobResponseModel sendJobResponse, SendJobResponseModel sendJobStatus, CloudHttpResponseModel? cloudHttpResponse)
        {
            (string downloadPath, List<string> filePathList) = localDriveOperation.GetFileFromFTPFolder(UserFTPOperation.GetTransformedAccountId(user), requestInfo.FileName);
            if (filePathList != null && filePathList.Count > 0)
            {
                foreach (string file in filePathList)
                {
                    // cloudHttpResponse is overwritten on each pass, so only the last file's
                    // result reaches the status record and the response.
                    cloudHttpResponse = localDriveOperation.PerformPerFileUpload(file, cloudAccount.email_address);
                }

                // Loads the record that LocalUploadFile just added, by the id kept in
                // sendJobStatus; if it is not found, sendJobResponse keeps its earlier values.
                UploadStatusModel? uploadStatusToUpdate = _uploadStatusAccessProvider.GetUploadStatusRecordById(new Guid(sendJobStatus.UploadJobId));
                if (uploadStatusToUpdate != null)
                {
                    this.UpdateLocalUploadStatus(user, uploadStatusToUpdate, cloudHttpResponse);
                    sendJobResponse.Message = cloudHttpResponse.Message;
                    sendJobResponse.StatusCode = cloudHttpResponse.StatusCode;
                    sendJobResponse.UploadJobId = uploadStatusToUpdate.id.ToString();
                }
            }
            else
            {
                // The file was not found in the FTP folder; LocalUploadFile turns this 404 into a
                // NotFound response.
                cloudHttpResponse = localDriveOperation.ProcessLocalResponse(StatusCodes.Status404NotFound.ToString(), ResponseMessage.NotFound);
            }

            return (cloudHttpResponse, sendJobResponse);
        }


        /// <summary>
        /// Setting status to "completed" is what makes ProcessUploadStatus report the stored code
        /// and message and then delete the record. modified_on uses local time (DateTime.Now).
        /// </summary>
        private void UpdateLocalUploadStatus(UserModel user, UploadStatusModel uploadStatusToUpdate, CloudHttpResponseModel? cloudHttpResponse)
        {
            uploadStatusToUpdate.status = "completed";
            uploadStatusToUpdate.response_code = cloudHttpResponse.StatusCode;
            uploadStatusToUpdate.response_message = cloudHttpResponse.Message;
            uploadStatusToUpdate.modified_by = user.id;
            uploadStatusToUpdate.modified_on = DateTime.Now;
            _uploadStatusAccessProvider.UpdateUploadStatusRecord(uploadStatusToUpdate);
        }


        /// <summary>
        /// The stored status code is parsed with int.Parse, so a non-numeric code throws. A code
        /// not listed in the switch, such as 500, returns the response passed in unchanged. It
        /// serves both providers: a 200 for Local gets FileUploadSuccessLocal, a 200 for any
        /// provider other than GoogleDrive and Local gets an empty message, and a 403 is handed to
        /// GoogleDriveOperationUtil.
        /// </summary>
        private async Task<ActionResult> ProcessGoogleUploadResponse(ActionResult response, CloudHttpResponseModel? res, CloudServiceProviderModel provider)
        {
            switch (int.Parse(res.StatusCode))
            {
                case StatusCodes.Status200OK:
                    if (provider.provider.Equals(CloudProviders.GoogleDrive))
                    {
                        response = this.Ok(new { response_type = ResponseType.Ok, response_message = ResponseMessage.FileUploadSuccess });
                    }
                    else if (provider.provider.Equals(CloudProviders.Local))
                    {
                        response = this.Ok(new { response_type = ResponseType.Ok, response_message = ResponseMessage.FileUploadSuccessLocal });
                    }
                    else
                    {
                        response = this.Ok(new { response_type = ResponseType.Ok, response_message = "" });
                    }

                    break;
                case StatusCodes.Status400BadRequest:
                    response = this._errorResponse!.BadRequestResponse();
                    break;
                case StatusCodes.Status401Unauthorized:
                    response = this._errorResponse!.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
                    break;
                case StatusCodes.Status403Forbidden:
                    // GoogleDriveOperationUtil builds the 403 result from the stored message and
                    // the error response builder.
                    response = await new GoogleDriveOperationUtil(_serviceProvider, _logger).GetUnifiedErrorReponse(response, res.Message, _errorResponse);
                    break;
                case StatusCodes.Status404NotFound:
                    response = this._errorResponse!.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                    break;
                case StatusCodes.Status407ProxyAuthenticationRequired:
                    response = this._errorResponse!.ProxyAuthRequired();
                    break;
                case StatusCodes.Status409Conflict:
                    response = this._errorResponse!.ConflictResponse();
                    break;
                case StatusCodes.Status429TooManyRequests:
                    response = this._errorResponse!.TooManyRequestResponse();
                    break;
            }

            return response;
        }

        /// <summary>
        /// An id that is not a GUID gives a null record without any database lookup, so "abc" ends
        /// in NotFound just like an unknown id. Both records must exist, the cloud account's
        /// user_id must equal the user's id, and both must be active. Success is signalled only by
        /// setting a Problem() result's StatusCode to 200; callers check that code and never use
        /// its body.
        /// </summary>
        private (UserModel user, CloudAccountModel cloudAccount, ObjectResult resultObj) ValidateAccounts(string accountId, string cloudAccountId)
        {
            _logger.LogInformation("stepped into ValidateRequestParameters");

            ObjectResult resultObj = Problem();

            UserModel user = Guid.TryParse(accountId, out Guid userId) ? this._userDataAccessProvider!.GetUserSingleRecordById(userId) : null;
            CloudAccountModel cloudAccount = Guid.TryParse(cloudAccountId, out Guid cloudId) ? this._cloudAccountDataAccessProvider!.GetCloudAccountSingleRecordById(cloudId) : null;
            if (user != null && cloudAccount != null)
            {
                // This blocks one user from acting on another user's cloud account, as well as any
                // use of an inactive user or account.
                if (cloudAccount.user_id.Equals(user.id) && user.is_active && cloudAccount.is_active)
                {
                    resultObj.StatusCode = this.Ok().StatusCode;
                }
                else
                {
                    _logger.LogError("user and cloud account are inactive");
                    resultObj = this._errorResponse!.ActionNotAllowedResponse();
                }
            }
            else
            {
                _logger.LogError("user and cloud account does not exist.");
                resultObj = this._errorResponse!.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }


            return (user, cloudAccount, resultObj);
        }

        /// <summary>
        /// Enables the FTP user under the transformed account id; if EnableUser returns false, the
        /// Problem() default is returned even though the token is active.
        /// </summary>
        private ObjectResult EnableFTPUser(UserModel user, CloudAccountModel cloudAccount)
        {
            _logger.LogInformation("stepped into ProcessEnableFTPUser");
            ObjectResult response = Problem();
            if (cloudAccount.is_token_active)
            {
                if (FTPManager.EnableUser(UserFTPOperation.GetTransformedAccountId(user)))
                {
                    _logger.LogInformation("success enabling user");
                    response = this.Ok(new { response_type = ResponseType.Ok, response_message = ResponseMessage.OK });
                }
            }
            else
            {
                response = this._errorResponse!.InvalidCloudTokenResponse();
            }
            return response;
        }

        /// <summary>
        /// The FolderId from the request becomes the upload target id, and the access token is
        /// decrypted from the stored token and vector each time this runs.
        /// </summary>
        private void SetCloudOperationRequestModel(CloudAccountModel model, SendJobCompleteRequestModel requestInfo)
        {
            _logger.LogInformation("Stepped into SetCloudOperatonRequestModel");
            cloudOperationRequestModel.Id = requestInfo.FolderId;
            cloudOperationRequestModel.AccessToken = new Cryptography().DecryptToken(model.token, model.vector).AccessToken;
        }

        /// <summary>
        /// A missing record gives NotFound, and a record owned by another cloud account gives
        /// ActionNotAllowed. The account's provider record is loaded so that
        /// ProcessGoogleUploadResponse can choose a message for that provider.
        /// </summary>
        private async Task<ObjectResult> GetUploadStatusResult(CloudAccountModel cloudAccount, string uploadJobId)
        {
            ObjectResult response = Problem();
            var upStatus = _uploadStatusAccessProvider.GetUploadStatusRecordById(new Guid(uploadJobId));
            if (upStatus != null)
            {
                if (cloudAccount.id.Equals(upStatus.cloud_account_id))
                {
                    var provider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccount.cloud_provider_id);
                    response = await this.ProcessUploadStatus(response, upStatus, provider);
                }
                else
                {
                    response = this._errorResponse!.ActionNotAllowedResponse();
                }
            }
            else
            {
                response = this._errorResponse!.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return response;
        }

        /// <summary>
        /// "waiting" gives a 200 Waiting response and the record is kept. "completed" is mapped
        /// from its stored code and message, and the record is then deleted, so a second poll for
        /// the same id gets NotFound. Any other status returns the response passed in.
        /// </summary>
        private async Task<ObjectResult> ProcessUploadStatus(ObjectResult response, UploadStatusModel uploadStatus, CloudServiceProviderModel provider)
        {
            if (uploadStatus.status.Equals("waiting"))
            {
                response = this.Ok(new { response_type = ResponseType.Waiting, response_message = ResponseMessage.UploadingOngoing });
            }
            else if (uploadStatus.status.Equals("completed"))
            {
                var uploadResponse = new CloudHttpResponseModel();
                uploadResponse.StatusCode = uploadStatus.response_code;
                uploadResponse.Message = uploadStatus.response_message;
                // The result of ProcessGoogleUploadResponse is cast back to ObjectResult, so each
                // of its branches has to produce one.
                response = (ObjectResult)await this.ProcessGoogleUploadResponse(response, uploadResponse, provider);

                this._uploadStatusAccessProvider.DeleteUploadStatusRecord(uploadStatus.id);
            }

            return response;
        }

        /// <summary>
        /// Runs only for users who allowed data collection. The test uses the text of
        /// response.Value (for an anonymous object this is like "{ response_type = ...,
        /// response_message = ... }"), so it works by substring matching. A 200 that contains
        /// FileUploadSuccess logs success, and responses that say uploading started or is ongoing
        /// log nothing.
        /// </summary>
        private void CheckUserDataCollectionPermission(ObjectResult response, UserModel user)
        {
            var gA4Service = new GA4Service(_logger);

            if (user.data_collection_permission)
            {
                _logger.LogInformation("Proceed GA4 Event data Collection");

                if (response.StatusCode != null && response.StatusCode == this.Ok().StatusCode && response.Value.ToString().Contains(ResponseMessage.FileUploadSuccess))
                {
                    //LogEvent happy path
                    _ = Task.Run(() => gA4Service.GA4Event(GA4Constants.scan_event, GA4Constants.scanning_category, GA4Constants.event_status_success));
                }
                else
                {
                    if (!(response.Value.ToString().Contains(ResponseMessage.UploadingStarted) || response.Value.ToString().Contains(ResponseMessage.UploadingOngoing)))
                    {
                        //fail the event
                        _ = Task.Run(() => gA4Service.GA4Event(GA4Constants.scan_event, GA4Constants.scanning_category, GA4Constants.event_status_failed));
                    }
                }
            }
        }

        /// <summary>
        /// Answers true only when the folder is neither hidden nor a system folder and its
        /// subdirectories can be listed. Every exception, including one raised by reading
        /// Attributes for a missing path, gives false.
        /// </summary>
        public static bool IsInPublicFolder(string folderPath)
        {
            DirectoryInfo publicFolder = new DirectoryInfo(folderPath);
    
            try
            {
                // Get the attributes of the folder
                if ((publicFolder.Attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0)
                {
                    // The folder is hidden or a system folder, so it's not in a public location
                    return false;
                }
                // Try to get a list of files and subdirectories in the folder
                try
                {
                    // The returned array is discarded; the call only checks that listing the
                    // folder does not throw.
                    Directory.GetDirectories(folderPath);
                    return true; // The folder is in a public location
                }
                catch {
                    return false; // The folder cannot be public access
                }
            }
            catch (System.Security.AccessControl.PrivilegeNotHeldException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (DirectoryNotFoundException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion private methods
    }
}
