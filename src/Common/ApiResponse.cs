/*
 * Builds the HTTP error results the API returns, each pairing a status code with an anonymous body
 * whose type and message come from ResponseType and ResponseMessage. The class derives from
 * Controller only to reuse its result helpers. Each method creates a new ObjectResult and keeps no
 * state between calls, so callers can return the result straight from an action. MVC serializes
 * the anonymous object, so clients see fields named type and message, plus an errors field in one
 * ExpiredRequest overload.
 */
using Microsoft.AspNetCore.Mvc;

namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Inheriting Controller provides NotFound, BadRequest, Conflict, Unauthorized and StatusCode,
    /// which wrap a status code and a body object into an ObjectResult.
    /// </summary>
    public class ApiResponse : Controller, IApiResponse
    {
        /// <summary>
        /// Unlike most methods here, both the type and the message come from the caller, so the 404
        /// body carries whatever category string is passed in.
        /// </summary>
        public ObjectResult NotFoundResponse(string type, string message)
        {
            return NotFound(new
            {
                type,
                message
            });
        }

        /// <summary>
        /// Generic 400 with fixed text. ParametersMissing, InvalidRequestParameters, ExpiredRequest
        /// and the folder-path methods share this type and differ only in message.
        /// </summary>
        public ObjectResult BadRequestResponse()
        {
            return BadRequest(new
            {
                type = ResponseType.BadRequest,
                message = ResponseMessage.BadRequest
            });
        }

        /// <summary>
        /// A failed send is reported as a 400 with the caller's text under the EmailSendingFailed
        /// type, not as a server error.
        /// </summary>
        public ObjectResult EmailFailedResponse(string message)
        {
            return BadRequest(new
            {
                type = ResponseType.EmailSendingFailed,
                message
            });
        }

        /// <summary>
        /// Missing SMTP settings are classed as a 400 with fixed text, so clients must read the
        /// type to tell this from other bad requests.
        /// </summary>
        public ObjectResult EmailConfigurationEmpty()
        {
            return BadRequest(new
            {
                type = ResponseType.SMTPSettingsNotSet,
                message = ResponseMessage.SMTPSettingsNotSet
            });
        }

        /// <summary>
        /// The duplicate-entry methods all answer 409 with the DuplicateEntry type. Only the
        /// message tells clients which value clashed.
        /// </summary>
        public ObjectResult DuplicateEntryResponse()
        {
            return Conflict(new
            {
                type = ResponseType.DuplicateEntry,
                message = ResponseMessage.DuplicateEntry
            });
        }

        public ObjectResult UsernameExistsResponse()
        {
            return Conflict(new
            {
                type = ResponseType.DuplicateEntry,
                message = ResponseMessage.UsernameExists
            });
        }

        public ObjectResult EmailAddressExistsResponse()
        {
            return Conflict(new
            {
                type = ResponseType.DuplicateEntry,
                message = ResponseMessage.EmailAddressExists
            });
        }


        /// <summary>
        /// FTP failures are reported as 409 with the general Conflict type, not as a 5xx status.
        /// </summary>
        public ObjectResult FTPOperationFailed()
        {
            return Conflict(new
            {
                type = ResponseType.Conflict,
                message = ResponseMessage.FTPOperationFailed
            });
        }

        /// <summary>
        /// A 401 whose message is supplied by the caller. IncorrectPasswordOrPinResponse and
        /// ActionNotAllowedResponse use the same type with fixed messages.
        /// </summary>
        public ObjectResult UnAuthorizedResponse(string message)
        {
            return Unauthorized(new
            {
                type = ResponseType.UnAuthorized,
                message
            });
        }

        /// <summary>
        /// Answers with 401 Unauthorized under the IncompleteResponse type, so clients that check
        /// only the status will treat it like a login failure.
        /// </summary>
        public ObjectResult IncompleteResponse()
        {
            return Unauthorized(new
            {
                type = ResponseType.IncompleteResponse,
                message = ResponseMessage.IncompleteResponse
            });
        }

        /// <summary>
        /// Produces the same status, type and message as InvalidCloudTokenResponse.
        /// </summary>
        public ObjectResult ConflictResponse()
        {
            return Conflict(new
            {
                type = ResponseType.Conflict,
                message = ResponseMessage.InvalidCloudToken
            });
        }

        public ObjectResult ParametersMissing()
        {
            return BadRequest(new
            {
                type = ResponseType.BadRequest,
                message = ResponseMessage.ParametersMissing
            });
        }

        /// <summary>
        /// The caller's text becomes the whole message, with no fixed prefix, under the
        /// ParameterFormatIncorrect type.
        /// </summary>
        public ObjectResult IncorrectParameterFormat(string message)
        {
            return BadRequest(new
            {
                type = ResponseType.ParameterFormatIncorrect,
                message
            });
        }

        public ObjectResult IncorrectPasswordOrPinResponse()
        {
            return Unauthorized(new
            {
                type = ResponseType.UnAuthorized,
                message = ResponseMessage.IncorrectPasswordOrPIN
            });
        }

        public ObjectResult ActionNotAllowedResponse()
        {
            return Unauthorized(new
            {
                type = ResponseType.UnAuthorized,
                message = ResponseMessage.UnAuthorized
            });
        }

        public ObjectResult InvalidRequestParameters()
        {
            return BadRequest(new
            {
                type = ResponseType.BadRequest,
                message = ResponseMessage.InvalidRequestParameters
            });
        }

        public ObjectResult InvalidCloudTokenResponse()
        {
            return Conflict(new
            {
                type = ResponseType.Conflict,
                message = ResponseMessage.InvalidCloudToken
            });
        }

        public ObjectResult ExpiredRequest()
        {
            return BadRequest(new
            {
                type = ResponseType.BadRequest,
                message = ResponseMessage.ExpiredRequest
            });
        }

        /// <summary>
        /// This overload keeps the fixed expired-request message and puts the caller's text in an
        /// extra errors field, so the body has three properties instead of two.
        /// </summary>
        public ObjectResult ExpiredRequest(string message)
        {
            return BadRequest(new
            {
                type = ResponseType.BadRequest,
                message = ResponseMessage.ExpiredRequest,
                errors = message
            });
        }

        /// <summary>
        /// A 403 carrying the caller's text. InsufficientPermissionResponse and
        /// OldAndNewPasswordAreSame also return 403, but with fixed messages and different types.
        /// </summary>
        public ObjectResult LimitExceededResponse(string message)
        {
            return StatusCode(StatusCodes.Status403Forbidden, new
            {
                type = ResponseType.LimitExceeded,
                message
            });
        }

        public ObjectResult AccountLockedResponse(bool isAppAdminMode)
        {
            // When isAppAdminMode is true, the admin-mode key in brackets is put in front of the
            // message: key K and message M give "[K]M". Otherwise the plain account-locked message
            // is used.
            return StatusCode(StatusCodes.Status423Locked, new
            {
                type = ResponseType.AccountLocked,
                message = isAppAdminMode ? "[" + SetupIniConstants.AdminModeKey + "]" + ResponseMessage.AccountLocked : ResponseMessage.AccountLocked
            });
        }

        /// <summary>
        /// Uses the same 423 status as a locked account and is told apart only by the SystemLocked
        /// type.
        /// </summary>
        public ObjectResult DeviceLockedResponse()
        {
            return StatusCode(StatusCodes.Status423Locked, new
            {
                type = ResponseType.SystemLocked,
                message = ResponseMessage.SystemLocked
            });
        }

        /// <summary>
        /// A 429 for rate limiting. No Retry-After header is set here, so the body is the client's
        /// only hint.
        /// </summary>
        public ObjectResult TooManyRequestResponse()
        {
            return StatusCode(StatusCodes.Status429TooManyRequests, new
            {
                type = ResponseType.RateLimitExceeded,
                message = ResponseMessage.TooManyRequests
            });
        }

        public ObjectResult InsufficientPermissionResponse()
        {
            return StatusCode(StatusCodes.Status403Forbidden, new
            {
                type = ResponseType.InsufficientPermission,
                message = ResponseMessage.InsufficientPermission
            });
        }

        /// <summary>
        /// A 405 with the UnsupportedDevice message. ApplicationModeNotAllowed,
        /// MaximumConnectionLimitReached and UserRoleNotAllowed reuse the MethodNotAllowed type, so
        /// only the message separates them.
        /// </summary>
        public ObjectResult MethodNotAllowed()
        {
            return StatusCode(StatusCodes.Status405MethodNotAllowed, new
            {
                type = ResponseType.MethodNotAllowed,
                message = ResponseMessage.UnsupportedDevice
            });
        }

        public ObjectResult ApplicationModeNotAllowed()
        {
            return StatusCode(StatusCodes.Status405MethodNotAllowed, new
            {
                type = ResponseType.MethodNotAllowed,
                message = ResponseMessage.UnsupportedApplicationMode
            });
        }

        public ObjectResult OldAndNewPasswordAreSame()
        {
            return StatusCode(StatusCodes.Status403Forbidden, new
            {
                type = ResponseType.Forbidden,
                message = ResponseMessage.OldAndNewPasswordAreSame
            });
        }

        /// <summary>
        /// Returns status 407 with a body only. No Proxy-Authenticate header is added.
        /// </summary>
        public ObjectResult ProxyAuthRequired()
        {
            return StatusCode(StatusCodes.Status407ProxyAuthenticationRequired, new
            {
                type = ResponseType.ProxyAuthRequired,
                message = ResponseMessage.ProxyAuthRequired
            });
        }

        public ObjectResult MaximumConnectionLimitReached()
        {
            return StatusCode(StatusCodes.Status405MethodNotAllowed, new
            {
                type = ResponseType.MethodNotAllowed,
                message = ResponseMessage.MaximumSizeReached
            });
        }

        public ObjectResult DuplicateDeviceEntryResponse()
        {
            return Conflict(new
            {
                type = ResponseType.DuplicateEntry,
                message = ResponseMessage.DuplicateDeviceEntry
            });
        }

        /// <summary>
        /// A busy device maps to 503 ServiceUnavailable, which tells clients the same request may
        /// succeed later.
        /// </summary>
        public ObjectResult DeviceBusyStateResponse()
        {
            return StatusCode(StatusCodes.Status503ServiceUnavailable, new
            {
                type = ResponseType.ServiceUnavailable,
                message = ResponseMessage.ServiceUnavailable
            });
        }

        public ObjectResult DuplicateDirectoryEntryResponse()
        {
            return Conflict(new
            {
                type = ResponseType.DuplicateEntry,
                message = ResponseMessage.DuplicateDirectoryEntry
            });
        }

        public ObjectResult DuplicateCustomDirectoryEntryResponse()
        {
            return Conflict(new
            {
                type = ResponseType.DuplicateEntry,
                message = ResponseMessage.DuplicateCustomDirectoryEntry
            });
        }

        /// <summary>
        /// A folder depth that is out of range and a folder that is not public both return 400 with
        /// the BadRequest type and differ only in message.
        /// </summary>
        public ObjectResult FolderPathLevelOutOfBounds()
        {
            return BadRequest(new
            {
                type = ResponseType.BadRequest,
                message = ResponseMessage.FolderPathOutOfBounds
            });
        }

        public ObjectResult FolderPathNotPublic()
        {
            return BadRequest(new
            {
                type = ResponseType.BadRequest,
                message = ResponseMessage.FolderPathNotPublic
            });
        }

        public ObjectResult UserRoleNotAllowed()
        {
            return StatusCode(StatusCodes.Status405MethodNotAllowed, new
            {
                type = ResponseType.MethodNotAllowed,
                message = ResponseMessage.ActionNotAllowed
            });
        }

        /// <summary>
        /// extraMsg is put in front of the fixed text with no separator, so include any spacing in
        /// it. A null extraMsg concatenates as empty, leaving only the fixed message.
        /// StatusCode(400) gives the same status BadRequest would.
        /// </summary>
        public ObjectResult UnableToLocateDirectory(string extraMsg)
        {
            return StatusCode(StatusCodes.Status400BadRequest, new
            {
                type = ResponseType.BadRequest,
                message = extraMsg + ResponseMessage.UnableToLocateDirectory
            });
        }
    }
}
