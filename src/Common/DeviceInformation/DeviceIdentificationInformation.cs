using System.Xml.Serialization;

namespace CloudConnectAgentApp.Common.DeviceInformation
{
    /// <summary>
    /// What a device says about itself.
    /// </summary>
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    public class DeviceIdentificationInformation
    {
        [XmlElement(Order = 0)]
        public DeviceUniqueInformation? UniqueInformation { get; set; }
    }
}
