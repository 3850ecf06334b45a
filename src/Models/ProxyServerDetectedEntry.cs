namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The proxy that the machine's own settings give.
    /// </summary>
    public class ProxyServerDetectedEntry
    {
        public bool IsEnabled { get; set; }
        public string? ProxyAddress { get; set; }
        public string? Port { get; set; }
    }
}
