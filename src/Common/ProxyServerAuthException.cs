namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Thrown when the proxy server asks for authentication.
    /// </summary>
    public class ProxyServerAuthException : Exception
    {
        public ProxyServerAuthException(string message) : base(message)
        {
        }
    }
}
