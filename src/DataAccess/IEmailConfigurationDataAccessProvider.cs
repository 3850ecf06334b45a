/*
 * Declares a read of the e-mail configuration record with no key, and a write named Put that takes
 * the whole model.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of EmailConfigurationDataAccessProvider.
    /// </summary>
    public interface IEmailConfigurationDataAccessProvider
    {
        EmailConfigurationModel GetEmailConfiguration();
        void PutEmailConfigurationRecord(EmailConfigurationModel emailConfigurationModel);
    }
}
