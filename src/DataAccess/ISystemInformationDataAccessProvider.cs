/*
 * Declares a read of the system information record with no key, nullable when none is stored, and
 * an update taking the whole model.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of SystemInformationDataAccessProvider.
    /// </summary>
    public interface ISystemInformationDataAccessProvider
    {
        SystemInformationModel? GetSystemInformationRecord();
        void UpdateSystemInformationRecord(SystemInformationModel device);
    }
}
