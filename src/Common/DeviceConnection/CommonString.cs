/*
 * Scheme prefixes and fixed device ports that DeviceControlClient joins with the host name to
 * build the service endpoint URL.
 */
namespace CloudConnectAgentApp.Common.DeviceConnection
{
    /// <summary>
    /// CommonString
    /// </summary>
    internal class CommonString
    {
        public const string Https = "https://";
        public const string Http = "http://";
        public const string HttpsPort = ":9091";
        public const string HttpPort = ":9090";
    }
}
