/*
 * Exposes authenticated REST endpoints under api/v1 to create, read, update, soft-delete and
 * unlock user accounts, and to issue unused PINs and check passwords. Each public action validates
 * its input and then hands off to a private Process method. That method loads records through the
 * user data provider and builds the ObjectResult, starting from a Problem() fallback. Creating and
 * updating an account also keep a per-user FTP account and folder in step with the record, and
 * deleting an account deactivates its linked cloud accounts. Admin checks read the stored role and
 * require the token identity name to equal the caller's record id, while passwords, PINs and
 * security answers are stored as salted hashes from HashGenerator.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/")]
    public class UserController : Controller
    {
        /// <summary>
        /// Builds the ready-made error results (missing parameters, bad request, not found,
        /// conflicts, not allowed), so no branch constructs its own error body.
        /// </summary>
        private IApiResponse _errorResponse;
        private readonly ILogger _logger;
        /// <summary>
        /// Supplies the app-mode check, password checks against the local hash or an external auth
        /// server, FTP password generation and removal of linked cloud items.
        /// </summary>
        private IDataAccessUtil _dataAccessUtil;
        private readonly IUserDataAccessProvider _userDataAccessProvider;
        /// <summary>
        /// Used only when deleting users, to deactivate the cloud accounts linked to them.
        /// </summary>
        private readonly ICloudAccountDataAccessProvider _cloudAccountDataAccessProvider;
        /// <summary>
        /// Read only by SendPinToEmail, to get the stored mail settings for each send.
        /// </summary>
        private readonly IEmailConfigurationDataAccessProvider _emailConfigurationDataAccessProvider;

        /// <summary>
        /// All collaborators are injected, and the constructor only stores them in fields.
        /// </summary>
        public UserController(IApiResponse errorResponse, ILogger<UserController> logger, IUserDataAccessProvider
            userDataAccessProvider, IDataAccessUtil dataAccessUtil, ICloudAccountDataAccessProvider cloudAccountDataAccessProvider
            , IEmailConfigurationDataAccessProvider emailConfigurationDataAccessProvider)
        {
            _errorResponse = errorResponse;
            _logger = logger;
            _userDataAccessProvider = userDataAccessProvider;
            _dataAccessUtil = dataAccessUtil;
            _cloudAccountDataAccessProvider = cloudAccountDataAccessProvider;
            _emailConfigurationDataAccessProvider = emailConfigurationDataAccessProvider;
        }

        /// <summary>
        /// Add Account Details
        /// </summary>
        /// <remarks>Add New Account</remarks>
        /// <param name="accountInfo">Account details to save.</param>
        /// <response code="200">CC_API_01: Account created successfully.</response>
        /// <response code="400">CC_API_02: Required parameters are missing.</response>
        /// <response code="401">CC_API_03: Not authorized to access.</response>
        /// <response code="409">CC_API_04: Account already exists for username or email address.</response>
        /// <response code="500">CC_API_05: Internal server error.</response>
        [Authorize]
        [HttpPost("Accounts")]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(OkUpdateUserInfoResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status409Conflict, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        public IActionResult AddAccount([FromBody] AccountInfoRequestModel accountInfo)
        {
            // A request needs a username, PIN, email, full name and SendEmailRequest, plus exactly
            // one of Password or AuthenticationServerId. A local account sends a password and no
            // server id, while an externally authenticated one sends a server id and no password.
            _logger.LogInformation("Stepped in AddAccount method.");
            // Problem() is a 500 problem-details result, and every branch below replaces it.
            ObjectResult result = Problem();
            if (string.IsNullOrEmpty(accountInfo.Username) || string.IsNullOrEmpty(accountInfo.PIN) || string.IsNullOrEmpty(accountInfo.EmailAddress) ||
                string.IsNullOrEmpty(accountInfo.FullName) || accountInfo.SendEmailRequest == null)
            {
                result = _errorResponse.ParametersMissing();
            }
            else if ((string.IsNullOrEmpty(accountInfo.Password) && !accountInfo.AuthenticationServerId.HasValue) ||
                (!string.IsNullOrEmpty(accountInfo.Password) && accountInfo.AuthenticationServerId.HasValue))
            {
                // Example: Password "abc" together with server id 3 lands here, and so does an
                // empty Password with no server id; both return 400 before any lookup.
                result = _errorResponse.BadRequestResponse();
            }
            else
            {
                // The duplicate checks, record insert, FTP setup and optional PIN email all happen
                // in ProcessAddAccount.
                result = ProcessAddAccount(accountInfo);
            }
            _logger.LogInformation("Stepped out in AddAccount method.");
            return result;
        }

        /// <summary>
        /// Get Account Details
        /// </summary>
        /// <remarks>Get All Account Details</remarks>    
        /// <param name="accountId">Current User Account Id.</param>
        /// <returns>All Account details</returns>
        /// <response code="200">CC_API_06: User information retrieved successfully.</response>
        /// <response code="400">CC_API_07: Required parameters are missing.</response>
        /// <response code="404">CC_API_08: Account not found.</response>
        /// <response code="500">CC_API_09: Internal server error.</response>
        [Authorize]
        [HttpGet("Accounts/{accountId}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(OkUpdateUserInfoResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        public IActionResult GetAccounts(string accountId)
        {
            // The route id is the caller's own account id, not a filter. The full list is returned
            // only when that record is an admin whose id equals the token name.
            _logger.LogInformation("Stepped in GetAccounts method.");
            ObjectResult result = Problem();
            if (string.IsNullOrEmpty(accountId))
            {
                result = _errorResponse.ParametersMissing();
            }
            else
            {
                // Guid.Parse throws FormatException for a non-GUID string, so a malformed id never
                // reaches the 404 branch.
                Guid userAccountId = Guid.Parse(accountId);
                result = ProcessGetAccounts(userAccountId);
            }
            _logger.LogInformation("Stepped out GetAccounts method.");
            return result;
        }

        /// <summary>
        /// Get Account Details
        /// </summary>
        /// <remarks>Get Account Details by User Account Id</remarks>    
        /// <param name="accountId">User Account Id.</param>
        /// <returns>Details of user account</returns>
        [Authorize]
        [HttpGet("Account/{accountId}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(OkUpdateUserInfoResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        public IActionResult GetAccount(string accountId)
        {
            _logger.LogInformation("Stepped in GetAccount method.");
            ObjectResult result = Problem();
            if (string.IsNullOrEmpty(accountId))
            {
                result = _errorResponse.ParametersMissing();
            }
            else
            {
                // ProcessGetAccount looks the id up and returns either the details with secrets
                // masked or a 404.
                result = ProcessGetAccount(accountId);
            }
            _logger.LogInformation("Stepped out GetAccount method.");
            return result;
        }

        /// <summary>
        /// Returns a six-digit PIN that matches no stored user's PIN hash; the retry loop is in
        /// ProcessGetPIN.
        /// </summary>
        [Authorize]
        [HttpGet("Accounts/PIN")]
        public IActionResult GetPIN()
        {
            return ProcessGetPIN();
        }

        [Authorize]
        [HttpPost("Accounts/{accountId}/Password")]
        public IActionResult ComparePassword(string accountId, [FromBody] string password)
        {
            IActionResult result = Problem();
            // new Guid throws FormatException for a malformed route id. The password arrives as a
            // raw JSON string body.
            UserModel userInfo = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            if (userInfo != null)
            {
                // A local account is checked against its stored hash and an external one against
                // its auth server. Both outcomes return 200, and only the body tells them apart.
                result = ProcessComparePasswordByAuthType(userInfo, password);
            }
            else
            {
                result = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return result;
        }

        /// <summary>
        /// The checks run in this order: required fields (SendEmailRequest only when IsPINUpdated),
        /// the password/server exclusivity rule, then IsAdminOrOwnAccount. As a result, a malformed
        /// request is rejected before the caller is looked up.
        /// </summary>
        [Authorize]
        [HttpPut("Accounts/{accountId}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(OkUpdateUserInfoResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status409Conflict, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        public IActionResult UpdateAccount([Required] string accountId, [FromBody] AccountInfoRequestModel accountInfo)
        {
            _logger.LogInformation("Stepped in UpdateAccount method.");
            ObjectResult result = Problem();
            if (string.IsNullOrEmpty(accountInfo.LoggedInUserAccountId) || string.IsNullOrEmpty(accountInfo.Username) || string.IsNullOrEmpty(accountInfo.PIN)
                || string.IsNullOrEmpty(accountInfo.EmailAddress) || string.IsNullOrEmpty(accountInfo.FullName) 
                || (accountInfo.IsPINUpdated && accountInfo.SendEmailRequest == null))
            {
                result = _errorResponse.ParametersMissing();
            } 
            else if ((string.IsNullOrEmpty(accountInfo.Password) && !accountInfo.AuthenticationServerId.HasValue) ||
            (!string.IsNullOrEmpty(accountInfo.Password) && accountInfo.AuthenticationServerId.HasValue))
            {
                _logger.LogError("Conflict with authentication server and password values.");
                result = _errorResponse.BadRequestResponse();
            }
            else if (!IsAdminOrOwnAccount(accountId, accountInfo))
            {
                // This is reached when the caller record is missing, does not match the token, or
                // is a non-admin targeting another account or changing its own role.
                result = _errorResponse.ActionNotAllowedResponse();
            }
            else
            {
                result = ProcessUpdateUserAccountInfo(accountId, accountInfo);
            }
            _logger.LogInformation("Stepped out UpdateAccount method.");
            return result;
        }

        /// <summary>
        /// The route id identifies the caller, not a target. The targets are the ids in
        /// accountIdsToDelete, and the admin check happens in ProcessDeleteAccount.
        /// </summary>
        [Authorize]
        [HttpDelete("Accounts/{accountId}")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        public IActionResult DeleteUserAccount(string accountId, [Required] List<string> accountIdsToDelete)
        {
            _logger.LogInformation("Stepped in DeleteUserAccount method.");
            ObjectResult result = Problem();
            // new Guid throws FormatException for a malformed caller id.
            UserModel loggedInUser = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            if (loggedInUser != null)
            {
                result = ProcessDeleteAccount(accountIdsToDelete, loggedInUser);
            }
            else
            {
                result = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            _logger.LogInformation("Stepped out DeleteUserAccount method.");
            return result;
        }

        [Authorize]
        [HttpPut("Accounts/{accountId}/Unlock")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status400BadRequest, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status404NotFound, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(StatusCodes.Status500InternalServerError, Type = typeof(GenericApiResponseModel))]
        public ObjectResult UnlockAccount(string accountId, [Required] UnlockAccountRequestModel accountToUnlock)
        {
            _logger.LogInformation("Stepped in UnlockAccount method.");
            ObjectResult result = Problem();
            UserModel loggedInUser = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            if (loggedInUser != null)
            {
                // Only an admin whose record id equals the token identity name may unlock. The
                // caller's is_active flag is not consulted here.
                if (loggedInUser.role == (int)RoleType.Admin && User.Identity?.Name == loggedInUser.id.ToString())
                {
                    // The account to unlock comes from the body's LockedAccountId, not from the
                    // route.
                    result = ProcessUnlockAccount(accountToUnlock.LockedAccountId, loggedInUser);
                }
                else
                {
                    result = _errorResponse.ActionNotAllowedResponse();
                }
            }
            else
            {
                result = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            _logger.LogInformation("Stepped out UnlockAccount method.");
            return result;

        }

        private ObjectResult ProcessAddAccount(AccountInfoRequestModel userInfo)
        {
            ObjectResult result = Problem();
            // Both checks lowercase the input and count only active records, so names and emails
            // of deactivated accounts can be reused.
            bool usernameExists = isUsernameExists(userInfo.Username);
            bool emailAddressExists = isEmailAddressExists(userInfo.EmailAddress);
            // The four branches cover every combination of the two flags, so the Problem()
            // fallback is never returned from here.
            if (!usernameExists && !emailAddressExists)
            {
                // created_by and modified_by come from LoggedInUserAccountId in the body. new Guid
                // throws if that value is null or malformed.
                Guid loggedInUserAccountId = new System.Guid(userInfo.LoggedInUserAccountId);
                UserModel user = SetupUserToAdd(userInfo, loggedInUserAccountId);
                // The row is inserted first. ProcessAddAccountResponse then reads it back, sets up
                // FTP, and removes the row again if FTP setup fails.
                _userDataAccessProvider.AddUserRecord(user);
                result = ProcessAddAccountResponse(user, userInfo);
            }
            else if (usernameExists && emailAddressExists)
            {
                result = _errorResponse.DuplicateEntryResponse();
            }
            else if (usernameExists)
            {
                result = _errorResponse.UsernameExistsResponse();
            }
            else if (emailAddressExists)
            {
                result = _errorResponse.EmailAddressExistsResponse();
            }
            return result;
        }

        private UserModel SetupUserToAdd(AccountInfoRequestModel userInfo, Guid accountId)
        {
            UserModel userToAdd;
            // One fresh salt per user is shared by the password, the PIN and later the security
            // answer. This is why IsPINExists and UpdateAccountRecord rehash with user.salt.
            byte[] salt = HashGenerator.GenerateSalt();
            // External-auth users send no password, so their stored password is the hash of an
            // empty string.
            string hashedPassword = HashGenerator.HashText(userInfo.Password ?? string.Empty, salt);
            string hashedPIN = HashGenerator.HashText(userInfo.PIN, salt);

            userToAdd = new UserModel();
            userToAdd.authentication_server_id = userInfo.AuthenticationServerId;
            // Username and email are stored lowercased so that the lowercased duplicate lookups
            // match them.
            userToAdd.email_address = userInfo.EmailAddress.ToLower();
            userToAdd.full_name = userInfo.FullName;
            userToAdd.password = hashedPassword;
            userToAdd.role = userInfo.Role;
            userToAdd.username = userInfo.Username.ToLower();
            userToAdd.pin = hashedPIN;
            userToAdd.salt = salt;
            userToAdd.is_active = true;
            // A null nullable value's ToString() is an empty string, so both flags are true for
            // local accounts and false for external ones. Example: server id null gives "" and
            // sets the flag to true; server id 3 gives "3" and sets it to false.
            userToAdd.is_first_time_login = string.IsNullOrEmpty(userInfo.AuthenticationServerId.ToString());
            userToAdd.is_admin_resetted = string.IsNullOrEmpty(userInfo.AuthenticationServerId.ToString());
            // Local time is used, and the caller is recorded as both creator and last modifier.
            userToAdd.created_on = DateTime.Now;
            userToAdd.created_by = accountId;
            userToAdd.modified_on = DateTime.Now;
            userToAdd.modified_by = accountId;
            return userToAdd;
        }

        private ObjectResult ProcessAddAccountResponse(UserModel user, AccountInfoRequestModel userInfo)
        {
            ObjectResult result = Problem();
            bool isPinSent = false;
            // The record is read back by the id the inserted model now holds, confirming the
            // insert before anything else runs.
            UserModel newAddedUser = _userDataAccessProvider.GetUserSingleRecordById(user.id);
            // Because of the &&, the FTP account is created only when the row was found.
            if (newAddedUser != null && SetupFTPAccount(user))
            {
                // PIN email is sent only in admin mode. A failed send does not fail the request;
                // it only reports false in the response.
                if (_dataAccessUtil.IsAppAdminMode() && userInfo.SendEmailRequest != null)
                {
                    isPinSent = SendPinToEmail(userInfo.SendEmailRequest);
                }
                // The response carries the new account id and whether the PIN email went out.
                result = Ok(new ResponseModelResult<string, Guid, bool>(ResponseType.Ok, newAddedUser.id, isPinSent));
            }
            else
            {
                // On failure, the inserted row is removed so no account exists without its FTP
                // counterpart. The result stays the 500 Problem() fallback.
                if(newAddedUser != null)
                {
                    _userDataAccessProvider.DeleteUserRecord(newAddedUser.id);
                }
                _logger.LogError("Failed creating FTP user and folder.");
            }
            return result;
        }

        private bool isUsernameExists(string username)
        {
            bool isUsernameExists = false;
            // Every record with this lowercased username is returned, and the first active one
            // settles the answer.
            List<UserModel> usersWithSameUsername = _userDataAccessProvider.GetUserRecordsWithSameUsername(username.ToLower());
            foreach (UserModel user in usersWithSameUsername)
            {
                if (user.is_active)
                {
                    isUsernameExists = true;
                    break;
                }
            }
            return isUsernameExists;
        }

        private bool isUsernameExists(string currentUsername, string newUsername)
        {
            // Example: current "Alice" and new "alice" are equal ignoring case, so this returns
            // false without a lookup. Keeping one's own name therefore never reports a conflict.
            return currentUsername.ToLower() != newUsername.ToLower() && isUsernameExists(newUsername);
        }

        private bool isEmailAddressExists(string emailAddress)
        {
            bool isEmailAddressExists = false;
            List<UserModel> usersWithSameEmailAddress = _userDataAccessProvider.GetUserRecordsWithSameEmailAddress(emailAddress.ToLower());
            foreach (UserModel user in usersWithSameEmailAddress)
            {
                if (user.is_active)
                {
                    isEmailAddressExists = true;
                    break;
                }
            }
            return isEmailAddressExists;
        }

        private bool isEmailAddressExists(string currentEmailAddress, string newEmailAddress)
        {
            // Same rule as the username overload: an unchanged email, ignoring case, is never a
            // conflict.
            return currentEmailAddress.ToLower() != newEmailAddress.ToLower() && isEmailAddressExists(newEmailAddress);
        }

        private bool SetupFTPAccount(UserModel user)
        {
            // The FTP login is named by the transformed account id, not the username, and its
            // password is derived from the user record.
            string ftpUserPassword = _dataAccessUtil.GenerateFTPPassword(user);
            string ftpAccountName = UserFTPOperation.GetTransformedAccountId(user);
            // Because of the &&, the folder is created only when user creation succeeds, and true
            // requires both steps to succeed.
            return FTPManager.CreateFTPUser(ftpAccountName, ftpUserPassword) && FTPManager.CreateFTPFolder(ftpAccountName);
        }

        private bool SendPinToEmail(SendEmailRequestModel emailDetails)
        {
            EmailService service = new EmailService();
            // Mail settings are read fresh from storage on every send.
            EmailConfigurationModel emailConfig = _emailConfigurationDataAccessProvider.GetEmailConfiguration();
            EmailConfigurationRequestModel request = service.ConvertModelToRequestModel(emailConfig);
            bool isPinSent = false;
            // If any required setting is empty, no send is attempted. Otherwise, only an HTTP 200
            // status from SendEmail counts as sent.
            if (!service.IsRequestBodyContainingEmptyParameters(request) && service.SendEmail(emailDetails, request) == StatusCodes.Status200OK)
            {
                isPinSent = true;
            }
            return isPinSent;
        }

        private ObjectResult ProcessGetAccounts(Guid accountId)
        {
            ObjectResult result = Problem();
            // The caller record is loaded first; a missing record gives 404, and the admin check
            // follows in GetAccounts(UserModel).
            UserModel loggedInUser = _userDataAccessProvider.GetUserSingleRecordById(accountId);
            if (loggedInUser == null)
            {
                result = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            else
            {
                result = GetAccounts(loggedInUser);
            }
            return result;
        }

        private ObjectResult GetAccounts(UserModel user)
        {
            ObjectResult result = Problem();
            // Both conditions must hold: an admin whose id does not equal the token name is
            // refused as well.
            if(user.role == (int)RoleType.Admin && User.Identity?.Name == user.id.ToString())
            {
                List<UserModel> users = _userDataAccessProvider.GetUserRecords();
                // The total is the count of the list the provider returned, so it always equals
                // the number of items in the body.
                result = Ok(new ResponseModelResultWithTotal<string, List<OkGetUsersResponseModel>,int>(ResponseType.Ok, SetupUsersModelResponse(users), users.Count));
            }
            else
            {
                result = _errorResponse.ActionNotAllowedResponse();
            }
            return result;
        }

        private List<OkGetUsersResponseModel> SetupUsersModelResponse(List<UserModel> users)
        {
            // Password and PIN are replaced with the asterisk constant, so stored hashes are never
            // sent to the client.
            return users.Select(user => new OkGetUsersResponseModel { Id = user.id, AuthenticationServer = user.authentication_server_id,
                EmailAddress = user.email_address, FullName = user.full_name, Password = ConstantString.asteriskValue, Role = user.role, Username = user.username, Pin = ConstantString.asteriskValue, IsLocked = user.is_lock }).ToList();
        }

        private ObjectResult ProcessGetAccount(string accountId)
        {
            ObjectResult result = Problem(); 
            // new Guid throws FormatException for a malformed id, so a bad id never reaches the
            // 404 branch.
            UserModel currentUser = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            if (currentUser != null)
            {
                AccountInfoResponseModel userInfo = SetupCurrentUserDetails(currentUser);
                result = Ok(new ResponseModelResult<string, AccountInfoResponseModel>(ResponseType.Ok, userInfo));
            }
            else
            {
                result = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return result;
        }

        private AccountInfoResponseModel SetupCurrentUserDetails(UserModel currentUserParam)
        {
            _logger.LogInformation("stepped in SetupCurrentUserDetails method.");
            AccountInfoResponseModel user = new AccountInfoResponseModel();
            user.Username = currentUserParam.username;
            user.FullName = currentUserParam.full_name;
            user.EmailAddress = currentUserParam.email_address;
            user.Role = currentUserParam.role;
            user.AuthenticationServer = currentUserParam.authentication_server_id;
            user.Id = currentUserParam.id;
            // Password and PIN are always masked. A stored security answer is also masked, but a
            // missing one stays null, so the client can see whether an answer exists.
            user.Password = ConstantString.asteriskValue;
            user.PIN = ConstantString.asteriskValue;
            user.IsLocked = currentUserParam.is_lock;
            user.SecurityQuestion = currentUserParam.security_question;
            user.SecurityAnswer = currentUserParam.security_answer == null ? null : ConstantString.asteriskValue;
            return user;
        }

        private ActionResult ProcessGetPIN ()
        {
            ActionResult result = Problem();
            // A new candidate is generated until IsPINExists finds no match. Each check loads and
            // rehashes against every user, and the loop has no retry limit.
            string newPIN = GeneratePIN();
            while (IsPINExists(newPIN))
            {
                newPIN = GeneratePIN();
            }    
            result = Ok(new ResponseModelResultWithValue<string, string>(ResponseType.Ok, newPIN));       
            return result;
        }

        private string GeneratePIN()
        {
            // GetInt32's upper bound is exclusive, so values run from 0 to 999998. "D6" zero-pads
            // them, for example 42 becomes "000042".
            return RandomNumberGenerator.GetInt32(0, 999999).ToString("D6");
        }

        private bool IsPINExists(string pin)
        {
            bool isPINExists = false;
            string hashedPin;
            // PINs are hashed with each user's own salt, so the candidate must be rehashed per
            // user instead of looked up by hash. A null list is treated as no match.
            List<UserModel> users = _userDataAccessProvider.GetUserRecords();
            if (users != null)
            {
                foreach(UserModel user in users)
                {
                    hashedPin = HashGenerator.HashText(pin, user.salt);
                    if(hashedPin == user.pin)
                    {
                        isPINExists = true;
                        break;
                    }
                }
            }                
            return isPINExists;
        }      

        private IActionResult ProcessComparePasswordByAuthType(UserModel userInfo, string password)
        {
            IActionResult result;
            bool isUserValid = false;
            // The route is chosen by whether the record holds an external auth server id.
            if (!userInfo.authentication_server_id.HasValue)
            {
                isUserValid = _dataAccessUtil.IsPasswordSame(password, userInfo);
            }
            else
            {
                // The server id is passed in its string form, together with the stored username.
                isUserValid = _dataAccessUtil.AuthenticateByExternalAuthServer(userInfo.authentication_server_id.ToString(), userInfo.username, password);
            }
            result = ProcessComparePasswordResponse(isUserValid);
            return result;
        }

        private IActionResult ProcessComparePasswordResponse(bool isUserValid)
        {
            IActionResult result;
            if (isUserValid)
            {
                // Success returns a true indicator, while a mismatch still returns 200 but carries
                // the IncorrectPasswordOrPIN message.
                result = Ok(new ResponseModelResultWithSuccessIndicator<string, bool>(ResponseType.Ok, true));
            }
            else
            {
                result = Ok(new GenericApiResponseModel<string, string> (ResponseType.Ok, ResponseMessage.IncorrectPasswordOrPIN));
            }
            return result;
        }

        private ObjectResult ProcessUpdateUserAccountInfo(string accountId, AccountInfoRequestModel accountInfo)
        {
            _logger.LogInformation("stepped in UpdateUserAccountInfo method.");
            ObjectResult result = Problem();
            // The target record comes from the route id, while the caller id in the body was
            // already checked by IsAdminOrOwnAccount.
            UserModel user = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            if (user != null)
            {                
                // Both checks return false when the value is unchanged ignoring case, so only real
                // renames are tested against other active accounts.
                bool usernameExists = isUsernameExists(user.username, accountInfo.Username);
                bool emailAddressExists = isEmailAddressExists(user.email_address, accountInfo.EmailAddress);

                // In admin mode only duplicates are checked. Otherwise, a username equal to the
                // stored or submitted security answer is also rejected, and these checks come
                // before the duplicate checks.
                if (_dataAccessUtil.IsAppAdminMode())
                {
                    if (usernameExists && emailAddressExists)
                    {
                        result = _errorResponse.DuplicateEntryResponse();
                    }
                    else if (usernameExists)
                    {
                        result = _errorResponse.UsernameExistsResponse();
                    }
                    else if (emailAddressExists)
                    {
                        result = _errorResponse.EmailAddressExistsResponse();
                    }
                    else
                    {
                        result = UpdateUserAccountInfo(accountInfo, user, accountId);
                    }
                }
                else
                { 
                    // The stored answer is a lowercase salted hash, so hashing the lowercased new
                    // username with the same salt detects equality ignoring case.
                    bool isNewUsernameSameAsAnswer = isNewUsernameSameAsSecurityAnswer(user, accountInfo.Username);
                    bool isNewAnswerSameAsUsername = isNewSecurityAnswerSameAsNewUsername(user, accountInfo);

                    if (isNewUsernameSameAsAnswer)
                    { 
                        result = _errorResponse.BadRequestResponse();
                    } else if (isNewAnswerSameAsUsername)
                    { 
                        result = _errorResponse.BadRequestResponse();
                    } else if (usernameExists && emailAddressExists)
                    {
                        result = _errorResponse.DuplicateEntryResponse();
                    }
                    else if (usernameExists)
                    {
                        result = _errorResponse.UsernameExistsResponse();
                    }
                    else if (emailAddressExists)
                    {
                        result = _errorResponse.EmailAddressExistsResponse();
                    }   
                    else
                    {
                        result = UpdateUserAccountInfo(accountInfo, user, accountId);
                    }
                }
            }
            else
            {
                result = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return result;
        }

        private ObjectResult UpdateUserAccountInfo(AccountInfoRequestModel accountInfo, UserModel userToUpdate, string accountId)
        {
            // Any FTP user named by the plain username is removed, then one under the transformed
            // id is created if missing. SetupFTPAccount's return value is not checked, so the
            // record update proceeds either way.
            if (FTPManager.IsFTPUserExists(userToUpdate.username))
            {
                FTPManager.DeleteFTPUser(userToUpdate.username);
            }

            if (!FTPManager.IsFTPUserExists(UserFTPOperation.GetTransformedAccountId(userToUpdate)))
            {
                SetupFTPAccount(userToUpdate);
            }
            return UpdateAccountRecord(accountInfo, userToUpdate, accountId);
        }

        private ObjectResult UpdateAccountRecord(AccountInfoRequestModel accountInfo, UserModel userToUpdate, string accountID)
        {
            ObjectResult result = Problem();
            bool isSendEmailSuccessfull = false;
            // All editable fields are overwritten from the request, with username and email
            // lowercased to match the duplicate lookups.
            userToUpdate.username = accountInfo.Username.ToLower();
            userToUpdate.email_address = accountInfo.EmailAddress.ToLower();
            userToUpdate.full_name = accountInfo.FullName;
            userToUpdate.authentication_server_id = accountInfo.AuthenticationServerId;
            userToUpdate.role = accountInfo.Role;
            userToUpdate.modified_on = DateTime.Now;
            // modified_by is taken from the caller id in the body, which IsAdminOrOwnAccount has
            // matched to the token.
            userToUpdate.modified_by = new Guid(accountInfo.LoggedInUserAccountId);
            // The required PIN field is ignored unless IsPINUpdated is set, and then it is
            // rehashed with the existing salt.
            if (accountInfo.IsPINUpdated)
            {
                userToUpdate.pin = HashGenerator.HashText(accountInfo.PIN, userToUpdate.salt);
            }
            // With an auth server set, validation has kept Password empty, so the stored hash is
            // of an empty string, as on creation. Both login flags are cleared.
            if (!string.IsNullOrEmpty(accountInfo.AuthenticationServerId.ToString()))
            {
                userToUpdate.is_first_time_login = false;
                userToUpdate.password = HashGenerator.HashText(accountInfo.Password ?? string.Empty, userToUpdate.salt);
                userToUpdate.is_admin_resetted = false;
            }
            else if (accountInfo.IsPasswordUpdated && accountInfo.LoggedInUserAccountId != accountID)
            {
                // Example: admin X updating Y's password (X's id string differs from Y's) sets
                // is_admin_resetted to true. Y changing its own password takes the next branch and
                // sets it to false.
                userToUpdate.password = HashGenerator.HashText(accountInfo.Password, userToUpdate.salt);
                userToUpdate.is_admin_resetted = true;
            }
            else if (accountInfo.IsPasswordUpdated)
            {
                userToUpdate.password = HashGenerator.HashText(accountInfo.Password, userToUpdate.salt);
                userToUpdate.is_admin_resetted = false;
            }

            // Admin mode emails the PIN when it changed. Otherwise, the security question and
            // answer are what the user manages.
            if (_dataAccessUtil.IsAppAdminMode())
            {
                if (accountInfo.IsPINUpdated && accountInfo.SendEmailRequest != null)
                {
                    isSendEmailSuccessfull = SendPinToEmail(accountInfo.SendEmailRequest);
                }
            }
            else { 
                userToUpdate.security_question = accountInfo.SecurityQuestion; 
                string securityAnswer = accountInfo.SecurityAnswer?.Trim();
                // An empty answer or the asterisk placeholder that GET returns keeps the stored
                // hash, so a masked value sent back unchanged does not overwrite it.
                if (!string.IsNullOrEmpty(securityAnswer) && !string.Equals(securityAnswer, ConstantString.asteriskValue))
                {
                    // The lowercased answer is hashed with the user's salt, which is the form the
                    // security-answer checks compare against.
                    userToUpdate.security_answer = string.IsNullOrEmpty(accountInfo.SecurityAnswer) ?
                                                userToUpdate.security_answer : HashGenerator.HashText(accountInfo.SecurityAnswer.ToLower(), userToUpdate.salt);
                }
            }
            // All changes are written in a single update, and the response carries the id and the
            // email result.
            _userDataAccessProvider.UpdateUserRecord(userToUpdate);
            result = Ok(new ResponseModelResult<string, Guid, bool>(ResponseType.Ok, userToUpdate.id, isSendEmailSuccessfull));
            return result;
        }

        private ObjectResult ProcessDeleteAccount(List<string> accountIdsToDelete, UserModel loggedInUser)
        {
            ObjectResult result = Problem();
            // Only an active admin whose id equals the token name may delete, and an empty id list
            // returns 400.
            if (loggedInUser.is_active && loggedInUser.role == (int)RoleType.Admin && User.Identity?.Name == loggedInUser.id.ToString())
            {
                if (accountIdsToDelete.Count == 0)
                {
                    result = _errorResponse.BadRequestResponse();
                }
                else
                {
                    result = DeleteAccount(accountIdsToDelete,loggedInUser.id);
                }
            }
            else
            {
                result = _errorResponse.ActionNotAllowedResponse();
            }
            return result;
        }

        private ObjectResult DeleteAccount(List<string> accountIdsToDelete,Guid loggedInUserAccountId)
        {
            ObjectResult result = Problem();
            bool isUserAccountDeleted = false;
            int totalDeletedaccountsCount = 0;
            // Each id is handled on its own, and a missing or failed target does not stop the ones
            // after it.
            foreach(string accountId in accountIdsToDelete)
            {
                if (string.IsNullOrEmpty(accountId))
                {
                    isUserAccountDeleted = false;
                    // This 400 is later replaced by Ok if any other id in the list was deleted.
                    result = _errorResponse.BadRequestResponse();
                }
                else
                {
                    // new Guid throws FormatException for a malformed id, which ends the loop
                    // after any earlier deletions have already been saved.
                    UserModel userToDelete = _userDataAccessProvider.GetUserSingleRecordById(new System.Guid(accountId));
                    if (userToDelete != null)
                    {
                        isUserAccountDeleted = DeleteAccountFromDB(userToDelete, loggedInUserAccountId);
                        if (isUserAccountDeleted)
                        {
                            totalDeletedaccountsCount++;
                        }
                    }
                    else
                    {
                        isUserAccountDeleted = false;
                    }
                }
            }
            // Example: ["", existingId] sets 400, then deletes one account, so Ok is returned.
            // ["unknownGuid"] deletes nothing, so the result stays the 500 Problem() fallback.
            if(isUserAccountDeleted || totalDeletedaccountsCount > 0)
            {
                result = Ok(new GenericApiResponseModel<string, string>(ResponseType.Ok, ResponseMessage.AccountsDeletedSuccessfully));
            }

            return result;

        }

        private bool DeleteAccountFromDB(UserModel userToDelete,Guid loggedInUserAccountId)
        {
            bool isDeleted = false;
            // Removing the FTP user gates everything else. If that removal fails, the record is
            // left untouched and false is returned.
            if (FTPManager.DeleteFTPUser(UserFTPOperation.GetTransformedAccountId(userToDelete)))
            {
                // This is a soft delete: the row stays with is_active false. isDeleted is then
                // forced to true, so the return value depends only on the FTP removal.
                isDeleted = DeleteAllLinkedCloudAccounts(userToDelete.id, loggedInUserAccountId);
                userToDelete.is_active = false;
                userToDelete.modified_by = loggedInUserAccountId;
                userToDelete.modified_on = DateTime.Now;
                _userDataAccessProvider.UpdateUserRecord(userToDelete);
                isDeleted = true;
            }
            return isDeleted;
        }

        private bool DeleteAllLinkedCloudAccounts(Guid userIdToDelete, Guid loggedInUserAccountId)
        {
            bool isDeleted = false;
            // For each linked cloud account, its Google items are removed, the token and vector
            // are cleared, and the account is deactivated. The method returns true if at least one
            // account was processed.
            List<CloudAccountModel> cloudAccounts = _cloudAccountDataAccessProvider.GetCloudAccountRecords(userIdToDelete);
            foreach (CloudAccountModel cloudAccount in cloudAccounts)
            {
                _dataAccessUtil.DeleteGoogleItemsOfLinkCloudAccount(cloudAccount.id);
                cloudAccount.is_token_active = false;
                cloudAccount.is_active = false;
                cloudAccount.token = null;
                cloudAccount.vector = null;
                cloudAccount.modified_by = loggedInUserAccountId;
                cloudAccount.modified_on = DateTime.Now;
                _cloudAccountDataAccessProvider.UpdateCloudAccountRecord(cloudAccount);
                isDeleted = true;
            }
            return isDeleted;
        }

        private ObjectResult ProcessUnlockAccount(string accountId, UserModel loggedInUser)
        {
            ObjectResult result;
            // The target id comes from the request body, and new Guid throws FormatException if it
            // is malformed.
            UserModel accountToUnlock = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));
            if (accountToUnlock != null)
            {
                UnLockAccount(accountToUnlock, loggedInUser);
                result = Ok(new GenericApiResponseModel<string, string>(ResponseType.Ok, ResponseMessage.UnlocAccountOk));                
            }
            else
            {
                result = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return result;
        }

        private void UnLockAccount(UserModel userToUnlock, UserModel loggedInUser)
        {
            _logger.LogInformation("stepped in UnLockAccount method.");
            // The lock flag, failure counter and timestamps are cleared so that the next login
            // starts from zero failures. modified_on is stamped in UTC here.
            userToUnlock.is_lock = false;
            userToUnlock.failed_login_count = 0;
            userToUnlock.first_failed_login_on = null;
            userToUnlock.locked_on = null;
            userToUnlock.modified_by = loggedInUser.id;
            userToUnlock.modified_on = System.DateTime.UtcNow;
            _userDataAccessProvider.UpdateUserRecord(userToUnlock);
        }

        private bool IsAdminOrOwnAccount(string accountId, AccountInfoRequestModel accountInfo)
        {
            // The signed-in caller (the token's account) updates any account as an admin, else only its own and keeps its role.
            UserModel loggedInUser = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountInfo.LoggedInUserAccountId));
            // Example: non-admin X updating X while sending its current role passes. Sending a
            // different role or targeting another id fails, and the body's caller id must also
            // equal the token name.
            return loggedInUser != null && User.Identity?.Name == loggedInUser.id.ToString() &&
                (loggedInUser.role == (int)RoleType.Admin || (loggedInUser.id == new Guid(accountId) && loggedInUser.role == accountInfo.Role));
        }

        private bool isNewUsernameSameAsSecurityAnswer(UserModel user, string newusername)
        {
            // The answer was stored as a lowercase salted hash, so an equal hash means the new
            // username equals the answer ignoring case.
            string hashedNewUsername = HashGenerator.HashText(newusername.ToLower(),user.salt);
            if (hashedNewUsername == user.security_answer)
            {
                return true;
            }
            return false;
        }

        private bool isNewSecurityAnswerSameAsNewUsername(UserModel user, AccountInfoRequestModel accountInfo)
        {
            string hashedNewUsername = HashGenerator.HashText(accountInfo.Username.ToLower(), user.salt);
            // A missing answer is hashed as an empty string, and both sides are lowercased and
            // salted alike, so the comparison ignores case.
            string hashedSecurityAnswer = HashGenerator.HashText((accountInfo.SecurityAnswer ?? string.Empty).ToLower(), user.salt);
            if (hashedSecurityAnswer == hashedNewUsername)
            {
                return true;
            }
            return false;
        }
    }
}
