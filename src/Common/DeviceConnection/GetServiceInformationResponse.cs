/*
 * Result of a device service-information query: a result string, the device model name and its
 * version information.
 */
namespace CloudConnectAgentApp.Common.DeviceConnection
{
    public class GetServiceInformationResponse
    {
        public string Result { get; set; }

        public string ModelName { get; set; }

        public string VersionInformation { get; set; }
    }
}
