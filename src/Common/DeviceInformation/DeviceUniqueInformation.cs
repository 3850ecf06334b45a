using System.Xml.Serialization;

namespace CloudConnectAgentApp.Common.DeviceInformation
{
    /// <summary>
    /// The values that tell one device from another on the network.
    /// </summary>
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    public class DeviceUniqueInformation
    {
        [XmlElement(Order = 0)]
        public string? HostName { get; set; }
    }
}
