/*
 * Declares user record storage: add, update, and delete by id. Single records can be found by id,
 * by one string that may be an e-mail address or a username, by password reset link, by username,
 * or by e-mail address.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of UserDataAccessProvider.
    /// </summary>
    public interface IUserDataAccessProvider
    {
        void AddUserRecord(UserModel user);
        void UpdateUserRecord(UserModel user);
        void DeleteUserRecord(Guid id);
        UserModel GetUserSingleRecordById(Guid accountId);
        UserModel GetUserSingleRecordByEmailAddressUsername(string emailAddressUsername);
        List<UserModel> GetUserRecords();
        /// <summary>
        /// The WithSame lookups return lists, unlike GetUserByUsername and GetUserByEmailAddress,
        /// so more than one matching record can come back.
        /// </summary>
        List<UserModel> GetUserRecordsWithSameUsername(string username);
        List<UserModel> GetUserRecordsWithSameEmailAddress(string emailAddress);
        UserModel GetUserSingleRecordByPasswordResetLink(string link);
        UserModel GetUserByUsername(string username);
        UserModel GetUserByEmailAddress(string emailAddress);
    }
}
