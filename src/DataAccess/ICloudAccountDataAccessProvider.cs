/*
 * Declares adding, updating and looking up cloud account records: single records by id or by
 * e-mail address, and lists filtered by user and cloud provider.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of CloudAccountDataAccessProvider.
    /// </summary>
    public interface ICloudAccountDataAccessProvider
    {
        void AddCloudAccountRecord(CloudAccountModel account);
        /// <summary>
        /// The three overloads narrow from user and provider, to user only, to no filter at all.
        /// </summary>
        List<CloudAccountModel> GetCloudAccountRecords(Guid user_id, Guid cloud_provider_id);
        List<CloudAccountModel> GetCloudAccountRecords(Guid user_id);
        List<CloudAccountModel> GetCloudAccountRecords();
        List<CloudAccountModel> GetAllCloudAccountRecords();
        CloudAccountModel GetCloudAccountSingleRecordByEmailAddress(string email_address);
        CloudAccountModel GetCloudAccountSingleRecordById(Guid id);
        void UpdateCloudAccountRecord(CloudAccountModel account);
    }
}
