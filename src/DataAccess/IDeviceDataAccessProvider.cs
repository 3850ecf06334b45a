using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of DeviceDataAccessProvider.
    /// </summary>
    public interface IDeviceDataAccessProvider
    {
        void AddDeviceRecord(ManullayAddedDeviceModel device);
        void UpdateDeviceRecord(ManullayAddedDeviceModel device);
        ManullayAddedDeviceModel GetDeviceRecordByName(string hostname);
        List<ManullayAddedDeviceModel> GetDeviceRecords();
    }
}
