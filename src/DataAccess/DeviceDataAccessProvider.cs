/*
 * Adds, updates, deletes and looks up manually added devices in the devices table of the injected
 * PostgreSqlContext, and saves each write at once.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess;

public class DeviceDataAccessProvider : IDeviceDataAccessProvider
{
    private readonly PostgreSqlContext _context;

    public DeviceDataAccessProvider(PostgreSqlContext postgreSqlContext)
    {
        _context = postgreSqlContext;
    }

    public void AddDeviceRecord(ManuallyAddedDeviceModel device)
    {
        _context.devices.Add(device);
        _context.SaveChanges();
    }

    public void UpdateDeviceRecord(ManuallyAddedDeviceModel device)
    {
        _context.devices.Update(device);
        _context.SaveChanges();
    }

    /// <summary>
    /// Deleting an id that is not present does nothing and skips SaveChanges.
    /// </summary>
    public void DeleteDeviceRecord(Guid id)
    {
        var device = _context.devices.FirstOrDefault(t => t.id == id);
        if (device != null)
        {
            _context.devices.Remove(device);
            _context.SaveChanges();
        }
    }

    public ManuallyAddedDeviceModel GetDeviceRecordById(Guid id)
    {
        return _context.devices.FirstOrDefault(t => t.id == id);
    }

    public ManuallyAddedDeviceModel GetDeviceRecordByName(string hostname)
    {
        // Hostnames are matched exactly; if several devices share one, only the first row returned
        // is given back.
        return _context.devices.FirstOrDefault(t => t.hostname == hostname);
    }

    public List<ManuallyAddedDeviceModel> GetDeviceRecords()
    {
        // Loads the whole table with no filter.
        return _context.devices.OrderByDescending(t => t.created_by).ToList();
    }
}
