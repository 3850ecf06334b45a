/*
 * Declares adding, updating and listing records of devices that were added by hand, with a lookup
 * of a single device by host name.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of DeviceDataAccessProvider.
    /// </summary>
    public interface IDeviceDataAccessProvider
    {
        void AddDeviceRecord(ManuallyAddedDeviceModel device);
        void UpdateDeviceRecord(ManuallyAddedDeviceModel device);
        ManuallyAddedDeviceModel GetDeviceRecordByName(string hostname);
        List<ManuallyAddedDeviceModel> GetDeviceRecords();
    }
}
