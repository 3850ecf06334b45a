/*
 * Serves login, logout, password-reset and security-question endpoints over a user store and a
 * single device-wide system-information record. Every login passes through
 * ValidateLoginInfoRequest, which refuses all logins while the device is locked. It then branches
 * into a PIN search across all users, external-server authentication, or a local salted-hash
 * comparison. A successful login stores a session entry keyed by account id and returns a signed
 * JWT. Failures are counted per user, or on the device record for unmatched PINs, and five inside
 * a two-minute window lock the account or device. Reset codes are stored on the user with a
 * timestamp and accepted for thirty minutes.
 */
using CloudConnectAgentApp.Attributes;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.IdentityModel.Tokens;
using Microsoft.VisualBasic;
using Swashbuckle.AspNetCore.Annotations;
using System.ComponentModel.DataAnnotations;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/Authenticate")]
    public class AuthenticateController : Controller
    {
        /// <summary>
        /// Supplies the encrypted Jwt:Key, Jwt:Audience and Jwt:Issuer values that
        /// GenerateJSONWebToken decrypts before signing.
        /// </summary>
        private IConfiguration _config;
        /// <summary>
        /// Builds the error ObjectResults (not found, locked, bad request and so on) that most
        /// branches return in place of the default Problem() result.
        /// </summary>
        private IApiResponse _errorResponses;
        /// <summary>
        /// Reads and writes user records; every counter, lock and reset-code change below is
        /// persisted through UpdateUserRecord on the same user object.
        /// </summary>
        private readonly IUserDataAccessProvider _userDataAccessProvider;
        /// <summary>
        /// Holds the single device record that carries the device lock flag and the failure counter
        /// for PINs that match no user.
        /// </summary>
        private readonly ISystemInformationDataAccessProvider _systemInformationDataAccessProvider;
        private readonly IEmailConfigurationDataAccessProvider _emailConfigurationDataAccessProvider;
        private readonly ICloudAccountDataAccessProvider _cloudAccountDataAccessProvider;
        private readonly ILogger _logger;
        /// <summary>
        /// Shared helper used for admin-mode checks, external authentication, FTP password
        /// generation, password comparison and user-active checks.
        /// </summary>
        private IDataAccessUtil _dataAccessUtil;
        /// <summary>
        /// Token lifetime in minutes, passed to AddMinutes; 50 minutes is 3000 seconds, the figure
        /// reported beside the token.
        /// </summary>
        private const int _bearerMultiplierValue = 50; 
        /// <summary>
        /// Sent to clients as ExpirationDate in every successful login body; it is a fixed number
        /// and is not read back from the generated token.
        /// </summary>
        private const int _bearerExpirationValue = 3000; 
        /// <summary>
        /// Compared with &gt;= after the counter has been incremented and saved, so the fifth
        /// failure inside the window locks; used for both user and device counting.
        /// </summary>
        private const int _allowedFailedLoginAttemps = 5;
        /// <summary>
        /// Same threshold for wrong security answers; reaching it inside the window locks the user
        /// account through LockAccount, the same lock used for login failures.
        /// </summary>
        private const int _allowedFailedAnswerAttemps = 5;
        /// <summary>
        /// Window length in minutes, measured from the first failure of a run; a failure after the
        /// window restarts the run at a count of 1.
        /// </summary>
        private const double _minutesIntervalToLockAccount = 2;
        /// <summary>
        /// Minutes a stored reset code stays usable, measured from the time StoreRequest recorded
        /// it.
        /// </summary>
        private const int _passwordLinkValidity = 30;
        /// <summary>
        /// Value of LoginInfoRequestModel.Type that enables the PIN-only path and the device-style
        /// login response carrying FTP destination details and the analytics event.
        /// </summary>
        private const int MFP_login_type = 1;

        public AuthenticateController(IConfiguration config,
                                      IApiResponse errorResponses,
                                      ILogger<AuthenticateController> logger,
                                      IUserDataAccessProvider userDataAccessProvider,
                                      IDataAccessUtil dataAccessUtil,
                                      ISystemInformationDataAccessProvider systemInformationDataAccessProvider,
                                      IEmailConfigurationDataAccessProvider emailConfigurationDataAccessProvider,
                                      ICloudAccountDataAccessProvider cloudAccountDataAccessProvider)
        {
            // Collaborators arrive through dependency injection and are only stored here;
            // per-request state lives in the session and the data stores.
            _config = config;
            _errorResponses = errorResponses;
            _logger = logger;
            _userDataAccessProvider = userDataAccessProvider;
            _dataAccessUtil = dataAccessUtil;
            _systemInformationDataAccessProvider = systemInformationDataAccessProvider;
            _emailConfigurationDataAccessProvider = emailConfigurationDataAccessProvider;
            _cloudAccountDataAccessProvider = cloudAccountDataAccessProvider;
        }

        /// <summary>
        /// Generates the JWT for user login
        /// </summary>
        /// <returns></returns>
        [HttpPost("Token")]
        [SwaggerOperation(Tags = new[] { "Device" })]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(OkTokenResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status423Locked, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        [Consumes("application/json")]
        [ApiKey]
        public IActionResult Login([FromBody] LoginInfoRequestModel loginInfo)
        {
            _logger.LogInformation("Stepped in Login method. ");

            // Problem() yields a 500 result; it is replaced straight away by the validation result
            // and is also the reference status code checked below.
            IActionResult response = Problem();

            response = ValidateLoginInfoRequest(loginInfo);
            // A result that is not an ObjectResult counts as status 0, so only a 500 coming out of
            // the validation chain triggers the error log.
            int? responseStatusCode = response is ObjectResult ? ((ObjectResult)response).StatusCode : 0;

            if (responseStatusCode.Equals(Problem().StatusCode))
            {
                _logger.LogError("login failed. something went wrong.");
            }

            _logger.LogInformation("Stepped out Login method. ");

            return response;
        }

        /// <summary>
        /// Generates the JWT for Default user Login
        /// </summary>
        /// <returns></returns>
        [HttpPost("Token/{code}")]
        [SwaggerOperation(Tags = new[] { "Device" })]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(OkTokenResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status423Locked, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        [Consumes("application/json")]
        [ApiKey]
        public IActionResult LoginDefaultUser([FromBody] LoginInfoRequestModel loginInfo, string code)
        {
            _logger.LogInformation("Stepped in LoginDefaultUser method.");

            IActionResult response = Problem();

            // Same flow as Login, except that the route code must first match the default-login
            // code before normal validation runs.
            response = ValidateDefaultLoginInfoRequest(loginInfo, code);
            int? responseStatusCode = response is ObjectResult ? ((ObjectResult)response).StatusCode : 0;

            if (responseStatusCode.Equals(Problem().StatusCode))
            {
                _logger.LogError("login failed. something went wrong.");
            }

            _logger.LogInformation("Stepped out LoginDefaultUser method.");

            return response;
        }

        /// <summary>
        /// To Log Out of MFP
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns>Confirm Successful Sign Out Response</returns>
        [HttpPost("Logout")]
        [Authorize]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        public IActionResult Logout(string accountId)
        {
            _logger.LogInformation("stepped in Logout method.");

            IActionResult response = Problem();

            // SuccessfulLogin stores a session entry whose key and value are both the account id,
            // so logout looks up that same key here.
            if (HttpContext.Session.Keys.Contains(accountId))
            {
                byte[] userSessionValue;
                // A key that is present but whose value cannot be read, or is null, is handled
                // like a missing session and answered with not found.
                if (HttpContext.Session.TryGetValue(accountId, out userSessionValue) && userSessionValue != null)
                {
                    // Only the session entry is removed here; the bearer token issued at login is
                    // not altered by this method.
                    HttpContext.Session.Remove(accountId);
                    _logger.LogInformation("deleted session.");
                    response = Ok(new { ResponseType = ResponseType.Ok, ResponseMessage = ResponseMessage.LogOutOk });
                    _logger.LogInformation("user successfully logged out.");
                }
                else
                {
                    response = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                    _logger.LogWarning("user session not found.");
                }
            }
            else
            {
                response = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                _logger.LogInformation("user session has ended or not found. user was automatically logged out.");
            }

            return response;
        }

        /// <summary>
        /// Reset Password
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Confirmation of Successfully Reset Password</returns>
        [HttpPut("ResetPassword")]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        [ApiKey]
        public ObjectResult ResetPassword([FromBody] ResetPasswordRequestModel request)
        {
            _logger.LogInformation("Stepped in ResetPassword method.");

            IActionResult response = Problem();

            // At least one of SendEmailRequest or EncryptedCode is required; with both absent the
            // request is rejected before any user lookup.
            if (request.SendEmailRequest == null && string.IsNullOrEmpty(request.EncryptedCode))
            {
                response = _errorResponses.ParametersMissing();
            }
            else
            {
                // ValidateResetPasswordRequest finds the account by SendEmailRequest.Receiver and
                // then branches on admin mode.
                response = ValidateResetPasswordRequest(request);
            }

            _logger.LogInformation("Stepped out ResetPassword method.");

            return (ObjectResult)response;
        }


        /// <summary>
        /// Validate Link
        /// </summary>
        /// <param name="encryptedCode"></param>
        /// <returns>Confirmation if Request is either Valid or Not</returns>
        [HttpGet("ResetPassword/{encryptedCode}")]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        [ApiKey]
        public ObjectResult GetResetPasswordRequest([Required] string encryptedCode)
        {
            _logger.LogInformation("Stepped in GetResetPassword method");

            IActionResult response = Problem();

            if (string.IsNullOrEmpty(encryptedCode))
            {
                response = _errorResponses.ParametersMissing();
            }
            else
            {
                // A code passes when some user holds it as password_reset_link and it was stored
                // no more than 30 minutes ago.
                if (IsRequestValid(encryptedCode))
                {
                    response = Ok(new { ResponseType = ResponseType.Ok, Response = true });
                }
                else
                {
                    // A code that fails the check but is still held by a user has expired, so the
                    // response carries that user's email address; a code held by nobody leaves the
                    // initial Problem() result.
                    UserModel user = _userDataAccessProvider.GetUserSingleRecordByPasswordResetLink(encryptedCode);

                    if (user != null)
                    {
                        response = _errorResponses.ExpiredRequest(user.email_address);
                    }
                }
            }

            _logger.LogInformation("Stepped out GetResetPassword method.");

            return (ObjectResult)response;
        }

        /// <summary>
        /// Reset Password via Link
        /// </summary>
        /// <param name="password"></param>
        /// <param name="encryptedCode"></param>
        /// <returns>Confirmation of Successfully Reset Password</returns>
        [HttpPut("ResetPassword/{encryptedCode}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(OkUpdateUserInfoResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        [ApiKey]
        public ObjectResult ResetPasswordAsync([FromBody] string password, [Required] string encryptedCode)
        {
            _logger.LogInformation("Stepped in ResetPasswordAsync method.");

            IActionResult response = Problem();

            if (string.IsNullOrEmpty(encryptedCode) || string.IsNullOrEmpty(password))
            {
                response = _errorResponses.ParametersMissing();
            }
            else
            {
                // ProcessResetPassword resolves the code to a user, differently in admin and
                // non-admin mode, and then applies the new password.
                response = ProcessResetPassword(encryptedCode, password);
            }

            _logger.LogInformation("Stepped out ResetPasswordAsync method.");

            return (ObjectResult)response;
        }


        /// <summary>
        /// Reset Password removing old password
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="password"></param>
        /// <returns>Confirmation of Successfully Reset Password</returns> 
        [HttpPut("ResetPassword/InitializeResetPassword")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(OkUpdateUserInfoResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        [ApiKey]
        public ObjectResult InitializePasswordReset([Required] string accountId, [Required] string password)
        {
            _logger.LogInformation("Stepped in InitializePasswordReset");

            IActionResult response = Problem();

            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(password))
            {
                response = _errorResponses.ParametersMissing();
            }
            else
            {
                // Accepted either for the signed-in owner of the account or when a
                // security-question success has stored the account id as a still-valid reset code.
                response = ProcessInitializeResetPassword(accountId, password);
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// Get Security Questions
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns> List of Security Questions </returns>
        [HttpGet("SecurityQuestions/{accountId}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        public ObjectResult GetSecurityQuestions(string accountId)
        {
            _logger.LogInformation("Stepped in GetSecurityQuestions method.");

            IActionResult response = Problem();

            if (string.IsNullOrEmpty(accountId))
            {
                _logger.LogError("required parameters are missing.");
                response = _errorResponses.ParametersMissing();
            }
            else
            {
                // The answer hash is never exposed; ProcessGetSecurityQuestions returns only the
                // question and a masked marker for whether an answer exists.
                response = ProcessGetSecurityQuestions(accountId);
            }

            _logger.LogInformation("Stepped out GetSecurityQuestions method.");

            return (ObjectResult)response;
        }

        /// <summary>
        /// Check Security Questions and Answer
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="securityAnswer"></param>
        /// <param name="accessLevel"></param>
        /// <returns>Confirmation if Security Questions Answer is Validated</returns>
        [HttpPost("SecurityQuestions/ValidateAnswers/{accountId}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status405MethodNotAllowed, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        public ObjectResult CheckSecurityQuestionsAnswer(string accountId, string securityAnswer, int accessLevel)
        {
            _logger.LogInformation("Stepped in CheckSecurityQuestionsAnswer method");

            IActionResult response = Problem();

            // accessLevel is not checked here; ValidateSecurityQuestionAnswer only compares it
            // with the strict-validation level to choose which failure result to return.
            if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(securityAnswer))
            {
                _logger.LogError("required parameters are missing.");
                response = _errorResponses.ParametersMissing();
            }
            else
            {
                response = ProcessCheckSecurityQuestionsAnswer(accountId, securityAnswer, accessLevel);
            }

            return (ObjectResult)response;
        }

        #region Sign In Methods

        /// <summary>
        /// To validate Default Login info request
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="code"></param>
        /// <returns>Confirmation of Validated Login information Request</returns>
        private ObjectResult ValidateDefaultLoginInfoRequest(LoginInfoRequestModel loginInfo, string code)
        {
            _logger.LogInformation("stepped in ValidateDefaultLoginInfoRequest method");

            IActionResult response = Problem();

            if (!string.IsNullOrEmpty(code))
            {
                // Encryption.Key holds Base64 of UTF-16 text; decoding both layers gives the key
                // string passed to Cryptography.Decrypt.
                string key = Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key));
                // The route code and the stored default-login code are both decrypted with the
                // same key and compared as plain strings; the login proceeds only when they are
                // equal.
                string decryptedCode = new Cryptography().Decrypt(code, key);
                string defaultLogin = new Cryptography().Decrypt(Encryption.DefaultLoginEncryptionCode, key);

                if (decryptedCode.Equals(defaultLogin))
                {
                    // Once the code matches, the default-user login follows exactly the same path
                    // as a normal login.
                    response = ValidateLoginInfoRequest(loginInfo);
                }
                else
                {
                    response = _errorResponses.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
                }
            }
            else
            {
                // An empty code is reported as missing parameters, not as unauthorized.
                response = _errorResponses.ParametersMissing();
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To validate Login info request
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <returns>Confirmation of Validated Login information Request</returns>
        private ObjectResult ValidateLoginInfoRequest(LoginInfoRequestModel loginInfo)
        {
            _logger.LogInformation("stepped in ValidateLoginInfoRequest method");

            IActionResult response = Problem();

            // The single system-information record doubles as the device lock; a missing record is
            // treated the same as a locked device.
            SystemInformationModel systemInformationRecord = _systemInformationDataAccessProvider.GetSystemInformationRecord();

            if (systemInformationRecord != null && !systemInformationRecord.is_lock)
            {
                // The initial Problem() result is handed on and comes back unchanged if no branch
                // in ProceedAuthentication replaces it.
                response = ProceedAuthentication(loginInfo, (ObjectResult)response);
            }
            else
            {
                response = _errorResponses.DeviceLockedResponse();
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Proceed Authentication 
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="response"></param>
        /// <returns>Confirmation of Success or not of Authentication</returns>
        private ObjectResult ProceedAuthentication(LoginInfoRequestModel loginInfo, ObjectResult response)
        {
            // Only when both fields are empty is the request refused outright; a single empty
            // field still leads to a lookup.
            if (string.IsNullOrEmpty(loginInfo.EmailAddressUsername) && string.IsNullOrEmpty(loginInfo.PasswordPIN))
            {
                response = _errorResponses.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
            }
            else if (!string.IsNullOrEmpty(loginInfo.PasswordPIN) && string.IsNullOrEmpty(loginInfo.EmailAddressUsername) && loginInfo.Type == MFP_login_type)
            {
                // A PIN sent without a username goes to the PIN search only for Type 1 requests;
                // for any other type the empty username is looked up like any other value.
                response = LogInViaPIN(loginInfo, response);
            }
            else
            {
                // Everything else, including a six-digit PIN sent together with a username,
                // resolves the user by email address or username first.
                UserModel user = _userDataAccessProvider.GetUserSingleRecordByEmailAddressUsername(loginInfo.EmailAddressUsername);

                if (user != null)
                {
                    response = ValidateUserAccount(user, loginInfo);
                }
                else
                {
                    response = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                    _logger.LogError("User does not exist");
                }
            }

            return response;
        }

        /// <summary>
        /// To Login via PIN
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <param name="response"></param>
        /// <returns>Successful Login via PIN or Count Failed Login</returns>
        private ObjectResult LogInViaPIN(LoginInfoRequestModel loginInfo, ObjectResult response)
        {
            bool isFoundByPin = false;

            // isPINFormatValid needs exactly six characters that parse as an Int32, for example
            // 123456 passes and 12345a fails; a failing format is a bad request and no attempt is
            // counted.
            if (isPINFormatValid(loginInfo.PasswordPIN))
            {
                // The PIN carries no identity, so each user's salt is tried in turn: one hash per
                // user record, and the first user whose stored pin matches is taken.
                List<UserModel> users = _userDataAccessProvider.GetUserRecords();

                foreach (UserModel user in users)
                {
                    string hashedPin = HashGenerator.HashText(loginInfo.PasswordPIN, user.salt);

                    if (hashedPin.Equals(user.pin))
                    {
                        response = ValidateMFPLogin(user, loginInfo);
                        isFoundByPin = true;
                        break;
                    }
                }

                // An unmatched PIN cannot be charged to any user, so it is counted on the device
                // record instead.
                if (!isFoundByPin)
                {
                    response = CountMFPLoginAttempts();
                }
            }
            else
            {
                response = _errorResponses.BadRequestResponse();
                _logger.LogError("Incorrect Password or PIN");
            }

            return response;
        }

        /// <summary>
        /// To Count Failed Login via MFP
        /// </summary>
        /// <returns>Response if Seccessful Login or Account Lock or Account Active </returns>
        private ObjectResult CountMFPLoginAttempts()
        {
            // If the system-information record is missing, the 500 Problem() result is returned
            // and nothing is counted.
            ObjectResult response = Problem();

            SystemInformationModel deviceInfo = _systemInformationDataAccessProvider.GetSystemInformationRecord();

            if (deviceInfo != null)
            {
                // A count of 0 means no run is in progress: the run starts at 1 with the current
                // time, and the caller only hears that the PIN was wrong.
                if (deviceInfo.failed_login_count == 0)
                {
                    SetInitialFailedMFPLoginAttempts(deviceInfo);
                    response = _errorResponses.IncorrectPasswordOrPinResponse();
                }
                else
                {
                    // Later failures are saved first and then checked, so the stored count already
                    // includes this attempt when the lock rule is applied.
                    IncrementMFPFailedLoginAttempts(deviceInfo);
                    response = ValidateFailedMFPLoginAttempts(deviceInfo);
                }
            }

            return response;
        }

        /// <summary>
        /// To Successfully Login via MFP
        /// </summary>
        /// <param name="user"></param>
        /// <param name="loginInfo"></param>
        /// <returns> Successful Login,Account Lock</returns>
        private ObjectResult ValidateMFPLogin(UserModel user, LoginInfoRequestModel loginInfo)
        {
            _logger.LogInformation("stepped in ValidateUserAccount method.");

            ObjectResult responseObject = Problem();

            // Inactive accounts are refused before the lock flag is looked at; a locked account
            // gets the locked response, which reports whether the app is in admin mode.
            if (user.is_active)
            {
                if (!user.is_lock)
                {
                    // After a successful PIN login the device-wide failure run is cleared; the
                    // user's own login counters are not changed on this path.
                    responseObject = SuccessfulLogin(user, loginInfo);
                    ResetFailedMFPInfo();
                    _logger.LogInformation("Correct Password or PIN");
                }
                else
                {
                    responseObject = _errorResponses.AccountLockedResponse(_dataAccessUtil.IsAppAdminMode());
                }
            }
            else
            {
                responseObject = _errorResponses.ActionNotAllowedResponse();
            }

            return responseObject;
        }

        /// <summary>
        /// To validate User Account
        /// </summary>
        /// <param name="user"></param>
        /// <param name="loginInfo"></param>
        /// <returns> Confirmation if there are no errors while processing </returns>
        private ObjectResult ValidateUserAccount(UserModel user, LoginInfoRequestModel loginInfo)
        {
            _logger.LogInformation("stepped in ValidateUserAccount method.");

            IActionResult responseObject = Problem();

            // Inactive users are refused here before any credential is checked, so wrong passwords
            // on inactive accounts are never counted.
            if (user.is_active)
            {
                responseObject = ProcessAuthentication(user, loginInfo);
            }
            else
            {
                responseObject = _errorResponses.ActionNotAllowedResponse();
            }

            return (ObjectResult)responseObject;
        }

        /// <summary>
        /// To process Internal and External Authentication
        /// </summary>
        /// <param name="user"></param>
        /// <param name="loginInfo"></param>
        /// <returns>Confirmation of Validated User Account</returns>
        private ObjectResult ProcessAuthentication(UserModel user, LoginInfoRequestModel loginInfo)
        {
            ObjectResult responseObject;

            // External authentication is used only when the user has a server id, that server is
            // switched on, and the secret is not a six-digit number; a six-digit secret is always
            // checked locally against the stored pin and password hashes.
            if (user.authentication_server_id != null && _dataAccessUtil.IsExternalAuthenticationOn(user.authentication_server_id.ToString())
                && !isPINFormatValid(loginInfo.PasswordPIN))
            {
                responseObject = ProcessExternalAuthentication(user, loginInfo);
            }
            else
            {
                responseObject = ProcessInternalAuthentication(user, loginInfo);
            }

            return responseObject;
        }


        /// <summary>
        /// To Check if PIN Format is Valid
        /// </summary>
        /// <param name="passwordPin"></param>
        /// <returns>Confirmation if the PIN follow the Restriction Conditions</returns>
        private bool isPINFormatValid(string passwordPin)
        {
            Int32 intPin;
            return (passwordPin.Length == 6) && Int32.TryParse(passwordPin, out intPin);
        }

        /// <summary>
        /// To Process if External Authentication is used
        /// </summary>
        /// <param name="user"></param>
        /// <param name="loginInfo"></param>
        /// <returns>Confirmation of External Authentication Process</returns>
        private ObjectResult ProcessExternalAuthentication(UserModel user, LoginInfoRequestModel loginInfo)
        {
            _logger.LogInformation("stepped in ProcessExternalAuthentication method.");

            // A locked user starts with the locked response; correct credentials leave it in
            // place, because the success branch requires the account to be unlocked.
            IActionResult responseObject = user.is_lock ? _errorResponses.AccountLockedResponse(_dataAccessUtil.IsAppAdminMode()) : Problem();

            if (_dataAccessUtil.AuthenticateByExternalAuthServer(user.authentication_server_id.ToString(), loginInfo.EmailAddressUsername, loginInfo.PasswordPIN))
            {
                if (!user.is_lock)
                {
                    responseObject = SuccessfulLogin(user, loginInfo);
                    ResetFailedLoginInfo(user);
                    _logger.LogInformation("Valid credentials");
                }
            }
            else
            {
                // Rejected credentials are counted even when the account is already locked; the
                // counting helpers then return the locked response.
                responseObject = CountFailedLoginAttempts(user);
                _logger.LogError("Invalid credentials.");
            }

            return (ObjectResult)responseObject;
        }

        /// <summary>
        /// To process if Internal Authentication is used
        /// </summary>
        /// <param name="user"></param>
        /// <param name="loginInfo"></param>
        /// <returns> Confirmation of Successful Internal Authentication </returns>
        private ObjectResult ProcessInternalAuthentication(UserModel user, LoginInfoRequestModel loginInfo)
        {
            _logger.LogInformation("stepped in ProcessInternalAuthentication method");

            // Same lock handling as ProcessExternalAuthentication: the locked response is kept on
            // a correct secret, and wrong secrets are still counted.
            IActionResult responseObject = user.is_lock ? _errorResponses.AccountLockedResponse(_dataAccessUtil.IsAppAdminMode()) : Problem();

            // The salted hash is compared with both the stored pin and the stored password, so
            // either secret logs the user in.
            string hashedPasswordPin = HashGenerator.HashText(loginInfo.PasswordPIN, user.salt);

            if (hashedPasswordPin.Equals(user.pin) || hashedPasswordPin.Equals(user.password))
            {
                if (!user.is_lock)
                {
                    responseObject = SuccessfulLogin(user, loginInfo);
                    ResetFailedLoginInfo(user);
                    _logger.LogInformation("Correct Password or PIN");
                }
            }
            else
            {
                responseObject = CountFailedLoginAttempts(user);
                _logger.LogError("Incorrect Password or PIN.");
            }

            return (ObjectResult)responseObject;
        }

        /// <summary>
        /// To Proceed Successful Login
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Successful Login Response</returns>
        private ObjectResult SuccessfulLogin(UserModel user, LoginInfoRequestModel loginInfo)
        {
            _logger.LogInformation("stepped in SuccessfulLogin method");

            IActionResult responseObject = Problem();
            // Session key and value are both the account id; Logout depends on exactly this key.
            HttpContext.Session.SetString(user.id.ToString(), user.id.ToString());

            if (loginInfo.Type == MFP_login_type)
            {
                /** GA4 collect event data for login **/

                if (user.data_collection_permission)
                {
                    _logger.LogInformation("Proceed GA4 Event data Collection");

                    GA4Service ga4 = new GA4Service(_logger);

                    // Task.Run is not awaited, so the login response does not wait for the event,
                    // and an exception inside it does not reach this request.
                    Task.Run(() => ga4.GA4Event(GA4Constants.login_event, GA4Constants.authentication_category, GA4Constants.login_device_type));
                }

                // Type 1 responses add the encrypted FTP destination details; GenerateJSONWebToken
                // runs once per login, giving fresh Id and jti claims each time.
                responseObject = Ok(new
                {
                    ResponseType = ResponseType.Ok,
                    Token = GenerateJSONWebToken(user.username, user.id.ToString()),
                    TokenType = "Bearer",
                    ExpirationDate = _bearerExpirationValue,
                    LoginResponseModel = GetLoggedInAccountInfo(user),
                    DestinationInfoResponseModel = GetDestinationInfoResponse(user),
                    IsDefaultUser = user.is_first_time_login,
                    IsDataCollectionPermission = user.data_collection_permission
                });
            }
            else
            {
                // Other clients receive the admin-reset and first-time-login flags instead of
                // destination details; IsDefaultUser and IsFirstTimeLogin carry the same value.
                responseObject = Ok(new
                {
                    ResponseType = ResponseType.Ok,
                    Token = GenerateJSONWebToken(user.username, user.id.ToString()),
                    TokenType = "Bearer",
                    ExpirationDate = _bearerExpirationValue,
                    LoginResponseModel = GetLoggedInAccountInfo(user),
                    IsDefaultUser = user.is_first_time_login,
                    IsAdminResetted = user.is_admin_resetted,
                    IsFirstTimeLogin = user.is_first_time_login,
                    IsDataCollectionPermission = user.data_collection_permission
                });
            }

            return (ObjectResult)responseObject;
        }

        /// <summary>
        /// To Setup FTP Account for CDF
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Confirmation if FTP Account and Folder are Created</returns>
        private bool SetupFTPAccount(UserModel user)
        {
            // Username and password come from the same helpers as GetFTPDestinationInfo, so the
            // account created here matches the details sent at Type 1 login.
            string password = _dataAccessUtil.GenerateFTPPassword(user);
            string userName = UserFTPOperation.GetTransformedAccountId(user);

            // The && short-circuits: the folder is created only after the FTP user was created
            // successfully, and false from either step yields false.
            return FTPManager.CreateFTPUser(userName, password) && FTPManager.CreateFTPFolder(userName);
        }

        /// <summary>
        /// To Generate Jsob Web Token
        /// </summary>
        /// <param name="username"></param>
        /// <param name="accountId"></param>
        /// <returns>JWT</returns>
        private string GenerateJSONWebToken(string username, string accountId)
        {
            _logger.LogInformation("stepped in GenerateJSONWebToken method.");

            // Key, audience and issuer are stored encrypted in configuration and decrypted with
            // the key derived from Encryption.Key; a null decrypted key falls back to an empty
            // byte array.
            string securityKey = new Cryptography().Decrypt512(_config["Jwt:Key"], Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
            var bytesSecurityKey = Encoding.UTF8.GetBytes(securityKey ?? "");
            var audience = new Cryptography().Decrypt512(_config["Jwt:Audience"], Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
            var issuer = new Cryptography().Decrypt512(_config["Jwt:Issuer"], Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));

            // Id and jti are new GUIDs for each token; sub carries the username and unique_name
            // carries the account id, which ProcessInitializeResetPassword compares with
            // User.Identity.Name.
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new Claim[]
                    {
                        new Claim("Id", Guid.NewGuid().ToString()),
                        new Claim(JwtRegisteredClaimNames.Sub, username),
                        new Claim("unique_name", accountId),
                        new Claim(JwtRegisteredClaimNames.Jti, Guid.NewGuid().ToString())
                    }
                ),
                IssuedAt = DateTime.UtcNow,
                Expires = DateTime.UtcNow.AddMinutes(_bearerMultiplierValue),
                Issuer = issuer,

                // The accepted audience of the token. The receiver of the token verifies this claim.
                Audience = audience,
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(bytesSecurityKey), SecurityAlgorithms.HmacSha512Signature),
            };

            // The token is signed with HMAC-SHA512 over the decrypted key bytes and written out in
            // its compact string form.
            var tokenHandler = new JwtSecurityTokenHandler();
            var token = tokenHandler.CreateToken(tokenDescriptor);

            return tokenHandler.WriteToken(token);
        }

        /// <summary>
        /// To Get Logged in Account Information such as: Account ID, Account Name, Account Email Address, and Role
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Logged in information</returns>
        private static LoginResponseModel GetLoggedInAccountInfo(UserModel user)
        {
            // Copies only name, id, email and role; no hashes or other secrets from the user
            // record go into the login response model.
            LoginResponseModel loginResponseModel = new LoginResponseModel();

            loginResponseModel.AccountName = user.full_name;
            loginResponseModel.AccountId = user.id;
            loginResponseModel.AccountEmail = user.email_address;
            loginResponseModel.Role = user.role;

            return loginResponseModel;
        }

        /// <summary>
        /// To get FTP Destination Information
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Destination Information</returns>
        private DestinationInfoResponseModel GetDestinationInfoResponse(UserModel user)
        {
            (string, string) encryptedFTPInformation = new Cryptography().Encrypt(GetFTPDestinationInfo(user));

            // Cryptography.Encrypt returns a pair: Item1 is the encrypted FTP details and Item2
            // the vector value the client receives alongside it.
            DestinationInfoResponseModel destinationInfoResponseModel = new DestinationInfoResponseModel()
            {
                EncryptedValue = encryptedFTPInformation.Item1,
                VectorValue = encryptedFTPInformation.Item2
            };

            return destinationInfoResponseModel;
        }

        /// <summary>
        /// To Get FTP Destination Information Such as: Destination Method, HostName, Port,  Username, and Password
        /// </summary>
        /// <param name="user"></param>
        /// <returns> FTP Information </returns>
        private DestinationInfoModel GetFTPDestinationInfo(UserModel user)
        {
            // The host is this machine's name and the credentials are derived from the user, so
            // each Type 1 login receives per-user FTP access to this host.
            DestinationInfoModel destinationInfoModel = new DestinationInfoModel();

            destinationInfoModel.DestinationMethod = FTPTags.FTPDestination;
            destinationInfoModel.Hostname = System.Environment.MachineName;
            destinationInfoModel.Port = FTPTags.FTPPort;
            destinationInfoModel.Username = UserFTPOperation.GetTransformedAccountId(user);
            destinationInfoModel.Password = _dataAccessUtil.GenerateFTPPassword(user);

            return destinationInfoModel;
        }

        /// <summary>
        /// To Count Failed Login of the User Account
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Response if Seccessful Login or Account Lock or Account Active </returns>
        private ObjectResult CountFailedLoginAttempts(UserModel user)
        {
            _logger.LogInformation("stepped in CountFailedLoginAttempts method.");

            ObjectResult response = Problem();

            // A count of 0 starts a new run at 1 and records its start time; the caller is told
            // only that the password or PIN was wrong.
            if (user.failed_login_count == 0)
            {
                SetInitialFailedLoginAttempts(user);
                response = _errorResponses.IncorrectPasswordOrPinResponse();
            }
            else
            {
                // Later failures are incremented and saved before ValidateFailedLoginAttempts
                // applies the lock rule to the updated count.
                IncrementFailedLoginAttempts(user);
                response = ValidateFailedLoginAttempts(user);
            }

            return response;
        }

        /// <summary>
        /// To Count Failed Login of User Account via Reset Password Security Question and Answer
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Response if Seccessful Login or Account Lock Sr Account Active</returns>
        private ObjectResult CountFailedAnswerAttempts(UserModel user)
        {
            _logger.LogInformation("stepped in CountFailedAnswerAttempts method.");

            ObjectResult response = Problem();

            // The first wrong answer returns an invalid-parameters response, while later ones
            // return the incorrect-password response or the locked response.
            if (user.failed_answer_count == 0)
            {
                SetInitialFailedAnswerAttempts(user);
                response = _errorResponses.InvalidRequestParameters();
            }
            else
            {
                IncrementFailedAnswerAttempts(user);
                response = ValidateFailedAnswerAttempts(user);
            }


            return response;
        }

        /// <summary>
        /// To Set First Failed Login Security Question Attempt to1
        /// </summary>
        /// <param name="user"></param>
        private void SetInitialFailedAnswerAttempts(UserModel user)
        {
            _logger.LogInformation("stepped in SetInitialFailedAnswerAttempts method.");

            // Starts a run: the count becomes 1 and first_failed_answer_on marks the start of the
            // two-minute window; the user is recorded as modifying their own record.
            user.failed_answer_count = 1;
            user.first_failed_answer_on = DateTime.Now;
            user.modified_by = user.id;
            user.modified_on = DateTime.Now;
            _userDataAccessProvider.UpdateUserRecord(user);
        }

        /// <summary>
        /// To Incerment Failed Login Security Question Attempts
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Failed Login Counter is Incremented</returns>
        private void IncrementFailedAnswerAttempts(UserModel user)
        {
            _logger.LogInformation("stepped in IncrementFailedLoginAttempts method.");

            // Only the count moves; the window start stays at the first failure of the run.
            user.failed_answer_count++;
            user.modified_by = user.id;
            user.modified_on = DateTime.Now;
            _userDataAccessProvider.UpdateUserRecord(user);
        }

        /// <summary>
        /// To Increment Failed Login Attempts of User Account
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Failed Login Attempt Incremented</returns>
        private void IncrementFailedLoginAttempts(UserModel user)
        {
            _logger.LogInformation("stepped in IncrementFailedLoginAttempts method.");

            // Only the count moves; first_failed_login_on keeps the start of the current run.
            user.failed_login_count++;
            user.modified_by = user.id;
            user.modified_on = DateTime.Now;
            _userDataAccessProvider.UpdateUserRecord(user);
        }

        /// <summary>
        /// To Set First Failed Login Attempt to 1
        /// </summary>
        /// <param name="user"></param>
        private void SetInitialFailedLoginAttempts(UserModel user)
        {
            _logger.LogInformation("stepped in SetInitialFailedLoginAttempts method.");

            // Starts a new run at 1 and records its start time; this is also how an expired window
            // is restarted.
            user.failed_login_count = 1;
            user.first_failed_login_on = DateTime.Now;
            user.modified_by = user.id;
            user.modified_on = DateTime.Now;
            _userDataAccessProvider.UpdateUserRecord(user);
        }

        /// <summary>
        /// To Increment Failed MFP Login Attempts via PIN
        /// </summary>
        /// <param name="deviceInfo"></param>
        private void IncrementMFPFailedLoginAttempts(SystemInformationModel deviceInfo)
        {
            _logger.LogInformation("stepped in IncrementFailedLoginAttempts method.");

            // The device counter lives on the system-information record, so every PIN attempt that
            // matches no user adds to the same count.
            deviceInfo.failed_login_count++;
            deviceInfo.modified_on = DateTime.Now;
            _systemInformationDataAccessProvider.UpdateSystemInformationRecord(deviceInfo);
        }

        /// <summary>
        /// To set Initial Failed MFP Login Attempts
        /// </summary>
        /// <param name="deviceInfo"></param>
        private void SetInitialFailedMFPLoginAttempts(SystemInformationModel deviceInfo)
        {
            _logger.LogInformation("stepped in SetInitialFailedMFPLoginAttempts method.");

            // Starts or restarts the device run at 1 with the current time as the window start.
            deviceInfo.failed_login_count = 1;
            deviceInfo.first_failed_login_on = DateTime.Now;
            deviceInfo.modified_on = DateTime.Now;
            _systemInformationDataAccessProvider.UpdateSystemInformationRecord(deviceInfo);
        }

        /// <summary>
        /// To Reset Failed Login Information for MFP 
        /// </summary>
        private void ResetFailedMFPInfo()
        {
            _logger.LogInformation("stepped in ResetFailedLoginInfo method.");

            // The record is read afresh here rather than passed in; its fields are cleared only
            // when it exists.
            SystemInformationModel deviceInfo = _systemInformationDataAccessProvider.GetSystemInformationRecord();

            if (deviceInfo is not null)
            {
                deviceInfo.failed_login_count = 0;
                deviceInfo.first_failed_login_on = null;
                deviceInfo.modified_on = DateTime.Now;
            }

            _systemInformationDataAccessProvider.UpdateSystemInformationRecord(deviceInfo);
        }

        /// <summary>
        /// To Reset Failed Login Information
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Failed Login Attempts reset to 0</returns>
        private void ResetFailedLoginInfo(UserModel user)
        {
            _logger.LogInformation("stepped in ResetFailedLoginInfo method.");

            // Clears the failure run so the next wrong attempt starts a new window; the lock flag
            // is not touched here.
            user.failed_login_count = 0;
            user.first_failed_login_on = null;
            user.modified_by = user.id;
            user.modified_on = DateTime.Now;
            _userDataAccessProvider.UpdateUserRecord(user);
        }

        /// <summary>
        /// To validate Failed Login Attempts of User Account
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Failed Login Attempt is Validated</returns>
        private ObjectResult ValidateFailedAnswerAttempts(UserModel user)
        {
            _logger.LogInformation("stepped in ValidateFailedAnswerAttempts method.");

            // Default result: the locked response if the user is already locked, otherwise
            // incorrect password or PIN.
            IActionResult response = user.is_lock ? _errorResponses.AccountLockedResponse(_dataAccessUtil.IsAppAdminMode()) : _errorResponses.IncorrectPasswordOrPinResponse();
            // Window end is the first failure plus two minutes; a missing start time becomes
            // DateTime.MinValue, so the window counts as long expired.
            DateTime minutesPlus = user.first_failed_answer_on.GetValueOrDefault().AddMinutes(_minutesIntervalToLockAccount);

            // Example: a wrong answer at minute 0 sets the count to 1; answers at 0.5, 1, 1.5 and
            // 1.8 raise it to 5 before minute 2, so the account locks. A fifth failure at minute 3
            // instead restarts the run at 1.
            if (!user.is_lock && user.failed_answer_count >= _allowedFailedAnswerAttemps && minutesPlus >= DateTime.Now)
            {
                LockAccount(user);
                response = _errorResponses.AccountLockedResponse(_dataAccessUtil.IsAppAdminMode());
            }
            else if (!user.is_lock && minutesPlus <= DateTime.Now)
            {
                SetInitialFailedAnswerAttempts(user);
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Validate MFP Failed Login Attempts
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        private ObjectResult ValidateFailedMFPLoginAttempts(SystemInformationModel deviceInfo)
        {
            _logger.LogInformation("stepped in ValidateFailedMFPLoginAttempts method.");

            // Same rules as user lockout, applied to the device record and answered with the
            // device-locked response.
            IActionResult response = deviceInfo.is_lock ? _errorResponses.AccountLockedResponse(_dataAccessUtil.IsAppAdminMode()) : _errorResponses.IncorrectPasswordOrPinResponse();
            DateTime minutesPlus = deviceInfo.first_failed_login_on.GetValueOrDefault().AddMinutes(_minutesIntervalToLockAccount);

            if (!deviceInfo.is_lock && deviceInfo.failed_login_count >= _allowedFailedLoginAttemps && minutesPlus >= DateTime.Now)
            {
                // Once the device is locked, ValidateLoginInfoRequest refuses every login, PIN or
                // password, for as long as is_lock stays set.
                LockDevice(deviceInfo);
                response = _errorResponses.DeviceLockedResponse();
            }
            else if (!deviceInfo.is_lock && minutesPlus <= DateTime.Now)
            {
                SetInitialFailedMFPLoginAttempts(deviceInfo);
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Validate Failed Login Attempts
        /// </summary>
        /// <param name="user"></param>
        /// <returns>Respones to Login Attempt such as: Account Lock Response,Incorrect Password or PIN Response</returns>
        private ObjectResult ValidateFailedLoginAttempts(UserModel user)
        {
            _logger.LogInformation("stepped in ValidateFailedLoginAttempts method.");

            // Default result: the locked response for a locked user, otherwise incorrect password
            // or PIN.
            IActionResult response = user.is_lock ? _errorResponses.AccountLockedResponse(_dataAccessUtil.IsAppAdminMode()) : _errorResponses.IncorrectPasswordOrPinResponse();
            DateTime minutesPlus = user.first_failed_login_on.GetValueOrDefault().AddMinutes(_minutesIntervalToLockAccount);

            // Example: failures at minutes 0, 0.5, 1 and 1.5 give a count of 4; a fifth at 1.9
            // reaches 5 before minute 2 and locks. A fifth at 2.5 falls outside the window and
            // restarts the run at 1, with 2.5 as its start.
            if (!user.is_lock && user.failed_login_count >= _allowedFailedLoginAttemps && minutesPlus >= DateTime.Now)
            {
                LockAccount(user);
                response = _errorResponses.AccountLockedResponse(_dataAccessUtil.IsAppAdminMode());
            }
            else if (!user.is_lock && minutesPlus <= DateTime.Now)
            {
                SetInitialFailedLoginAttempts(user);
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Lock MFP Device
        /// </summary>
        /// <param name="deviceInfo"></param>
        private void LockDevice(SystemInformationModel deviceInfo)
        {
            _logger.LogInformation("stepped in LockDevice method.");

            // locked_on records when the lock happened; this controller never clears is_lock on
            // the device or on users.
            deviceInfo.is_lock = true;
            deviceInfo.locked_on = DateTime.Now;
            deviceInfo.modified_on = DateTime.Now;
            _systemInformationDataAccessProvider.UpdateSystemInformationRecord(deviceInfo);
        }

        /// <summary>
        /// To Lock the User Account
        /// </summary>
        /// <param name="user"></param>
        private void LockAccount(UserModel user)
        {
            _logger.LogInformation("stepped in LockAccount method.");

            // The user is recorded as the modifier of their own lock.
            user.is_lock = true;
            user.locked_on = DateTime.Now;
            user.modified_by = user.id;
            user.modified_on = DateTime.Now;
            _userDataAccessProvider.UpdateUserRecord(user);
        }
        #endregion

        #region Reset Password

        /// <summary>
        /// To Validate Reset Password Request
        /// </summary>
        /// <param name="request"></param>
        /// <returns>Confirmation of System Does Email Address Exist in Cloud Connect </returns>
        private ObjectResult ValidateResetPasswordRequest(ResetPasswordRequestModel request)
        {
            IActionResult response = Problem();
            // Admin mode emails a reset link; non-admin mode only confirms the account and hands
            // back its id for the security-question path.
            bool isAdminMode = _dataAccessUtil.IsAppAdminMode();
            UserModel userAccount = _userDataAccessProvider.GetUserSingleRecordByEmailAddressUsername(request.SendEmailRequest.Receiver);

            if (isAdminMode)
            {
                response = ValidateResetPasswordRequestForAdminMode(request, isAdminMode, userAccount);
            }
            else
            {
                response = ValidateResetPasswordRequestForNonAdminMode(isAdminMode, userAccount);
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Validate Reset Password Request for System in Admin Mode
        /// </summary>
        /// <param name="request"></param>
        /// <param name="isAdminMode"></param>
        /// <param name="userAccount"></param>
        /// <returns>Process Link Requst</returns>
        private ObjectResult ValidateResetPasswordRequestForAdminMode(ResetPasswordRequestModel request, bool isAdminMode, UserModel userAccount)
        {
            IActionResult response = Problem();

            EmailConfigurationModel emailConfiguration = _emailConfigurationDataAccessProvider.GetEmailConfiguration();

            // Without a server name the link cannot be sent, so the request is refused before the
            // account is even checked.
            if (string.IsNullOrEmpty(emailConfiguration.server_name) || string.IsNullOrEmpty(emailConfiguration.port.ToString()))
            {
                response = _errorResponses.EmailConfigurationEmpty();
            }
            else
            {
                if (userAccount != null)
                {
                    // Accounts bound to an external authentication server cannot reset their
                    // password here and receive ExternalAuthenticationUsed.
                    if (userAccount.authentication_server_id == null)
                    {
                        response = ProcessResetPasswordLink(request, isAdminMode, userAccount, emailConfiguration);
                    }
                    else
                    {
                        response = BadRequest(new
                        {
                            ResponseType = ResponseType.BadRequest,
                            Response = ResponseMessage.ExternalAuthenticationUsed,
                            AdminMode = isAdminMode
                        });
                    }
                }
                else
                {
                    // An unknown address gets the same generic bad request as an inactive account,
                    // with the admin-mode flag attached.
                    response = BadRequest(new
                    {
                        ResponseType = ResponseType.BadRequest,
                        Response = ResponseMessage.BadRequest,
                        AdminMode = isAdminMode
                    });
                }
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Send the Reset Password Link and Store the Request
        /// </summary>
        /// <param name="request"></param>
        /// <param name="isAdminMode"></param>
        /// <param name="userAccount"></param>
        /// <param name="emailConfigurationModel"></param>
        /// <returns>Confirmation of Sent and Stored Reset Password Link</returns>
        private ObjectResult ProcessResetPasswordLink(ResetPasswordRequestModel request, bool isAdminMode, UserModel userAccount, EmailConfigurationModel emailConfigurationModel)
        {
            IActionResult response;

            // A locked account gets an OK response carrying its id and IsAccountLocked = true; no
            // email is sent and no code is stored.
            if (!userAccount.is_lock)
            {
                if (userAccount.is_active)
                {
                    // %1 in the client's message template becomes the user's full name.
                    string message = request.SendEmailRequest.Message.Replace("%1", userAccount.full_name);
                    // 32 random bytes give 44 Base64 characters, one of them '=' padding;
                    // stripping '+', '/' and '=' leaves an alphanumeric code of at most 43
                    // characters.
                    string code = RemoveSpecialCharacters(Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)));
                    // EncryptedCode, when present, is the placeholder the client put in the
                    // message, and every occurrence is replaced by the real code; without it the
                    // message goes out with no code inserted.
                    request.SendEmailRequest.Message = string.IsNullOrEmpty(request.EncryptedCode) ? message : message.Replace(request.EncryptedCode, code);

                    // The code is stored only after the email has been sent, so a failed send
                    // leaves any earlier code and its timestamp unchanged.
                    if (SendEmail(request.SendEmailRequest, emailConfigurationModel))
                    {
                        response = StoreRequest(userAccount, code);
                    }
                    else
                    {
                        response = _errorResponses.EmailFailedResponse(ResponseMessage.ForgotPasswordLinkNotSent);
                    }
                }
                else
                {
                    response = BadRequest(new
                    {
                        ResponseType = ResponseType.BadRequest,
                        Response = ResponseMessage.BadRequest,
                        AdminMode = isAdminMode
                    });
                }
            }
            else
            {
                response = Ok(new { ResponseType = ResponseType.Ok, Response = userAccount.id, IsAccountLocked = userAccount.is_lock });
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Validate Reset Password Request for System in Non-Admin Mode
        /// </summary>
        /// <param name="isAdminMode"></param>
        /// <param name="userAccount"></param>
        /// <returns>User Email Validated</returns>
        private ObjectResult ValidateResetPasswordRequestForNonAdminMode(bool isAdminMode, UserModel userAccount)
        {
            IActionResult response = Problem();

            if (userAccount != null)
            {
                if (userAccount.is_active)
                {
                    // Non-admin mode replies with the account id and lock state; the client then
                    // goes on to the security questions for that id.
                    response = Ok(new { ResponseType = ResponseType.Ok, Response = userAccount.id, IsAccountLocked = userAccount.is_lock });
                }
                else
                {
                    response = BadRequest(new
                    {
                        ResponseType = ResponseType.BadRequest,
                        Response = ResponseMessage.BadRequest,
                        AdminMode = isAdminMode
                    });
                }
            }
            else
            {
                response = BadRequest(new
                {
                    ResponseType = ResponseType.BadRequest,
                    Response = ResponseMessage.BadRequest,
                    AdminMode = isAdminMode
                });
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To send email via user request
        /// </summary>
        /// <param name="request"></param>
        /// <param name="emailConfigurationModel"></param>
        /// <returns>Confirmation of Successful Forgot Password Email</returns>
        private bool SendEmail(SendEmailRequestModel request, EmailConfigurationModel emailConfigurationModel)
        {
            // The stored configuration is converted to request form and checked for empty fields;
            // only an HTTP 200 result from EmailService counts as sent.
            EmailService emailService = new EmailService();
            EmailConfigurationRequestModel emailConfigurationRequestModel = emailService.ConvertModelToRequestModel(emailConfigurationModel);
            bool isEmailSent = false;

            if (!emailService.IsRequestBodyContainingEmptyParameters(emailConfigurationRequestModel))
            {
                if (emailService.SendEmail(request, emailConfigurationRequestModel) == StatusCodes.Status200OK)
                {
                    isEmailSent = true;
                }
            }

            return isEmailSent;
        }

        /// <summary>
        /// To store password reset link for 30 mins
        /// </summary>
        /// <param name="user"></param>
        /// <param name="link"></param>
        /// <returns>Confirmation of Successful Stored Password Request Link</returns>
        private ObjectResult StoreRequest(UserModel user, string link)
        {
            IActionResult response = Problem();
            // password_reset_link_validity holds the time the code was stored, not an expiry;
            // IsRequestValid applies the 30-minute allowance when checking.
            user.password_reset_link = link;
            user.password_reset_link_validity = DateTime.Now;
            user.modified_by = user.id;
            user.modified_on = DateTime.Now;
            _userDataAccessProvider.UpdateUserRecord(user);
            // The response carries only the account id; the code itself reaches the user only
            // through the email.
            response = Ok(new { ResponseType = ResponseType.Ok, Response = user.id });

            return (ObjectResult)response;
        }

        /// <summary>
        /// To check if the password link is valid
        /// </summary>
        /// <param name="link"></param>
        /// <returns>Confirmation if the Link is Still Valid</returns>
        private bool IsRequestValid(string link)
        {
            bool isValid = false;

            // The lookup is by exact code, so a user whose link was cleared after a reset no
            // longer matches an old code.
            UserModel user = _userDataAccessProvider.GetUserSingleRecordByPasswordResetLink(link);

            if (user != null)
            {
                if (user.password_reset_link_validity != null)
                {
                    DateTime currentDate = DateTime.Now;
                    // Example: a code stored at minute 0 is valid at minute 25 (25 <= 30) and at
                    // exactly 30, and invalid at minute 31; a null timestamp makes it invalid.
                    if (currentDate.Subtract(user.password_reset_link_validity.Value).TotalMinutes <= _passwordLinkValidity)
                    {
                        isValid = true;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// To Proceed Reset Link Password Request
        /// </summary>
        /// <param name="encryptedCode"></param>
        /// <param name="password"></param>
        /// <returns>Confirmation of Successfully Change Password</returns>
        private ObjectResult ProcessResetPassword(string encryptedCode, string password)
        {
            _logger.LogInformation("stepped in ResetPassword method.");

            IActionResult response = Problem();
            // A null user covers both an unknown code and an expired one, and both are answered
            // with a bad request.
            UserModel userModel = GetUserForResetPassword(encryptedCode);

            if (userModel != null)
            {
                response = ResetPassword(password, userModel);
            }
            else
            {
                response = _errorResponses.BadRequestResponse();
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Proceed Initializing Reset Password Selected via Non-admin mode of Cloud Connect 
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="password"></param>
        /// <returns>Responde if user account has been finded and proceed the account or not</returns>
        private ObjectResult ProcessInitializeResetPassword(string accountId, string password)
        {
            _logger.LogInformation("stepped in InitializeResetPassword method");

            IActionResult response = Problem();

            // new Guid throws FormatException for an accountId that is not a GUID, so such input
            // ends in an exception rather than a not-found response.
            UserModel userModel = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));

            // Either the caller's identity name equals this account id (the unique_name claim set
            // by GenerateJSONWebToken), or a security-question success stored the account id as a
            // reset code within the last 30 minutes.
            if (userModel != null && (User.Identity?.Name == userModel.id.ToString() || IsRequestValid(userModel.id.ToString())))
            {
                response = ResetPassword(password, userModel);
            }
            else if (userModel != null)
            {
                // A known account with neither condition met is refused as unauthorized; only an
                // unknown id gives not found.
                response = _errorResponses.UnAuthorizedResponse(ResponseMessage.UnAuthorized);
            }
            else
            {
                response = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Get the User whose Password is Reset
        /// </summary>
        /// <param name="encryptedCode"></param>
        /// <returns>User Model</returns>
        private UserModel GetUserForResetPassword(string encryptedCode)
        {
            UserModel userModel;

            // Admin mode looks the code up as a reset link; non-admin mode treats the code as the
            // account id that ValidateSecurityQuestionAnswer stored, which is why it is parsed
            // with new Guid.
            if (_dataAccessUtil.IsAppAdminMode())
            {
                // IsRequestValid runs first, so an expired code yields null even though the user
                // still holds it.
                userModel = IsRequestValid(encryptedCode) ? _userDataAccessProvider.GetUserSingleRecordByPasswordResetLink(encryptedCode) : null;
            }
            else
            {
                userModel = IsRequestValid(encryptedCode) ? _userDataAccessProvider.GetUserSingleRecordById(new Guid(encryptedCode)) : null;
            }

            return userModel;
        }

        /// <summary>
        /// To Reset Password if not the Same as the Old Password
        /// </summary>
        /// <param name="password"></param>
        /// <param name="userModel"></param>
        /// <returns></returns>
        private ObjectResult ResetPassword(string password, UserModel userModel)
        {
            ObjectResult responseObject;
            // IsPasswordSame rejects a new password equal to the current one before anything is
            // written.
            if (_dataAccessUtil.IsPasswordSame(password, userModel))
            {
                responseObject = _errorResponses.OldAndNewPasswordAreSame();
            }
            else
            {
                // SetupNewPassword already saves the user once through ResetFailedLoginInfo; this
                // second update stores the new hash and the cleared link.
                UserModel updatedUser = SetupNewPassword(userModel, password);
                _userDataAccessProvider.UpdateUserRecord(updatedUser);

                if (!_dataAccessUtil.IsAppAdminMode())
                {
                    // Outside admin mode a password change also deactivates the tokens of all the
                    // user's cloud accounts.
                    DisconnectConnectCloudAccounts(updatedUser);
                }

                responseObject = Ok(new { ResponseType = ResponseType.Ok, Response = updatedUser.id.ToString() });
            }

            return responseObject;
        }

        /// <summary>
        /// To Disconnect Cloud Connect Accounts
        /// </summary>
        /// <param name="userToUpdate"></param>
        private void DisconnectConnectCloudAccounts(UserModel userToUpdate)
        {
            // Each record is updated one at a time; with no cloud accounts the loop does nothing.
            List<CloudAccountModel> connectCloudAccounts = _cloudAccountDataAccessProvider.GetCloudAccountRecords(userToUpdate.id);

            foreach (var account in connectCloudAccounts)
            {
                account.is_token_active = false;
                account.modified_by = userToUpdate.id;
                // modified_on is set in UTC here, whereas user and device records in this
                // controller use local DateTime.Now.
                account.modified_on = DateTime.UtcNow;
                _cloudAccountDataAccessProvider.UpdateCloudAccountRecord(account);
            }
        }

        /// <summary>
        /// To Setup New Password
        /// </summary>
        /// <param name="userModel"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private UserModel SetupNewPassword(UserModel userModel, string password)
        {
            _logger.LogInformation("stepped in SetupNewPassword method.");

            // Failure counters are reset and saved first; the fields below are then changed on the
            // same object for the caller to save.
            ResetFailedLoginInfo(userModel);
            // The existing salt is reused, so the new password is hashed the same way that
            // ProcessInternalAuthentication compares it.
            userModel.password = HashGenerator.HashText(password, userModel.salt);
            // Clearing the link and its timestamp means the old code no longer finds this user, so
            // each reset code works only once.
            userModel.password_reset_link = string.Empty;
            userModel.password_reset_link_validity = null;
            // The admin-reset flag is cleared because the user has now chosen their own password;
            // this flag is reported to non-Type 1 clients at login.
            userModel.is_admin_resetted = false;
            userModel.modified_on = DateTime.Now;
            userModel.modified_by = userModel.id;

            return userModel;
        }

        /// <summary>
        /// To Remove Special Characters
        /// </summary>
        /// <param name="code"></param>
        /// <returns>Removes special and return only the alphanumeric value </returns>
        private string RemoveSpecialCharacters(string code)
        {
            StringBuilder str = new StringBuilder();
            foreach (char c in code)
            {
                // Keeps ASCII digits and letters only; for example 'aB3+/=' becomes 'aB3'.
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))
                {
                    str.Append(c);
                }
            }
            return str.ToString();
        }

        #endregion

        #region Forgot password (Security Questions)        
        /// <summary>
        /// To Proceed Getting Security Questions of the Account
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns>Response if There is a Account or None</returns>
        private ObjectResult ProcessGetSecurityQuestions(string accountId)
        {
            IActionResult response;

            // A non-GUID accountId makes the Guid constructor throw FormatException.
            UserModel userModel = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));

            if (userModel != null)
            {
                // The stored answer hash is never returned; the client learns only whether an
                // answer exists, through an asterisk constant or null.
                response = Ok(new
                {
                    ResponseType = ResponseType.Ok,
                    SecurityQuestion = userModel.security_question,
                    SecurityAnswer = userModel.security_answer == null ? null : ConstantString.asteriskValue
                });
            }
            else
            {
                response = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return (ObjectResult)response;
        }

        /// <summary>
        /// To Proceed Security Questions Answer Checking
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="securityAnswer"></param>
        /// <param name="accessLevel"></param>
        /// <returns></returns>
        private ObjectResult ProcessCheckSecurityQuestionsAnswer(string accountId, string securityAnswer, int accessLevel)
        {
            IActionResult response;

            UserModel user = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));

            if (user != null)
            {
                // The user record is loaded first, and activity is then checked separately through
                // the data access helper by the same id.
                if (_dataAccessUtil.IsUserActive(new Guid(accountId)))
                {
                    response = ValidateSecurityQuestionAnswer(user, securityAnswer, accessLevel);
                }
                else
                {
                    response = _errorResponses.ActionNotAllowedResponse();
                }
            }
            else
            {
                response = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return (ObjectResult)response;
        }


        /// <summary>
        /// To Validate Security Question Answer
        /// </summary>
        /// <param name="user"></param>
        /// <param name="securityAnswer"></param>
        /// <param name="accessLevel"></param>
        /// <returns></returns>
        private ObjectResult ValidateSecurityQuestionAnswer(UserModel user, string securityAnswer, int accessLevel)
        {
            IActionResult response;

            // The answer is lowercased before hashing with the user's salt, so the check ignores
            // letter case as long as the stored hash was built from lowercased text.
            string hashedSecurityAnswer = HashGenerator.HashText(securityAnswer.ToLower(), user.salt);

            if (hashedSecurityAnswer == user.security_answer)
            {
                // A correct answer stores the account id itself as the reset code with the current
                // time; InitializePasswordReset and the non-admin link reset accept this for the
                // next 30 minutes.
                StoreRequest(user, user.id.ToString());
                response = Ok(new { ResponseType = ResponseType.Ok, ResponseMessage = ResponseMessage.SecurityQuestionAnswerValid });
            }
            else
            {
                response = _errorResponses.IncorrectPasswordOrPinResponse();
                // The failure is always counted and may lock the account, even when the caller
                // receives only the plain incorrect response.
                ObjectResult countedResponse = CountFailedAnswerAttempts(user);

                // Under strict validation the caller receives the counting result instead, which
                // can be invalid parameters, incorrect password or PIN, or locked.
                if (accessLevel == SecurityAnswerValidationAccessLevel.strict_validation)
                {
                    return countedResponse;
                }
            }

            return (ObjectResult)response;
        }
        #endregion
    }
}
