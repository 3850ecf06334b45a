/*
 * Declares a way to build error responses, so controllers get each failure as an ObjectResult from
 * one place. Each member stands for one failure case, and the overloads that add a message let
 * callers replace the default text.
 */
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Mvc;

namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Contract of ApiResponse.
    /// </summary>
    public interface IApiResponse
    {
        /// <summary>
        /// Only a few members take text. Those with no arguments leave their type and message to
        /// the implementation alone.
        /// </summary>
        ObjectResult NotFoundResponse(string type, string message);
        ObjectResult BadRequestResponse();
        ObjectResult EmailFailedResponse(string message);
        ObjectResult EmailConfigurationEmpty();
        ObjectResult DuplicateEntryResponse();
        ObjectResult UsernameExistsResponse();
        ObjectResult EmailAddressExistsResponse();
        ObjectResult FTPOperationFailed();
        ObjectResult UnAuthorizedResponse(string message);
        ObjectResult IncompleteResponse();
        ObjectResult ConflictResponse();
        ObjectResult ParametersMissing();
        ObjectResult IncorrectParameterFormat(string message);
        ObjectResult IncorrectPasswordOrPinResponse();
        ObjectResult ActionNotAllowedResponse();
        ObjectResult InvalidRequestParameters();
        ObjectResult InvalidCloudTokenResponse();
        ObjectResult ExpiredRequest();
        /// <summary>
        /// This overload is the same as the one above, except that the caller supplies the message.
        /// </summary>
        ObjectResult ExpiredRequest(string message);
        ObjectResult LimitExceededResponse(string message);
        ObjectResult AccountLockedResponse(bool isAppAdminMode);
        ObjectResult DeviceLockedResponse();
        ObjectResult TooManyRequestResponse();
        ObjectResult InsufficientPermissionResponse();
        ObjectResult MethodNotAllowed();
        ObjectResult ApplicationModeNotAllowed();
        ObjectResult OldAndNewPasswordAreSame();
        ObjectResult ProxyAuthRequired();
        ObjectResult MaximumConnectionLimitReached();
        ObjectResult DuplicateDeviceEntryResponse();
        ObjectResult DeviceBusyStateResponse();
        ObjectResult DuplicateDirectoryEntryResponse();
        ObjectResult DuplicateCustomDirectoryEntryResponse();
        ObjectResult FolderPathLevelOutOfBounds();
        ObjectResult FolderPathNotPublic();
        ObjectResult UserRoleNotAllowed();
        ObjectResult UnableToLocateDirectory(string extraMsg);
    }
}
