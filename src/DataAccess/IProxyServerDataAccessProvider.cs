/*
 * Declares reads of the proxy server record, with no key or by id, and an update taking the whole
 * model. Both reads are nullable, so a missing record comes back as null.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of ProxyServerAccessProvider.
    /// </summary>
    public interface IProxyServerDataAccessProvider
    {
        ProxyServerModel? GetProxyServerRecord();
        ProxyServerModel? GetProxyServerRecordById(Guid id);
        void UpdateProxyServerRecord(ProxyServerModel proxyServer);
    }
}
