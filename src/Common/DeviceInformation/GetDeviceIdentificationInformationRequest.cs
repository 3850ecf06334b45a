using System.ServiceModel;

namespace CloudConnectAgentApp.Common.DeviceInformation
{
    /// <summary>
    /// Asks the device for its identification; it carries no values.
    /// </summary>
    [MessageContract(WrapperName = "GetDeviceIdentificationInformation", WrapperNamespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information", IsWrapped = true)]
    public class GetDeviceIdentificationInformationRequest
    {
    }
}
