/*
 * Declares reads of the authentication server record, either by id or with no key, and an update
 * that takes the whole model.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of AuthenticationServerDataAccessProvider.
    /// </summary>
    public interface IAuthenticationServerDataAccessProvider
    {
        AuthenticationServerModel GetAuthenticationServerByID(Guid id);
        AuthenticationServerModel GetAuthenticationServer();
        void UpdateAuthenticationServer(AuthenticationServerModel authenticationServer);
    }
}
