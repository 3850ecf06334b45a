/*
 * Reads and overwrites the email configuration row through the injected PostgreSqlContext.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess;

public class EmailConfigurationDataAccessProvider : IEmailConfigurationDataAccessProvider
{
    private readonly PostgreSqlContext _context;
    public EmailConfigurationDataAccessProvider(PostgreSqlContext context)
    {
        _context = context;
    }
    public EmailConfigurationModel GetEmailConfiguration()
    {
        // There is no ordering, so with several rows the one returned is not fixed; null when none
        // exist.
        return _context.email_configuration.FirstOrDefault();
    }

    public void PutEmailConfigurationRecord(EmailConfigurationModel emailConfigurationModel)
    {
        _context.email_configuration.Update(emailConfigurationModel);
        _context.SaveChanges();
    }
}
