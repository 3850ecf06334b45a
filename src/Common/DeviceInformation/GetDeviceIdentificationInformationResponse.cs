using System.ServiceModel;

namespace CloudConnectAgentApp.Common.DeviceInformation
{
    /// <summary>
    /// The device's identification; Information stays null when the device did not answer.
    /// </summary>
    [MessageContract(WrapperName = "GetDeviceIdentificationInformationResponse", WrapperNamespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information", IsWrapped = true)]
    public class GetDeviceIdentificationInformationResponse
    {
        [MessageBodyMember(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information", Order = 0)]
        public DeviceIdentificationInformation? Information { get; set; }
    }
}
