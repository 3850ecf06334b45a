/*
 * Declares reads of cloud service provider records, either all of them, one by id, or one by
 * provider string, and an update of one record passed as a whole model.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of CloudServiceDataAccessProvider.
    /// </summary>
    public interface ICloudServiceDataAccessProvider
    {
        List<CloudServiceProviderModel> GetCloudServiceRecords();
        CloudServiceProviderModel GetCloudServiceSingleRecordById(Guid id);
        CloudServiceProviderModel GetCloudServiceSingleRecordByProvider(string provider);
        void UpdateCloudServiceSingleRecord(CloudServiceProviderModel cloudCredential);
    }
}
