using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of ProxyServerDataAccessProvider.
    /// </summary>
    public interface IProxyServerDataAccessProvider
    {
        ProxyServerModel? GetProxyServerRecord();
        ProxyServerModel? GetProxyServerRecordById(Guid id);
        void UpdateProxyServerRecord(ProxyServerModel proxyServer);
    }
}
