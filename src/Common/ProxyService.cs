/*
 * Asks the default system proxy of HttpClient which proxy it would use for the Google APIs
 * address, and fills a ProxyServerDetectedEntry with that proxy's host and port.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Reports the proxy that the machine's own settings give for Google's address.
    /// </summary>
    public class ProxyService
    {
        private static readonly Uri GoogleAddress = new Uri("https://www.googleapis.com/");

        public ProxyServerDetectedEntry RetrieveProxyEnvironment()
        {
            ProxyServerDetectedEntry entry = new ProxyServerDetectedEntry();
            Uri? proxy = HttpClient.DefaultProxy.GetProxy(GoogleAddress);

            // GetProxy gives null or the target itself when no proxy applies, so only a different
            // address counts; otherwise the entry keeps its defaults.
            if (proxy != null && proxy != GoogleAddress)
            {
                entry.IsEnabled = true;
                entry.ProxyAddress = proxy.Host;
                entry.Port = proxy.Port.ToString();
            }

            return entry;
        }
    }
}
