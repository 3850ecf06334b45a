using System.ServiceModel;

namespace CloudConnectAgentApp.Common.DeviceInformation
{
    /// <summary>
    /// The device information SOAP service of a device, which tells who the device is.
    /// </summary>
    [ServiceContract(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    public interface IDeviceInformation
    {
        [OperationContract(Action = "http://www.cydalio.com/ws/km-wsdl/information/device_information/GetDeviceIdentificationInformation", ReplyAction = "*")]
        [XmlSerializerFormat]
        Task<GetDeviceIdentificationInformationResponse> GetDeviceIdentificationInformationAsync(GetDeviceIdentificationInformationRequest request);
    }
}
