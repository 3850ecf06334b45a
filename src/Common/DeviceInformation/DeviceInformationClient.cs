using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using CloudConnectAgentApp.Common.DeviceConnection;

namespace CloudConnectAgentApp.Common.DeviceInformation
{
    /// <summary>
    /// This class asks a device for its identification over the device information service, on
    /// the endpoints (scheme and ports) and binding that the device control service uses
    /// </summary>
    public class DeviceInformationClient
    {
        /// <summary>
        /// This holds the path of the device information service
        /// </summary>
        private const string EndpointAction = "/ws/km-wsdl/information/device_information";

        /// <summary>
        /// This holds logger instance
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// This holds host name
        /// </summary>
        private readonly string _hostname = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hostname">This holds IP address or host name of the device, with or without a scheme</param>
        /// <param name="logger">This holds logger instance</param>
        public DeviceInformationClient(string hostname, ILogger logger)
        {
            if (!string.IsNullOrEmpty(hostname))
            {
                _hostname = hostname;
            }

            _logger = logger;
        }

        /// <summary>
        /// Get Device Identification Information
        /// </summary>
        /// <returns>The identification, without Information when the device did not answer</returns>
        public async Task<GetDeviceIdentificationInformationResponse> GetDeviceIdentificationInformation()
        {
            _logger.LogInformation("stepped in GetDeviceIdentificationInformation method");

            var response = new GetDeviceIdentificationInformationResponse();
            ChannelFactory<IDeviceInformation> factory = InitializeFactory();

            try
            {
                response = await factory.CreateChannel().GetDeviceIdentificationInformationAsync(new GetDeviceIdentificationInformationRequest());
                factory.Close();
                _logger.LogInformation("host name: " + response.Information?.UniqueInformation?.HostName);
            }
            catch (Exception exception)
            {
                _logger.LogError("Exception#exception#StackTrace: " + exception.StackTrace);
                factory.Abort();
            }

            return response;
        }

        /// <summary>
        /// Initialize the channel factory for http, or https where the host name has no scheme
        /// </summary>
        /// <returns></returns>
        private ChannelFactory<IDeviceInformation> InitializeFactory()
        {
            string endPoint = CommonString.Https + _hostname + CommonString.HttpsPort + EndpointAction;
            HttpTransportBindingElement transportElement = new HttpsTransportBindingElement();

            if (_hostname.StartsWith(CommonString.Https))
            {
                endPoint = _hostname + CommonString.HttpsPort + EndpointAction;
            }
            else if (_hostname.StartsWith(CommonString.Http))
            {
                endPoint = _hostname + CommonString.HttpPort + EndpointAction;
                transportElement = new HttpTransportBindingElement();
            }

            transportElement.TransferMode = TransferMode.Buffered;
            transportElement.MaxReceivedMessageSize = int.MaxValue;

            CustomBinding customBinding = new CustomBinding(
                new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, System.Text.Encoding.UTF8),
                transportElement);
            customBinding.SendTimeout = new TimeSpan(0, 0, 60);

            var factory = new ChannelFactory<IDeviceInformation>(customBinding, new EndpointAddress(endPoint));
            factory.Credentials.ServiceCertificate.SslCertificateAuthentication = new X509ServiceCertificateAuthentication
            {
                CertificateValidationMode = X509CertificateValidationMode.ChainTrust
            };

            return factory;
        }
    }
}
