/*
 * Declares a read of the setup property record with no key, nullable when none is stored, and an
 * update taking the whole model.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of SetupPropertyDataAccessProvider.
    /// </summary>
    public interface ISetupPropertyDataAccessProvider
    {
        SetupPropertyModel? GetSetupPropertySingleRecord();
        void UpdateSetupPropertyRecord(SetupPropertyModel setupProperty);
    }
}
