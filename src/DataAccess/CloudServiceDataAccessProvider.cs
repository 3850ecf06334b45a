/*
 * Reads and updates rows of the cloud_service_providers table through the injected
 * PostgreSqlContext. Only the by-id lookup catches exceptions; the other methods let query errors
 * propagate.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess;

public class CloudServiceDataAccessProvider : ICloudServiceDataAccessProvider
{
    private readonly PostgreSqlContext _context;
    public CloudServiceDataAccessProvider(PostgreSqlContext context)
    {
        _context = context;
    }

    public List<CloudServiceProviderModel> GetCloudServiceRecords()
    {
        return _context.cloud_service_providers.ToList();
    }

    /// <summary>
    /// Any exception is swallowed and returned as null, so null means either not found or a failed
    /// query.
    /// </summary>
    public CloudServiceProviderModel GetCloudServiceSingleRecordById(Guid id)
    {
        try
        {
            return _context.cloud_service_providers.FirstOrDefault(credential => credential.id == id);
        }
        catch
        {
            return null;
        }
    }

    public CloudServiceProviderModel GetCloudServiceSingleRecordByProvider(string provider)
    {
        // Matches the provider string exactly as stored and returns the first such row, or null.
        return _context.cloud_service_providers.FirstOrDefault(credential => credential.provider == provider);
    }

    public void UpdateCloudServiceSingleRecord(CloudServiceProviderModel cloudCredential)
    {
        // Update attaches the object as modified, so all its columns are saved, and SaveChanges
        // commits at once.
        _context.cloud_service_providers.Update(cloudCredential);
        _context.SaveChanges();
    }
}
