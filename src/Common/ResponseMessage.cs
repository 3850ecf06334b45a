/*
 * Keeps one fixed English sentence per outcome as compile-time constants. Because a const value is
 * copied into each assembly that uses it when that assembly is built, a changed text reaches other
 * assemblies only after they are rebuilt. Twelve names also appear in ResponseType (AccountLocked,
 * BadRequest, DuplicateEntry, IncompleteResponse, InsufficientPermission, NotFound,
 * ProxyAuthRequired, SMTPSettingsNotSet, ServiceUnavailable, SystemLocked, ThumbnailNotFound,
 * UnAuthorized), but nothing here links a message to a type.
 */
namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Values of the "message" field of the replies.
    /// </summary>
    public static class ResponseMessage
    {
        /// <summary>
        /// Names run in ordinal order, with capitals before lower case, so APICallsLimitExceed
        /// comes before AccessDeniedToResource and UnAuthorized before UnableToLocateDirectory. Put
        /// a new constant in its sorted place to keep the list easy to search.
        /// </summary>
        public const string APICallsLimitExceed = "The number of API calls has exceeded the limit.";
        public const string AccessDeniedToResource = "Access to the resource is denied.";
        public const string AccountLocked = "The account is locked.";
        public const string AccountsDeletedSuccessfully = "The accounts were deleted.";
        public const string ActionNotAllowed = "This action is not allowed.";
        public const string AllowedNumberOfDevicesExceed = "The allowed number of devices is exceeded.";
        public const string BadRequest = "The request is invalid.";
        public const string DataSizeLimitExceed = "The data size limit is exceeded.";
        public const string DeviceAddedSuccessfully = "The device was added.";
        public const string DeviceDuplicateListResponse = "Some devices are already registered.";
        /// <summary>
        /// The four Duplicate texts are separate sentences with no shared opening words. A client
        /// comparing the message has to test each sentence it expects; no common prefix covers
        /// them.
        /// </summary>
        public const string DuplicateCustomDirectoryEntry = "A folder with this name is already registered.";
        public const string DuplicateDeviceEntry = "The device is already registered.";
        public const string DuplicateDirectoryEntry = "This folder is already registered.";
        public const string DuplicateEntry = "The entry already exists.";
        public const string EmailAddressExists = "The e-mail address already exists.";
        public const string ExpiredRequest = "The request has expired.";
        public const string ExternalAuthenticationUsed = "The account signs in through an authentication server.";
        public const string FTPOperationFailed = "The FTP account operation failed.";
        public const string FileUploadSuccess = "The file was uploaded.";
        public const string FileUploadSuccessLocal = "The file was saved to the folder.";
        public const string FolderPathDoesNotExist = "The folder path does not exist.";
        public const string FolderPathNotPublic = "The folder is not accessible.";
        public const string FolderPathOutOfBounds = "The folder is nested too deep.";
        public const string ForgotPasswordLinkNotSent = "The password reset link was not sent.";
        public const string FuriganaInvalidFormatResponse = "The furigana has an invalid format.";
        public const string IncompleteResponse = "The response is incomplete.";
        public const string IncorrectPasswordOrPIN = "The password or PIN is incorrect.";
        public const string InsufficientPermission = "The permission is insufficient.";
        public const string InvalidCloudToken = "The cloud token is invalid.";
        public const string InvalidRequestParameters = "The request parameters are invalid.";
        public const string ItemCreationLimitExceed = "The item creation limit is exceeded.";
        public const string ItemsDeletedSuccessfully = "The items were deleted.";
        public const string ItemsInFolderLimitExceed = "The number of items in the folder is exceeded.";
        public const string LogOutOk = "Signed out.";
        public const string MaximumSizeReached = "The maximum size is reached.";
        public const string NotFound = "Not found.";
        /// <summary>
        /// This is the only text here that is a bare word without a full stop. Its value "OK" also
        /// differs in case from ResponseType.Ok's "Ok", so an ordinal comparison treats the two
        /// strings as different.
        /// </summary>
        public const string OK = "OK";
        public const string OldAndNewPasswordAreSame = "The new password is the same as the old one.";
        public const string ParametersMissing = "Parameters are missing.";
        public const string ProjectRateLimitExceed = "The project rate limit is exceeded.";
        public const string ProxyAuthRequired = "Proxy authentication is required.";
        public const string SMTPSettingsNotSet = "The SMTP settings are not set.";
        public const string SecurityQuestionAnswerValid = "The answer is valid.";
        public const string SendToFTPFailed = "Sending to FTP failed.";
        public const string ServiceUnavailable = "The service is unavailable.";
        public const string ShareLimitExceed = "The share limit is exceeded.";
        public const string StorageQuotaExceed = "The storage quota is exceeded.";
        public const string SystemLocked = "The system is locked.";
        /// <summary>
        /// This text and TestEmailConfigurationFailedAuth agree up to "sent" and then differ only
        /// in the next character, a full stop against a colon. Only a comparison of the whole
        /// string tells them apart.
        /// </summary>
        public const string TestEmailConfigurationFailed = "The test e-mail could not be sent.";
        public const string TestEmailConfigurationFailedAuth = "The test e-mail could not be sent: authentication failed.";
        public const string TestEmailConfigurationOK = "The test e-mail was sent.";
        public const string ThumbnailNotFound = "The thumbnail was not found.";
        public const string TooManyRequests = "Too many requests.";
        public const string UnAuthorized = "Unauthorized.";
        public const string UnableToLocateDirectory = "Unable to locate the folder.";
        public const string UnlocAccountOk = "The account was unlocked.";
        public const string UnsupportedApplicationMode = "The application mode does not support this.";
        public const string UnsupportedDevice = "The device is not supported.";
        public const string UpdateSetupPropertySucess = "The setup property was updated.";
        public const string UploadingOngoing = "Uploading is ongoing.";
        public const string UploadingStarted = "Uploading started.";
        public const string UserRateLimitExceed = "The user rate limit is exceeded.";
        public const string UsernameExists = "The username already exists.";
    }
}
