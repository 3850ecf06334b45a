using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Name of the local FTP account of a user.
    /// </summary>
    public static class UserFTPOperation
    {
        /// <summary>
        /// Windows account names are at most 20 characters, so the account is named from the last,
        /// random, 17 hex digits of the user id.
        /// </summary>
        public static string GetTransformedAccountId(UserModel user)
        {
            return "cca" + user.id.ToString("N").Substring(15);
        }
    }
}
