/*
 * Namespace bound to the root prefix when decrypted replies are re-parsed, and the path appended
 * after the endpoint's host and port.
 */
using System;

namespace CloudConnectAgentApp.Common.DeviceConnection
{
    /// <summary>
    /// Links
    /// </summary>
    internal class Links
    {
        public const string Action= "http://www.cydalio.com/ws/km-wsdl/information/device_control";
        public const string EndpointAction = "/ws/km-wsdl/information/device_control";
    }
}
