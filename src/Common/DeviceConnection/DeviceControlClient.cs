/*
 * Talks to a device's SOAP device-control service through the generated device_controlClient: it
 * registers this agent for cloud access, reads service information, and finds the agent's
 * registered account entry. Each public method runs one blocking service call on a thread-pool
 * task through Task.Run. Every call gets a fresh client from InitializeClient, which rebuilds the
 * endpoint URL and an HTTP or HTTPS binding from the host name given to the constructor and
 * attaches DeviceControlEndpointBehavior. Communication failures are caught and turned into result
 * strings such as CONNECTION_ERROR or NOT_SUPPORTED_ERROR instead of being thrown. Registration
 * sends set_cloud_interface_information first and adds this machine's account entry only on
 * SUCCESS. Lookup checks that cloud agent mode is ON, then opens an account enumeration, polls it
 * until complete, matches host and port, and destroys the enumeration in a finally block.
 */
#pragma warning disable CA1416

using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.Common.DeviceConnection
{
    /// <summary>
    /// This class will handle the all device control
    /// </summary>
    public class DeviceControlClient
    {
        #region Fields

        /// <summary>
        /// This holds logger instance
        /// </summary>
        private readonly ILogger _logger;
        /// <summary>
        /// This holds host name
        /// </summary>
        private string _hostname = string.Empty;
        /// <summary>
        /// This holds end point
        /// </summary>
        private string _endPoint = string.Empty;
        /// <summary>
        /// This holds binding
        /// </summary>
        private CustomBinding _binding = new CustomBinding();

        private IDataAccessUtil _dataAccessUtil;
        private readonly IUserDataAccessProvider _userDataAccessProvider;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hostname">This holds IP address of the device</param>
        /// <param name="logger">This holds logger instance</param>
        public DeviceControlClient(string hostname, ILogger logger, IDataAccessUtil dataAccessUtil, IUserDataAccessProvider userDataAccessProvider)
        {
            // A null or empty host leaves _hostname as string.Empty, so SetupEndpoint's StartsWith
            // checks never run on null; such a host falls through to SetupEndpoint's HTTPS default
            // branch.
            if (!string.IsNullOrEmpty(hostname))
            {
                _hostname = hostname;
            }

            _logger = logger;
            _dataAccessUtil = dataAccessUtil;
            _userDataAccessProvider = userDataAccessProvider;
        }

        /// <summary>
        /// Set Cloud Interface Information
        /// </summary>
        /// <param name="accountId">This holds account id</param>
        /// <param name="mode">This holds cloud mode type</param>
        /// <param name="inputData">This holds connection data</param>
        /// <returns></returns>
        public async Task<string> SetCloudInterfaceInformation(string accountId, string mode, DeviceConnectionRequestModel inputData)
        {
            _logger.LogInformation("stepped in SetCloudInterfaceInformation method");

            var response = new set_cloud_interface_informationResponse();
            var cloudAccessCompleteResponse = new add_cloud_access_account_informationResponse();
            // Stays empty when the device answers with a result other than SUCCESS, INTERNAL_ERROR
            // or DEEP_SLEEP_NOW_ERROR, or when the add step returns a null result.
            var setCloudInterfaceInfomationResult = string.Empty;

            try
            {
                // The generated client call blocks, so it runs on a thread-pool task;
                // InitializeClient builds a new client, endpoint and binding for this single call.
                response = await Task.Run(() =>
                {
                    return InitializeClient().set_cloud_interface_information(SetupCloudInterfaceRequest(mode));
                });

                _logger.LogInformation(response.result.ToString());

                // The agent's account entry is added only after the device accepts the interface
                // settings; the method then returns the add step's result string, which is either
                // the device's answer to that step or the error name AddCloudAccessInformation
                // mapped an exception to.
                if (response.result == "SUCCESS")
                {
                    cloudAccessCompleteResponse = await AddCloudAccessInformation(accountId, inputData);
                    
                    if (cloudAccessCompleteResponse.result != null)
                    {
                        setCloudInterfaceInfomationResult = cloudAccessCompleteResponse.result;
                    }
                   
                }
                else if (response.result == "INTERNAL_ERROR")
                {
                    // INTERNAL_ERROR is logged as a busy device and passed back to the caller
                    // unchanged.
                    _logger.LogError("The system cannot accept process since it is in busy state.");
                    setCloudInterfaceInfomationResult = AppEnum.SetCloudInterfaceInformationResult.INTERNAL_ERROR.ToString();
                }
                else if (response.result == AppEnum.SetCloudInterfaceInformationResult.DEEP_SLEEP_NOW_ERROR.ToString())
                {
                    _logger.LogError("Device is in deep sleep mode. Access after a certain period of time.");
                    setCloudInterfaceInfomationResult = AppEnum.SetCloudInterfaceInformationResult.DEEP_SLEEP_NOW_ERROR.ToString();
                }
            }
            catch (ActionNotSupportedException ex)
            {
                // ActionNotSupportedException derives from CommunicationException, so its catch
                // has to come first to yield NOT_SUPPORTED_ERROR; every other failure becomes
                // CONNECTION_ERROR.
                _logger.LogError("ActionNotSupportedException#exception#StackTrace: " + ex.StackTrace);
                setCloudInterfaceInfomationResult = AppEnum.DeviceControlCommunicationResult.NOT_SUPPORTED_ERROR.ToString();
            }
            catch (CommunicationException ex)
            {
                _logger.LogError("CommunicationException#exception#StackTrace " + ex.StackTrace);
                setCloudInterfaceInfomationResult = AppEnum.DeviceControlCommunicationResult.CONNECTION_ERROR.ToString();
            }
            catch (Exception exception)
            {
                _logger.LogError("Exception#exception#StackTrace: " + exception.StackTrace);
                setCloudInterfaceInfomationResult = AppEnum.DeviceControlCommunicationResult.CONNECTION_ERROR.ToString();
            }

            // By this point every exception from the device calls has become a result string, so
            // callers compare strings rather than catching exceptions.
            _logger.LogInformation(setCloudInterfaceInfomationResult);

            return setCloudInterfaceInfomationResult;
        }

        /// <summary>
        /// get_service_information_v77
        /// </summary>
        /// <returns>Get result infor</returns>
        public async Task<GetServiceInformationResponse> GetServiceInformation()
        {
            _logger.LogInformation("stepped in GetServiceInformation method");

            var response = new get_service_informationResponse();
            var informationResponse = new GetServiceInformationResponse();

            try
            {
                // Asks the device for its result, model name and version, on a thread-pool task
                // with a fresh client like the other calls.
                response = await Task.Run(() =>
                {
                    return InitializeClient().get_service_information(new get_service_informationRequest());
                });

                _logger.LogInformation($"{response.result} {response.model_name} {response.version}");

                // Copies result, version and model name from the generated reply into the app's
                // own response model.
                if (response != null)
                {
                    informationResponse.Result = response.result;
                    informationResponse.VersionInformation = response.version;
                    informationResponse.ModelName = response.model_name;
                }
            }
            catch (FaultException ex)
            {
                // FaultException derives from CommunicationException; a SOAP fault from the device
                // is reported as CONNECTION_ERROR, the same as a transport failure.
                _logger.LogError("FaultException#exception#StackTrace: " + ex.StackTrace);
                informationResponse.Result = AppEnum.DeviceControlCommunicationResult.CONNECTION_ERROR.ToString();
            }
            catch (ActionNotSupportedException ex)
            {
                _logger.LogError("ActionNotSupportedException#exception#StackTrace: " + ex.StackTrace);
                informationResponse.Result = AppEnum.DeviceControlCommunicationResult.NOT_SUPPORTED_ERROR.ToString();
            }
            catch (CommunicationException ex)
            {
                _logger.LogError("CommunicationException#exception#StackTrace: " + ex.StackTrace);
                informationResponse.Result = AppEnum.DeviceControlCommunicationResult.CONNECTION_ERROR.ToString();
            }
            catch (Exception exception)
            {
                _logger.LogError("Exception#exception#StackTrace: " + exception.StackTrace);
                informationResponse.Result = AppEnum.DeviceControlCommunicationResult.CONNECTION_ERROR.ToString();
            }

            _logger.LogInformation(informationResponse.Result);

            // Result holds the device's result string, or an error name set by one of the catches
            // above.
            return informationResponse;
        }

        /// <summary>
        /// Add Cloud Access Account Information
        /// </summary>
        /// <param name="accountId">This holds account id</param>
        /// <param name="inputData">This holds connection data</param>
        /// <returns></returns>
        public async Task<add_cloud_access_account_informationResponse> AddCloudAccessInformation(string accountId, DeviceConnectionRequestModel inputData)
        {
            _logger.LogInformation("stepped in AddCloudAccessInformation method");

            // If the call throws, this default response is returned with only its result set to an
            // error name.
            var response = new add_cloud_access_account_informationResponse();
            var setCloudInterfaceInfomationResult = string.Empty;

            try
            {
                // Sends the one-entry array describing this machine that
                // SetupAddCloudInterfaceRequest builds.
                response = await Task.Run(() =>
                {
                    return InitializeClient().add_cloud_access_account_information(SetupAddCloudInterfaceRequest(accountId, inputData));
                });
            }
            catch (ActionNotSupportedException ex)
            {
                _logger.LogError("ActionNotSupportedException#exception#StackTrace: " + ex.StackTrace);
                setCloudInterfaceInfomationResult = AppEnum.DeviceControlCommunicationResult.NOT_SUPPORTED_ERROR.ToString();
            }
            catch (CommunicationException ex)
            {
                _logger.LogError("CommunicationException#exception#StackTrace " + ex.StackTrace);
                setCloudInterfaceInfomationResult = AppEnum.DeviceControlCommunicationResult.CONNECTION_ERROR.ToString();
            }
            catch (Exception exception)
            {
                _logger.LogError("Exception#exception#StackTrace: " + exception.StackTrace);
                setCloudInterfaceInfomationResult = AppEnum.DeviceControlCommunicationResult.CONNECTION_ERROR.ToString();
            }

            // An error name replaces the result only when a catch ran; after a normal call the
            // device's own result is kept.
            if (!string.IsNullOrEmpty(setCloudInterfaceInfomationResult))
            {
                response.result = setCloudInterfaceInfomationResult;
            }

            _logger.LogInformation("response: " + response.result);

            return response;
        }

        /// <summary>
        /// Get Cloud Interface Information 
        /// </summary>
        /// <returns></returns>
        public async Task<CLOUD_ACCESS_ACCOUNT_ENTRY> GetCloudInterfaceInformation(string hostname)
        {
            _logger.LogInformation("stepped in GetCloudInterfaceInformation method");

            var cloudAccessStatusResponse = new get_cloud_interface_informationResponse();
            var cloudAccessInfo = new CLOUD_ACCESS_ACCOUNT_ENTRY();

            try
            {
                // First reads the device's current cloud interface settings to learn whether cloud
                // agent mode is on.
                cloudAccessStatusResponse = await Task.Run(() =>
                {
                    return InitializeClient().get_cloud_interface_information(new get_cloud_interface_informationRequest());
                });

                // Account entries are looked up only when the device reports a cloud interface
                // with mode ON; otherwise an empty CLOUD_ACCESS_ACCOUNT_ENTRY is returned.
                if (cloudAccessStatusResponse.cloud_interface_information != null && cloudAccessStatusResponse.cloud_interface_information.cloud_agent_mode == AppEnum.CloudAgentMode.ON.ToString())
                {
                    cloudAccessInfo = await ProceedGetCloudAccessAccountInformation(hostname);
                }
            }
            catch (FaultException ex)
            {
                // The catches log the failure and set the local status result; the method still
                // returns the entry, which then stays empty, including for exceptions raised while
                // enumerating accounts.
                _logger.LogError("FaultException#exception#StackTrace: " + ex.StackTrace);
                cloudAccessStatusResponse.result = AppEnum.DeviceControlConnectionResult.CONNECTION_ERROR.ToString();
            }
            catch (ActionNotSupportedException ex)
            {
                _logger.LogError("ActionNotSupportedException#exception#StackTrace: " + ex.StackTrace);
                cloudAccessStatusResponse.result = AppEnum.DeviceControlConnectionResult.NOT_SUPPORTED_ERROR.ToString();
            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException derives from CommunicationException, so it must
                // precede that catch to be handled here.
                _logger.LogError("CommunicationException#exception#StackTrace: " + ex.StackTrace);
                cloudAccessStatusResponse.result = AppEnum.DeviceControlConnectionResult.CONNECTION_ERROR.ToString();
            }
            catch (CommunicationException ex)
            {
                _logger.LogError("CommunicationException#exception#StackTrace: " + ex.StackTrace);
                cloudAccessStatusResponse.result = AppEnum.DeviceControlConnectionResult.CONNECTION_ERROR.ToString();
            }
            catch (Exception exception)
            {
                _logger.LogError("Exception#exception#StackTrace: " + exception.StackTrace);
                cloudAccessStatusResponse.result = AppEnum.DeviceControlConnectionResult.CONNECTION_ERROR.ToString();
            }

            return cloudAccessInfo;
        }

        /// <summary>
        /// Proceed Get Cloud Access Account Information
        /// </summary>
        /// <param name="hostname"></param>
        /// <returns></returns>
        private async Task<CLOUD_ACCESS_ACCOUNT_ENTRY> ProceedGetCloudAccessAccountInformation(string hostname)
        {
            var response = new CLOUD_ACCESS_ACCOUNT_ENTRY();

            var create_Cloud_Access_Account_Information_EnumerationRequest = new create_cloud_access_account_information_enumerationRequest();
            var create_Cloud_Access_Account_Information_EnumerationResult = new create_cloud_access_account_information_enumerationResponse();

            create_Cloud_Access_Account_Information_EnumerationRequest.number = 0;

            // Opens a device-side enumeration of registered cloud access accounts; an exception
            // here propagates to the catches in GetCloudInterfaceInformation.
            create_Cloud_Access_Account_Information_EnumerationResult = await Task.Run(() =>
            {
                return InitializeClient().create_cloud_access_account_information_enumeration(create_Cloud_Access_Account_Information_EnumerationRequest);
            });

            // Only an enumeration created with SUCCESS is read and then destroyed; any other
            // create result returns the empty entry.
            if (create_Cloud_Access_Account_Information_EnumerationResult.result == AppEnum.DeviceControlConnectionResult.SUCCESS.ToString())
            {
                // The finally block destroys the enumeration whether listing returns or throws; an
                // exception then continues to the caller after the destroy call.
                try
                {
                    response = await GetCloudAccessAccountInformationList(hostname, create_Cloud_Access_Account_Information_EnumerationResult);
                }
                finally
                {
                    var destroy_Cloud_Access_Account_Information_EnumerationRequest = new destroy_cloud_access_account_information_enumerationRequest();
                    var destroy_Cloud_Access_Account_Information_EnumerationResult = new destroy_cloud_access_account_information_enumerationResponse();

                    // The destroy request reuses the enumeration handle that the create call
                    // returned.
                    destroy_Cloud_Access_Account_Information_EnumerationRequest.enumeration = create_Cloud_Access_Account_Information_EnumerationResult.enumeration;

                    destroy_Cloud_Access_Account_Information_EnumerationResult = await Task.Run(() =>
                    {
                        return InitializeClient().destroy_cloud_access_account_information_enumeration(destroy_Cloud_Access_Account_Information_EnumerationRequest);
                    });
                    _logger.LogInformation(destroy_Cloud_Access_Account_Information_EnumerationResult.result);
                }
            }

            return response;
        }

        /// <summary>
        /// Get Cloud Access Account Information List
        /// </summary>
        /// <param name="hostname"></param>
        /// <param name="create_Cloud_Access_Account_Information_EnumerationResult"></param>
        /// <returns></returns>
        private async Task<CLOUD_ACCESS_ACCOUNT_ENTRY> GetCloudAccessAccountInformationList(string hostname, create_cloud_access_account_information_enumerationResponse create_Cloud_Access_Account_Information_EnumerationResult)
        {
            var get_Cloud_Access_Account_Information_ListRequest = new get_cloud_access_account_information_listRequest();
            var get_Cloud_Access_Account_Information_ListResult = new get_cloud_access_account_information_listResponse();

            CLOUD_ACCESS_ACCOUNT_ENTRY response = new CLOUD_ACCESS_ACCOUNT_ENTRY();

            // Polls the list call with the same enumeration handle until the device reports
            // ALL_GET_COMPLETE: PREPARING_NOW waits one second and retries, SUCCESS asks again,
            // and DEEP_SLEEP_NOW_ERROR or any other result ends with the empty entry.
            while (true)
            {
                get_Cloud_Access_Account_Information_ListRequest.enumeration = create_Cloud_Access_Account_Information_EnumerationResult.enumeration;

                get_Cloud_Access_Account_Information_ListResult = await Task.Run(() =>
                {
                    return InitializeClient().get_cloud_access_account_information_list(get_Cloud_Access_Account_Information_ListRequest);
                });

                if (get_Cloud_Access_Account_Information_ListResult != null)
                {
                    if (get_Cloud_Access_Account_Information_ListResult.result == AppEnum.DeviceControlConnectionResult.PREPARING_NOW.ToString())
                    {
                        _logger.LogInformation("Preparing Now");
                        // Thread.Sleep blocks the current thread for one second between polls, and
                        // the loop keeps retrying for as long as the device answers PREPARING_NOW.
                        Thread.Sleep(1000);
                        continue;
                    }
                    else if (get_Cloud_Access_Account_Information_ListResult.result == AppEnum.DeviceControlCommunicationResult.DEEP_SLEEP_NOW_ERROR.ToString())
                    {
                        return response;
                    }

                    if (get_Cloud_Access_Account_Information_ListResult.result == AppEnum.CloudAccessAccountInformationResult.ALL_GET_COMPLETE.ToString())
                    {
                        break;
                    }
                }

                // A null reply also fails this check through the null-conditional operator and
                // returns the empty entry.
                if (get_Cloud_Access_Account_Information_ListResult?.result != AppEnum.DeviceControlConnectionResult.SUCCESS.ToString())
                {
                    return response;
                }
            }

            // Only the account list in the ALL_GET_COMPLETE reply is searched; lists returned with
            // SUCCESS in earlier rounds are replaced by the next call.
            var accountLength = get_Cloud_Access_Account_Information_ListResult.cloud_access_account_information.Count();
            for (int i = 0; i < accountLength; i++)
            {
                // A match needs both the given host name and this app's AppDetails.PortNumber; the
                // first matching entry wins, and with no match the empty entry is returned.
                if (get_Cloud_Access_Account_Information_ListResult.cloud_access_account_information[i].cloud_agent_host_name == hostname && get_Cloud_Access_Account_Information_ListResult.cloud_access_account_information[i].cloud_agent_port_number == AppDetails.PortNumber)
                {
                    response = get_Cloud_Access_Account_Information_ListResult.cloud_access_account_information[i];
                    _logger.LogInformation(hostname);
                    break;
                }
            }
            
            return response;
        }

        /// <summary>
        /// Setup Add Cloud Interface Request
        /// </summary>
        /// <param name="accountId">This holds account id</param>
        /// <param name="inputData">This holds connection data</param>
        /// <returns></returns>
        private CLOUD_ACCESS_ACCOUNT_ENTRY[] SetupAddCloudInterfaceRequest(string accountId, DeviceConnectionRequestModel inputData)
        {
            // The service takes an array; this agent sends exactly one entry.
            CLOUD_ACCESS_ACCOUNT_ENTRY[] entries = new CLOUD_ACCESS_ACCOUNT_ENTRY[1];
            CLOUD_ACCESS_ACCOUNT_ENTRY entryItem = new CLOUD_ACCESS_ACCOUNT_ENTRY();

            // Registers the host name of the machine running this agent, not the device's host
            // held in _hostname.
            string? hostName = Dns.GetHostName() ?? Dns.GetHostEntryAsync(Dns.GetHostName()).Result.AddressList[0].ToString();

            entryItem.cloud_agent_host_name = hostName;
            // AppDetails.PortNumber is the same value GetCloudAccessAccountInformationList matches
            // on when it looks this entry up later.
            entryItem.cloud_agent_port_number = AppDetails.PortNumber;
            // Generated proxies of this kind serialize a value-type field only when its matching
            // Specified flag is true; without it the port would be left out of the request.
            entryItem.cloud_agent_port_numberSpecified = true;            
            // Both name fields come straight from the caller's connection request.
            entryItem.cloud_agent_name = inputData.connectionName;
            entryItem.cloud_agent_furigana = inputData.connectionNameFurigana;
            entries[0] = entryItem;

            return entries;
        }

        /// <summary>
        /// Setup Cloud Interface Request
        /// </summary>
        /// <param name="mode">This holds cloud mode type</param>        
        /// <returns></returns>
        private set_cloud_interface_informationRequest SetupCloudInterfaceRequest(string mode)
        {
            _logger.LogInformation("stepped in SetupCloudInterfaceRequest method");

            set_cloud_interface_informationRequest requestMessage = new set_cloud_interface_informationRequest();
            CLOUD_INTERFACE_ENTRY entryItem = new CLOUD_INTERFACE_ENTRY();
            SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY setting = new SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY();

            // With a null or empty mode the request goes out with no cloud_interface_information
            // set.
            if (!string.IsNullOrEmpty(mode))
            {
                // Upper-casing turns, for example, "on" into "ON", the form
                // GetCloudInterfaceInformation compares with CloudAgentMode.ON.
                entryItem.cloud_agent_mode = mode.ToUpper();
                // The remaining settings are fixed: NETWORK interface type, HTTP certificate
                // validation ON, auto-login OFF and access rights relay point PERMIT.
                entryItem.cloud_agent_interface_type = AppEnum.CloudAgentInterfaceType.NETWORK.ToString();
                entryItem.cloud_agent_http_certificate_validation_mode = AppEnum.CloudAgentHttpCertificateValidationMode.ON.ToString();
                entryItem.cloud_agent_auto_login_setting = AppEnum.CloudAgentAutoLoginSetting.OFF.ToString();
                entryItem.cloud_agent_access_rights_relay_point = AppEnum.CloudAgentAccessRightsRelayPoint.PERMIT.ToString();
                // Certificate checks use LEVEL_1 verification, OCSP revocation and SHA2 as the
                // only signing criterion.
                setting.certificate_verification = AppEnum.CertificateLevelSettingEnum.LEVEL_1.ToString();
                setting.user_revocation_mode = AppEnum.CertificateRevocationMethod.OCSP.ToString();
                setting.certificate_signing = new string[] { AppEnum.CertificateSigningCriteria.SHA2.ToString() };
                entryItem.certificate_validation_setting = setting;
                requestMessage.cloud_interface_information = entryItem;
            }
            
            return requestMessage;
        }

        /// <summary>
        /// Initialize Client
        /// </summary>
        /// <returns></returns>
        private device_controlClient InitializeClient()
        {
            _logger.LogInformation("stepped in InitializeClient method");

            // SetupEndpoint overwrites _endPoint and _binding, and the client below is built from
            // those fields, so the two steps must stay in this order.
            SetupEndpoint();

            // ParseURI collapses doubled brackets in the URL before EndpointAddress parses it.
            device_controlClient client = new device_controlClient(_binding, new EndpointAddress(ParseURI(_endPoint)));

            // The behavior is attached per client because every call builds a new one.
            client.Endpoint.EndpointBehaviors.Add(new DeviceControlEndpointBehavior());

            return client;
        }

        /// <summary>
        /// Setup endpoint for http or https
        /// </summary>
        private void SetupEndpoint()
        {
            _logger.LogInformation("stepped in SetupEndpoint method");

            if (_hostname.StartsWith(CommonString.Https))
            {
                //https
                _endPoint = _hostname + CommonString.HttpsPort + Links.EndpointAction;
                _binding = CreateHttpsCustomBinding();
            }
            else if (_hostname.StartsWith(CommonString.Http))
            {
                //http
                _endPoint = _hostname + CommonString.HttpPort + Links.EndpointAction;
                _binding = CreateHttpCustomBinding();
            }
            else
            {
                //start by create https end point
                _endPoint = CommonString.Https + _hostname + CommonString.HttpsPort + Links.EndpointAction;
                _binding = CreateHttpsCustomBinding();
            }
        }

        /// <summary>
        /// Create Http endpoint
        /// </summary>
        /// <returns></returns>
        private CustomBinding CreateHttpCustomBinding()
        {
            _logger.LogInformation("stepped in CreateHttpCustomBinding method");

            // Buffered transfer reads each whole reply into memory, with the received-size limit
            // raised to int.MaxValue (2,147,483,647 bytes).
            HttpTransportBindingElement transportElement = new HttpTransportBindingElement();
            transportElement.TransferMode = TransferMode.Buffered;
            transportElement.MaxReceivedMessageSize = int.MaxValue;

            // SOAP 1.2 with WS-Addressing 1.0, written as UTF-8.
            TextMessageEncodingBindingElement textMessageEncodingBindingElement = new TextMessageEncodingBindingElement
            {
                MessageVersion = MessageVersion.Soap12WSAddressing10,
                WriteEncoding = System.Text.Encoding.UTF8
            };
            // A string in a reply may hold up to 1,000,000 characters before the reader rejects
            // it.
            textMessageEncodingBindingElement.ReaderQuotas.MaxStringContentLength = 1000000;

            // The encoder comes before the transport element because a CustomBinding needs its
            // transport element last.
            CustomBinding customBinding = new CustomBinding(
                textMessageEncodingBindingElement,
                transportElement);
            // A send that takes longer than 60 seconds fails with a TimeoutException, which the
            // public methods handle in their general Exception catch.
            customBinding.SendTimeout = new TimeSpan(0, 0, 60);
            return customBinding;
        }

        /// <summary>
        /// Create Https endpoint
        /// </summary>
        /// <returns></returns>
        private CustomBinding CreateHttpsCustomBinding()
        {
            _logger.LogInformation("stepped in CreateHttpsCustomBinding method");

            // Same encoder, quotas and timeout as CreateHttpCustomBinding; only the transport
            // element is HTTPS.
            HttpsTransportBindingElement httpsTransportElement = new HttpsTransportBindingElement();
            httpsTransportElement.TransferMode = TransferMode.Buffered;
            httpsTransportElement.MaxReceivedMessageSize = int.MaxValue;

            TextMessageEncodingBindingElement textMessageEncodingBindingElement = new TextMessageEncodingBindingElement
            {
                MessageVersion = MessageVersion.Soap12WSAddressing10,
                WriteEncoding = System.Text.Encoding.UTF8
            };
            textMessageEncodingBindingElement.ReaderQuotas.MaxStringContentLength = 1000000;

            CustomBinding customBinding = new CustomBinding(
                textMessageEncodingBindingElement,
                httpsTransportElement);
            customBinding.SendTimeout = new TimeSpan(0, 0, 60);
            return customBinding;
        }

        /// <summary>
        /// Parse URI
        /// </summary>
        /// <param name="strEndPointAddress"></param>
        /// <returns></returns>
        private string ParseURI(string strEndPointAddress)
        {
            var strCovertEndPoint = strEndPointAddress;
            if (strEndPointAddress.Contains("[["))
            {
                strCovertEndPoint = strEndPointAddress.Replace("[[", "[");
                if (strCovertEndPoint.Contains("]]"))
                {
                    strCovertEndPoint = strCovertEndPoint.Replace("]]", "]");
                }
            }
            return strCovertEndPoint;
        }
    }
}
#pragma warning restore CA1416
