/*
 * Reads proxy_server rows and updates them through the injected context, committing each update at
 * once.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    public class ProxyServerAccessProvider : IProxyServerDataAccessProvider
    {
        private readonly PostgreSqlContext _context;
        public ProxyServerAccessProvider(PostgreSqlContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Has no filter or ordering, so when the table holds more than one row, which row comes
        /// back is not fixed; it returns null when the table is empty.
        /// </summary>
        public ProxyServerModel? GetProxyServerRecord()
        {
            return _context.proxy_server.FirstOrDefault();
        }

        public ProxyServerModel? GetProxyServerRecordById(Guid id)
        {
            return _context.proxy_server.FirstOrDefault(server => server.id == id);
        }

        public void UpdateProxyServerRecord(ProxyServerModel proxyServer)
        {
            _context.proxy_server.Update(proxyServer);
            _context.SaveChanges();
        }
    }
}
