/*
 * Declares checks and lookups that several controllers share: application mode, user state, cloud
 * providers, FTP passwords, password checks and external authentication.
 */
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Mvc;

namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Contract of DataAccessUtil.
    /// </summary>
    public interface IDataAccessUtil
    {
        bool IsAppAdminMode();
        bool IsUserActive(Guid id);
        SupportedCloudProviderDetailsResponseModel GetCloudProviderDetail(Guid cloud_provider_id);
        string GetCloudProviderName(CloudAccountModel cloudAccount);
        string GenerateFTPPassword(UserModel user);
        bool IsExternalAuthenticationOn(string externalAuthId);
        /// <summary>
        /// Takes the same id that IsExternalAuthenticationOn checks, along with the user's
        /// credentials.
        /// </summary>
        bool AuthenticateByExternalAuthServer(string externalAuthId, string username, string password);
        bool IsPasswordSame(string password, UserModel currentUser);
        void DeleteGoogleItemsOfLinkCloudAccount(Guid cloudAccountToDelete);
    }
}
