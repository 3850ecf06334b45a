/*
 * Serves three admin-only HTTP endpoints for the stored SMTP email configuration: reading it,
 * replacing its fields, and sending a test message with settings supplied in the request. The read
 * and update routes first call isAccountValid, which checks the route's account id against the
 * caller's NameIdentifier claim and returns 200, 401 or 404. Only on 200 do they reach the
 * data-access provider. An update changes the record fetched from the provider, writes it back
 * with PutEmailConfigurationRecord, and copies it into a response model. The test route checks the
 * admin role from the caller's claim and passes the request to EmailService, turning its status
 * code into a message.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Data;
using System.Net;
using System.Security.Claims;
using System.Text;



namespace CloudConnectAgentApp.Controllers
{
    /// <summary>
    /// Every route is relative to api/v1/, so the read route is GET
    /// api/v1/EmailConfiguration/{accountId}.
    /// </summary>
    [ApiController]
    [Route("api/v1/")]
    public class EmailConfigurationController : Controller
    {
        /// <summary>
        /// Builds the error IActionResults (401, 404, missing or invalid parameters) that the
        /// endpoints return.
        /// </summary>
        private IApiResponse _errorResponse;
        private readonly ILogger _logger;
        private IDataAccessUtil _dataAccessUtil;
        private readonly IEmailConfigurationDataAccessProvider _emailConfigurationDataAccessProvider;
        private readonly IUserDataAccessProvider _userDataAccessProvider;

        /// <summary>
        /// All collaborators come from dependency injection, and the constructor only stores them.
        /// </summary>
        public EmailConfigurationController(IApiResponse errorResponse,
            ILogger<EmailConfigurationController> logger,
            IDataAccessUtil dataAccessUtil,
            IEmailConfigurationDataAccessProvider emailConfigurationDataAccessProvider,
            IUserDataAccessProvider userDataAccessProvider)
        {
            _errorResponse = errorResponse;
            _logger = logger;
            _dataAccessUtil = dataAccessUtil;
            _emailConfigurationDataAccessProvider = emailConfigurationDataAccessProvider;
            _userDataAccessProvider = userDataAccessProvider;
        }

        [Authorize]
        [HttpGet("EmailConfiguration/{accountId}")]
        [ProducesResponseType(200, Type = typeof(OkUpdateEmailConfigurationResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        public IActionResult GetEmailConfiguration(string accountId)
        {
            _logger.LogInformation("Stepped in GetEmailConfiguration method.");
            _logger.LogInformation($"accountId: {accountId}");

            // Every branch below reassigns output, so this Problem() placeholder is never
            // returned.
            IActionResult output = Problem();
            // Any status other than 200 or 401 from isAccountValid falls through to the not-found
            // branch. In practice that status is 404, for an unknown account.
            int accountStatus = isAccountValid(accountId);

            if (accountStatus == (int)HttpStatusCode.OK)
            {
                output = ProcessGetEmailConfiguration(accountId);
            }
            else if (accountStatus == (int)HttpStatusCode.Unauthorized)
            {
                output = _errorResponse.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
            }
            else
            {
                output = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return output;
        }

        [Authorize]
        [HttpPut("EmailConfiguration/{accountId}")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        public IActionResult UpdateEmailConfiguration(string accountId, [FromBody] EmailConfigurationRequestModel requestModel)
        {
            _logger.LogInformation("Stepped in UpdateEmailConfiguration method.");

            IActionResult outPut = Problem();

            // Same gate as the read route: the request body is only used when the caller is the
            // admin who owns accountId.
            int accountStatus = isAccountValid(accountId);

            if (accountStatus == (int)HttpStatusCode.OK)
            {
                outPut = ProcessUpdateEmailConfiguration(requestModel, accountId);
            }
            else if (accountStatus == (int)HttpStatusCode.Unauthorized)
            {
                outPut = _errorResponse.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
            }
            else
            {
                outPut = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return outPut;
        }

        [Authorize]
        [HttpPost("EmailConfiguration/Test")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        public IActionResult TestEmailConfiguration([FromBody] TestEmailRequestModel testEmailRequestModel)
        {
            _logger.LogInformation("Stepped in TestEmailConfiguration method.");

            IActionResult outPut = Problem();
            var emailService = new CloudConnectAgentApp.Common.EmailService();

            // The user is looked up by the caller's NameIdentifier claim. If no user is found, the
            // null-conditional gives null, which never equals the admin role value, so the caller
            // gets 401.
            if (_userDataAccessProvider.GetUserByUsername(User.FindFirstValue(ClaimTypes.NameIdentifier))?.role != (int)RoleType.Admin)
            {
                outPut = _errorResponse.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
            }
            else if (emailService.IsRequestBodyContainingEmptyParameters(testEmailRequestModel.emailConfigurationRequest))
            {
                // The emptiness check covers only emailConfigurationRequest. sendEmailRequest goes
                // on to ProceedTestEmailConfiguration as it is.
                outPut = _errorResponse.ParametersMissing();
            }
            else
            {
                outPut = ProceedTestEmailConfiguration(testEmailRequestModel.sendEmailRequest, testEmailRequestModel.emailConfigurationRequest);
            }

            return outPut;
        }

        /// <summary>
        /// Returns an HTTP status code as an int, not a result. It is 200 when the account exists,
        /// has the admin role and its username equals the caller's NameIdentifier claim. It is 401
        /// when the account exists but fails either test, and 404 when no account has that id.
        /// </summary>
        private int isAccountValid(string accountId)
        {
            // new Guid throws FormatException for a string that is not a GUID, so such an
            // accountId never reaches the lookup.
            var accountGUID = new Guid(accountId);
            var account = _userDataAccessProvider.GetUserSingleRecordById(accountGUID);
            int responseCode = (int)HttpStatusCode.Unauthorized;

            if (account != null)
            {
                if (account.role == (int)RoleType.Admin && account.username == User.FindFirstValue(ClaimTypes.NameIdentifier))
                {
                    responseCode = (int)HttpStatusCode.OK;
                }
            }
            else
            {
                responseCode = (int)HttpStatusCode.NotFound;
            }

            return responseCode;
        }


        /// <summary>
        /// accountId is not used here, because the provider's GetEmailConfiguration takes no
        /// account argument.
        /// </summary>
        private IActionResult ProcessGetEmailConfiguration(string accountId)
        {
            IActionResult outPut = Problem();

            var record = _emailConfigurationDataAccessProvider.GetEmailConfiguration();

            if (record != null)
            {
                var response = SetupEmailConfigurationResponse(record);
                outPut = Ok(new { Response = ResponseType.Ok, Data = response });
            }
            else
            {
                outPut = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return outPut;
        }

        /// <summary>
        /// Copies the stored record field by field into the API shape. The id becomes its string
        /// form, and the password is passed through as stored, which after an update is the
        /// encrypted value.
        /// </summary>
        private EmailConfigurationResponseModel SetupEmailConfigurationResponse(EmailConfigurationModel emailModel)
        {
            _logger.LogInformation($"stepped in SetupEmailConfigurationResponse method.");

            EmailConfigurationResponseModel response = new EmailConfigurationResponseModel();

            response.ID = emailModel.id.ToString();
            response.ServerName = emailModel.server_name;
            response.Port = emailModel.port;
            response.AuthenticationProtocol = emailModel.authentication_protocol;
            response.Username = emailModel.username;
            response.Password = emailModel.password;
            response.Security = emailModel.security;
            response.ValidateCertificate = emailModel.validate_certificate;

            return response;
        }

        private IActionResult ProcessUpdateEmailConfiguration(EmailConfigurationRequestModel requestModel, string accountId)
        {
            IActionResult outPut;

            var emailData = _emailConfigurationDataAccessProvider.GetEmailConfiguration();

            // Port arrives as a string. An empty port is allowed and later stored as null, while a
            // non-numeric one such as "25a" gets the invalid-parameters response. This check runs
            // before the null test on emailData, so a bad port gets that response even when no
            // record exists.
            if (!string.IsNullOrEmpty(requestModel.port) && !int.TryParse(requestModel.port, out _))
            {
                outPut = _errorResponse.InvalidRequestParameters();
            }
            else if (emailData != null)
            {
                var result = UpdateEmailConfigurationData(emailData, requestModel, accountId);
                outPut = Ok(new { Response = ResponseType.Ok, Data = result });
            }
            else
            {
                outPut = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return outPut;
        }

        /// <summary>
        /// Changes the fetched record in place and saves it. Every field except password is
        /// overwritten from the request, so a field the client leaves out becomes null or false
        /// instead of keeping its stored value.
        /// </summary>
        private EmailConfigurationResponseModel UpdateEmailConfigurationData(EmailConfigurationModel emailData, EmailConfigurationRequestModel requestData, string accountId)
        {
            emailData.server_name = requestData.serverName;
            // For example, port "587" is stored as 587, and "" or null is stored as null.
            // int.Parse cannot fail here because ProcessUpdateEmailConfiguration has already
            // rejected non-numeric ports.
            emailData.port = !string.IsNullOrEmpty(requestData.port) ? int.Parse(requestData.port) : null;
            emailData.authentication_protocol = requestData.authenticationProtocol;
            // An empty username is stored as null, while serverName is copied as given.
            emailData.username = string.IsNullOrEmpty(requestData.username) ? null : requestData.username;
            emailData.validate_certificate = requestData.validateCertificate;

            // When isPasswordUpdated is false, the stored password is left as it is. When it is
            // true, an empty password clears it and any other value is encrypted before storage.
            if (requestData.isPasswordUpdated)
            {
                // The encryption key string is formed by Base64-decoding Encryption.Key and
                // reading the bytes as UTF-16 (Encoding.Unicode).
                emailData.password = string.IsNullOrEmpty(requestData.password) ? null : new Cryptography().Encrypt(requestData.password, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
            }

            emailData.security = requestData.security;
            // Records the admin's account id and the server's local time as the last modification.
            emailData.modified_by = new Guid(accountId);
            emailData.modified_on = DateTime.Now;

            // The record is saved before the response is built, so the returned data matches what
            // was written.
            _emailConfigurationDataAccessProvider.PutEmailConfigurationRecord(emailData);

            return FormatReturnEmailBody(emailData);
        }

        /// <summary>
        /// Uses the same field mapping as SetupEmailConfigurationResponse, applied to the record
        /// just saved.
        /// </summary>
        private EmailConfigurationResponseModel FormatReturnEmailBody(EmailConfigurationModel emailData)
        {
            EmailConfigurationResponseModel returnEmailConfiguration = new EmailConfigurationResponseModel();

            returnEmailConfiguration.ID = emailData.id.ToString();
            returnEmailConfiguration.ServerName = emailData.server_name;
            returnEmailConfiguration.Port = emailData.port;
            returnEmailConfiguration.AuthenticationProtocol = emailData.authentication_protocol;
            returnEmailConfiguration.Username = emailData.username;
            returnEmailConfiguration.Password = emailData.password;
            returnEmailConfiguration.Security = emailData.security;
            returnEmailConfiguration.ValidateCertificate = emailData.validate_certificate;

            return returnEmailConfiguration;
        }

        private IActionResult ProceedTestEmailConfiguration(SendEmailRequestModel sendEmailRequestModel, EmailConfigurationRequestModel smtpRequestValues)
        {
            IActionResult outPut = Problem();
            var emailService = new CloudConnectAgentApp.Common.EmailService();
            // SendEmail reports its outcome as an HTTP-style status code: 200 is success, 401 is
            // an authentication failure, and any other value is a general failure.
            int responseCode = emailService.SendEmail(sendEmailRequestModel, smtpRequestValues);

            // All three outcomes are returned as 200 OK, and only the Data message tells them
            // apart, so clients must read the message to know whether the test email was sent.
            if (responseCode == (int)HttpStatusCode.OK)
            {
                outPut = Ok(new { Response = ResponseType.Ok, Data = ResponseMessage.TestEmailConfigurationOK });
            }
            else if (responseCode == (int)HttpStatusCode.Unauthorized)
            {
                outPut = Ok(new { Response = ResponseType.Ok, Data = ResponseMessage.TestEmailConfigurationFailedAuth });
            }
            else
            {
                outPut = Ok(new { Response = ResponseType.Ok, Data = ResponseMessage.TestEmailConfigurationFailed });
            }

            return outPut;
        }

    }
}
