/*
 * Reads and updates the setup_property table through the injected context, saving each update at
 * once.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    public class SetupPropertyDataAccessProvider : ISetupPropertyDataAccessProvider
    {
        private readonly PostgreSqlContext _context;
        public SetupPropertyDataAccessProvider(PostgreSqlContext context)
        {
            _context = context;
        }

        public void UpdateSetupPropertyRecord(SetupPropertyModel setupProperty)
        {
            _context.setup_property.Update(setupProperty);
            _context.SaveChanges();
        }

        /// <summary>
        /// Takes the first row with no filter or ordering, or null when the table is empty.
        /// </summary>
        public SetupPropertyModel? GetSetupPropertySingleRecord()
        {
            return _context.setup_property.FirstOrDefault();
        }
    }
}
