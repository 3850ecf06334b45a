/*
 * Two constants that DeviceControlCryptography joins and hashes with SHA-256 to derive the AES
 * key.
 */
namespace CloudConnectAgentApp.Common.DeviceConnection
{
    /// <summary>
    /// Key
    /// </summary>
    internal class Key
    {
        public const string ServiceKey = "SERVICE_KEY_PLACEHOLDER";
        public const string KmwsdlKey = "km-wsdl";
    }
}
