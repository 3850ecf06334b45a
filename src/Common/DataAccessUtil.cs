/*
 * Provides helper operations on top of the injected data-access providers and an in-memory cache.
 * These cover login-counter lookups, user and device lock resets, cloud provider details with
 * decrypted credentials, external LDAP checks and a rotating FTP password. Most lookups take one
 * record by id and turn a missing record into false, an empty string or an empty model instead of
 * throwing. Admin mode is read from two setup INI files, and the first file takes precedence. FTP
 * password generation ties together the user record, HashGenerator and FTPManager, and it stores
 * the new date before changing the Windows account password.
 */
using CloudConnectAgentApp.Common.LDAPService;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Text;

namespace CloudConnectAgentApp.Common
{
    public class DataAccessUtil : IDataAccessUtil
    {
        private ISetupPropertyDataAccessProvider _setupPropertyDataAccessProvider;
        private readonly IMemoryCache _memoryCache;
        private ICloudServiceDataAccessProvider _cloudCredentialDataAccessProvider;
        private IUserDataAccessProvider _userDataAccessProvider;
        private ISystemInformationDataAccessProvider _systemInformationDataAccessProvider;
        private IAuthenticationServerDataAccessProvider _authenticationServerDataAccessProvider;
        private IGoogleItemDataAccessProvider _googleItemDataAccessProvider;

        public DataAccessUtil(ISetupPropertyDataAccessProvider setupPropertyDataAccessProvider, IMemoryCache memoryCache, ICloudServiceDataAccessProvider cloudCredentialDataAccessProvider, IUserDataAccessProvider userDataAccessProvider, IAuthenticationServerDataAccessProvider authenticationServerDataAccessProvider, IGoogleItemDataAccessProvider googleItemDataAccessProvider, ISystemInformationDataAccessProvider systemInformationDataAccessProvider)
        {
            _setupPropertyDataAccessProvider = setupPropertyDataAccessProvider;
            _memoryCache = memoryCache;
            _cloudCredentialDataAccessProvider = cloudCredentialDataAccessProvider;
            _userDataAccessProvider = userDataAccessProvider;
            _authenticationServerDataAccessProvider = authenticationServerDataAccessProvider;
            _googleItemDataAccessProvider = googleItemDataAccessProvider;
            _systemInformationDataAccessProvider = systemInformationDataAccessProvider;
        }

        /// <summary>
        /// Item1 and Item2 are the two possible setup INI locations. The first file's value wins
        /// whenever it is non-empty, and the second file is read only otherwise. The comparison is
        /// exact and case-sensitive: a first-file value of "True" gives false without looking at
        /// the second file, while an empty first value and "true" in the second gives true.
        /// </summary>
        public bool IsAppAdminMode()
        {
            Pathfinder pathFinder = new Pathfinder();
            Tuple<string, string> setupIniPath = pathFinder.GetSetupIniPath();
            // IniReader passes "" as the default and returns the buffer text, so a missing key or
            // file gives an empty string rather than null.
            string vilPortalAdminMode = new IniReader(setupIniPath.Item1).ReadContent(SetupIniConstants.AdminModeKey, SetupIniConstants.InstallSettings);
            string universalDrivePortalAdminMode = new IniReader(setupIniPath.Item2).ReadContent(SetupIniConstants.AdminModeKey, SetupIniConstants.InstallSettings);
            bool isAppAdminMode = false;

            if(!string.IsNullOrEmpty(vilPortalAdminMode))
            {
                isAppAdminMode = vilPortalAdminMode.Equals("true");
            }
            else
            {
                isAppAdminMode = universalDrivePortalAdminMode.Equals("true");
            }

            return isAppAdminMode;
        }

        public bool IsUserActive(Guid id)
        {
            UserModel currentUser = _userDataAccessProvider.GetUserSingleRecordById(id);
            // A user that cannot be found is reported as inactive rather than as an error.
            if (currentUser == null)
            {
                return false;
            }
            return currentUser.is_active;
        }

        public int? GetFailedLoginAttemptCounterFromCacheMemory(UserModel user, int? failedLoginAttemptsCounter)
        {
            // TryGetValue overwrites the argument, so the value passed in is never returned; a
            // cache miss under the user's Guid gives null. The counter is keyed by the Guid
            // object, while the first-failure time uses the id string plus "_s", so the two
            // entries never share a key.
            _memoryCache.TryGetValue(user.id, out failedLoginAttemptsCounter);
            return failedLoginAttemptsCounter;
        }
        public DateTime? GetFailedLoginAttemptTimeFromCacheMemory(UserModel user, DateTime? firstFailedLoginAttempt)
        {
            // As with the counter, a cache miss returns null whatever value was passed in.
            _memoryCache.TryGetValue(user.id.ToString() + "_s", out firstFailedLoginAttempt);
            return firstFailedLoginAttempt;
        }

        public SupportedCloudProviderDetailsResponseModel GetCloudProviderDetail(Guid cloud_provider_id)
        {
            // A model is always returned; when no provider record matches, its properties keep
            // their default values instead of the method returning null.
            SupportedCloudProviderDetailsResponseModel cloudProviderDetail = new SupportedCloudProviderDetailsResponseModel();
            CloudServiceProviderModel cloudServiceProviderData = _cloudCredentialDataAccessProvider.GetCloudServiceSingleRecordById(cloud_provider_id);
            
            if (cloudServiceProviderData != null)
            {
                cloudProviderDetail.ID = cloudServiceProviderData.id.ToString();
                cloudProviderDetail.Provider = cloudServiceProviderData.provider;
                // Each credential is decrypted with the configured key, which is Base64-decoded
                // and read as UTF-16 text. Any leading or trailing quotation marks and backslashes
                // are then removed, and the same characters in the middle are kept.
                cloudProviderDetail.ClientId = new Cryptography().Decrypt(cloudServiceProviderData.client_id, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))).Trim(new char[] { CharacterToTrim.Qoutation, CharacterToTrim.BackwardSlash });
                cloudProviderDetail.ClientSecret = new Cryptography().Decrypt(cloudServiceProviderData.client_secret, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))).Trim(new char[] { CharacterToTrim.Qoutation, CharacterToTrim.BackwardSlash });
                cloudProviderDetail.RedirectUrl = new Cryptography().Decrypt(cloudServiceProviderData.redirect_url, Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))).Trim(new char[] { CharacterToTrim.Qoutation, CharacterToTrim.BackwardSlash });
            }

            return cloudProviderDetail;
        }
        public string GetCloudProviderName(CloudAccountModel cloudAccount)
        {
            string currentCloudProvider = "";

            // Returns an empty string, not null, when the account's provider id matches no record.
            CloudServiceProviderModel cloudServiceProviderData = _cloudCredentialDataAccessProvider.GetCloudServiceSingleRecordById(cloudAccount.cloud_provider_id);
            if (cloudServiceProviderData != null)
            {
                currentCloudProvider = cloudServiceProviderData.provider;
            }

            return currentCloudProvider;
        }

        public AuthenticationServerModel GetAutheticationServerSettings(string authServerId)
        {
            // A null or malformed id throws from the Guid constructor before any lookup happens.
            return _authenticationServerDataAccessProvider.GetAuthenticationServerByID(new Guid(authServerId));
        }
        /// <summary>
        /// The password is derived from the user id, the ftp_modified_on date and the user's salt,
        /// so repeated calls within one period return the same string without touching the Windows
        /// account.
        /// </summary>
        public string GenerateFTPPassword(UserModel user)
        {
            string ftpHashedPassword = string.Empty;
            TimeSpan timeElapsed = DateTime.Now - user.ftp_modified_on;
            // TimeSpan.Days truncates, so 29 days and 23 hours counts as 29 and does not rotate,
            // while 30 or more days does. The difference is taken in local time.
            bool isLapsedThirtyDays = timeElapsed.Days >= 30;
            if (isLapsedThirtyDays)
            {
                // The new date is saved before hashing, so the stored record and the generated
                // password refer to the same day.
                user.ftp_modified_on = DateTime.Now;
                _userDataAccessProvider.UpdateUserRecord(user);
            }
            // Month, day and four-digit year are written without separators, so every moment of
            // one calendar day gives the same password.
            string date = user.ftp_modified_on.ToString("MMddyyyy");
            ftpHashedPassword = FTPTags.PasswordPrefix + HashGenerator.HashAccountId(user.id.ToString()+date, user.salt);
            // The Windows account changes only on rotation; otherwise its password already equals
            // the value computed above.
            if (isLapsedThirtyDays)
            {
                FTPManager.UpdateFTPUserPassword(UserFTPOperation.GetTransformedAccountId(user), ftpHashedPassword);
            }
            return ftpHashedPassword;
        }
        /// <summary>
        /// Returns true only for a non-null id whose server record exists and has a non-empty
        /// domain name, domain type and server host. A null id returns false without a lookup, but
        /// a malformed id throws.
        /// </summary>
        public bool IsExternalAuthenticationOn(string externalAuthId)
        {
            bool isExternalAuthenticationOn = false;
            if(externalAuthId != null)
            {
                AuthenticationServerModel authenticationServer = _authenticationServerDataAccessProvider.GetAuthenticationServerByID(new Guid(externalAuthId));
                if(authenticationServer != null && !string.IsNullOrEmpty(authenticationServer.domain_name) && !string.IsNullOrEmpty(authenticationServer.domain_type) && !string.IsNullOrEmpty(authenticationServer.server_host))
                {
                    isExternalAuthenticationOn = true;
                }
            }
            return isExternalAuthenticationOn;
        }
        public bool AuthenticateByExternalAuthServer(string externalAuthId, string username, string password)
        {
            bool isValid = false;
            // There is no null check here, so externalAuthId must be a valid Guid string.
            AuthenticationServerModel authenticationServer = _authenticationServerDataAccessProvider.GetAuthenticationServerByID(new Guid(externalAuthId));
            if (authenticationServer != null)
            {
                LDAPClient ldapClient = new LDAPClient(authenticationServer.server_host, authenticationServer.domain_name, username, password);
                // A missing port becomes 0 through GetValueOrDefault before it is passed to the
                // LDAP check.
                isValid = ldapClient.isUserValid(username, password, authenticationServer.domain_name, authenticationServer.server_host, authenticationServer.server_port.GetValueOrDefault(), authenticationServer.security);
            }
            return isValid;
        }

        public void AutoUnLockAccount(UserModel user)
        {
            // Clears both the login and the security-answer failure tracking, records the user as
            // its own modifier with a UTC time, and writes the whole record back.
            user.is_lock = false;
            user.failed_login_count = 0;
            user.first_failed_login_on = null;
            user.failed_answer_count = 0;
            user.first_failed_answer_on = null;
            user.locked_on = null;
            user.modified_by = user.id;
            user.modified_on = DateTime.UtcNow;

            // Update
            _userDataAccessProvider.UpdateUserRecord(user);
        }

        public void AutoUnLockDevice(SystemInformationModel device)
        {
            // Devices have no security-answer fields, and modified_by is left as it was.
            device.is_lock = false;
            device.failed_login_count = 0;
            device.first_failed_login_on = null;
            device.locked_on = null;
            device.modified_on = DateTime.UtcNow;

            _systemInformationDataAccessProvider.UpdateSystemInformationRecord(device);
        }

        public bool IsPasswordSame(string password, UserModel currentUser)
        {
            // Rehashes the candidate with the stored salt and compares the strings exactly.
            // ToHexString produces uppercase, so the stored value must have been made by HashText
            // as well.
            string hashPassword = HashGenerator.HashText(password, currentUser.salt);
            return hashPassword.Equals(currentUser.password);
        }

        public void DeleteGoogleItemsOfLinkCloudAccount(Guid cloudAccountToDelete)
        {
            _googleItemDataAccessProvider.DeleteGoogleItemsByCloudAccount(cloudAccountToDelete);
        }
    }
}
