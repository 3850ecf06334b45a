/*
 * Stores and queries linked cloud accounts in the cloud_accounts table of the injected
 * PostgreSqlContext. Single-record writes call SaveChanges at once, while the bulk delete queues
 * all its removals and saves them together. The filtered reads return only active accounts, newest
 * modification first; GetAllCloudAccountRecords returns every row, unordered.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess;

public class CloudAccountDataAccessProvider : ICloudAccountDataAccessProvider
{
    private readonly PostgreSqlContext _context;

    public CloudAccountDataAccessProvider(PostgreSqlContext context)
    {
        _context = context;
    }

    public void AddCloudAccountRecord(CloudAccountModel account)
    {
        _context.cloud_accounts.Add(account);
        _context.SaveChanges();
    }

    public void DeleteCloudAccountRecord(Guid id)
    {
        var account = _context.cloud_accounts.FirstOrDefault(t => t.id == id);

        if (account != null)
        {
            _context.cloud_accounts.Remove(account);
            _context.SaveChanges();
        }
    }

    /// <summary>
    /// Each address is looked up separately and only its first match is removed; addresses with no
    /// match are skipped. One SaveChanges commits everything, so the returned count covers every
    /// row written, including any other changes pending on the shared context. An empty list
    /// returns 0 when nothing else is pending.
    /// </summary>
    public int DeleteCloudAccountsRecord(List<string> email_addresses)
    {
        foreach (var email_address in email_addresses)
        {
            var account = _context.cloud_accounts.FirstOrDefault(t => t.email_address == email_address);

            if (account != null)
            {
                _context.cloud_accounts.Remove(account);
            }
        }

        return _context.SaveChanges();
    }

    public List<CloudAccountModel> GetCloudAccountRecords(Guid user_id, Guid cloud_provider_id)
    {
        return _context.cloud_accounts.Where(account => account.user_id == user_id && account.cloud_provider_id == cloud_provider_id && account.is_active == true).OrderByDescending(account => account.modified_on).ToList();
    }
    public List<CloudAccountModel> GetCloudAccountRecords(Guid user_id)
    {
        return _context.cloud_accounts.Where(account => account.user_id == user_id && account.is_active == true).OrderByDescending(account => account.modified_on).ToList();
    }
    /// <summary>
    /// The token expiration tracker calls this overload on every tick and then keeps only the
    /// accounts with is_token_active set.
    /// </summary>
    public List<CloudAccountModel> GetCloudAccountRecords()
    {
        return _context.cloud_accounts.Where(account => account.is_active == true).OrderByDescending(account => account.modified_on).ToList();
    }

    public List<CloudAccountModel> GetAllCloudAccountRecords()
    {
        return _context.cloud_accounts.ToList();
    }


    public CloudAccountModel GetCloudAccountSingleRecordByEmailAddress(string email_address)
    {
        return _context.cloud_accounts.FirstOrDefault(t => t.email_address == email_address);
    }

    public CloudAccountModel GetCloudAccountSingleRecordById(Guid id)
    {
        return _context.cloud_accounts.FirstOrDefault(t => t.id == id);
    }

    public void UpdateCloudAccountRecord(CloudAccountModel account)
    {
        // Update marks every property as modified, so the whole entity is written, not only the
        // fields that changed.
        _context.cloud_accounts.Update(account);
        _context.SaveChanges();
    }

}
