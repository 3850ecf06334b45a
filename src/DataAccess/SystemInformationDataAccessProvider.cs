/*
 * Adds, updates, deletes and queries system_information rows through the injected context. It
 * saves after every write, so each change is committed on its own.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    public class SystemInformationDataAccessProvider : ISystemInformationDataAccessProvider
    {
        private readonly PostgreSqlContext _context;
        public SystemInformationDataAccessProvider(PostgreSqlContext context)
        {
            _context = context;
        }

        public void AddSystemInformationRecord(SystemInformationModel device)
        {
            _context.system_information.Add(device);
            _context.SaveChanges();
        }

        public void UpdateSystemInformationRecord(SystemInformationModel device)
        {
            _context.system_information.Update(device);
            _context.SaveChanges();
        }

        /// <summary>
        /// An unknown id does nothing, and SaveChanges runs only when a row was found.
        /// </summary>
        public void DeleteSystemInformationRecord(Guid id)
        {
            var device = _context.system_information.FirstOrDefault(t => t.id == id);

            if (device != null)
            {
                _context.system_information.Remove(device);
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Returns only active rows, most recently modified first.
        /// </summary>
        public List<SystemInformationModel> GetSystemInformationRecords()
        {
            return _context.system_information
                .Where(device => device.is_active == true)
                .OrderByDescending(mfp => mfp.modified_on)
                .ToList();
        }

        /// <summary>
        /// Returns the first row regardless of is_active and with no ordering, or null when the
        /// table is empty.
        /// </summary>
        public SystemInformationModel? GetSystemInformationRecord()
        {
            return _context.system_information.FirstOrDefault();
        }

        /// <summary>
        /// Any exception from the query is caught and returned as null. Callers must therefore tell
        /// null, a failed query, apart from an empty list, which means no locked rows.
        /// </summary>
        public List<SystemInformationModel>? GetLockedDevicesRecords()
        {
            try
            {
                return _context.system_information
                .Where(device => device.is_lock == true)
                .ToList();
            }
            catch
            {
                return null;
            }
        }
    }
}
