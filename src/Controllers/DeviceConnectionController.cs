/*
 * Exposes authorized HTTP endpoints that connect printers and multifunction devices to this
 * agent's cloud interface, register manually entered devices, validate furigana input and report
 * the server's host name. Public actions validate parameters and check that the account is active
 * through _dataAccessUtil. They then hand off to private workers that talk to the device through
 * new DeviceControlClient and DeviceInformationClient instances and record it through
 * _deviceDataAccessProvider. Before a record is stored, its brand and type are derived from the
 * model name the device reports. A device counts as connected to this agent only when its cloud
 * entry names this server's host name or first resolved address, together with
 * AppDetails.PortNumber.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text.Json;
using System.Threading.Tasks;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Common.DeviceConnection;
using CloudConnectAgentApp.Common.DeviceInformation;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/")]
    public class DeviceConnectionController : Controller
    {
        /// <summary>
        /// Produces the prepared error ObjectResults that the failure branches return, so their
        /// status codes and bodies come from one place.
        /// </summary>
        private IApiResponse _errorResponse;
        private readonly ILogger _logger;
        private IDataAccessUtil _dataAccessUtil;
        private readonly IUserDataAccessProvider _userDataAccessProvider;
        private readonly IDeviceDataAccessProvider _deviceDataAccessProvider;
        /// <summary>
        /// Brand and type labels written into device records by DetermineDeviceGroup and the
        /// GetDeviceType helpers; PrinterPrefix is the character that marks a printer model token.
        /// </summary>
        private const string JALROVIK = "Jalrovik";
        private const string OLIVETTI = "OLIVETTI";
        private const string TA_UTAX = "TA_UTAX";
        private const string Printer = "Printer";
        private const string MFP = "MFP";
        private const char PrinterPrefix = 'P';

        public DeviceConnectionController(IApiResponse errorResponse, ILogger<DeviceConnectionController> logger, IDataAccessUtil dataAccessUtil, IUserDataAccessProvider userDataAccessProvider, IDeviceDataAccessProvider deviceDataAccessProvider)
        {
            _errorResponse = errorResponse;
            _logger = logger;
            _dataAccessUtil = dataAccessUtil;
            _userDataAccessProvider = userDataAccessProvider;
            _deviceDataAccessProvider = deviceDataAccessProvider;
        }

        [Authorize]
        [HttpPost("DeviceConnection")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(405, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        public async Task<ObjectResult> SetCloudInterfaceInformation([Required] string accountId, [Required] string hostname, [Required] string mode, [FromBody] DeviceConnectionRequestModel inputData)
        {
            // The body is serialized only so it can be logged; the request is logged in full
            // before any validation runs.
            string serializedInput = JsonSerializer.Serialize(inputData);
            _logger.LogInformation("Stepped in SetCloudInterfaceInformation");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("hostname: " + hostname);
            _logger.LogInformation("inputData: " + serializedInput);

            // Problem() yields a 500 problem result as a default; every branch below replaces it.
            ObjectResult response = Problem();
            // Checks run in order: missing fields, then furigana format, then account state, so a
            // malformed request never reaches the device. accountId must parse as a GUID,
            // otherwise the Guid constructor throws FormatException, which is not caught here.
            if (ContainsEmptyRequired(accountId, hostname, mode, inputData))
            {
                response = _errorResponse.ParametersMissing();
            }
            else if (!IsFuriganaHalfWidth(inputData.connectionNameFurigana) || (!string.IsNullOrEmpty(inputData.connectionNameFurigana) && !inputData.connectionNameFurigana.All(char.IsLetterOrDigit)))
            {
                // Reached when the furigana changes under half-width conversion, or is non-empty
                // and holds anything other than letters or digits; an empty furigana is judged
                // only by the half-width check.
                response = _errorResponse.IncorrectParameterFormat(ResponseMessage.FuriganaInvalidFormatResponse);
            }
            else if (_dataAccessUtil.IsUserActive(new Guid(accountId)))
            {
                response = await ProcessSetCloudInterface(accountId, hostname, mode, inputData);
            }
            else
            {
                response = _errorResponse.ActionNotAllowedResponse();
            }

            string serializedResponse = JsonSerializer.Serialize(response);
            _logger.LogInformation(serializedResponse);
            return response;
        }

        [Authorize]
        [HttpGet("DeviceConnection/ValidateFurigana")]
        [ProducesResponseType(200, Type = typeof(OkValidateFuriganaResponseModel))]
        public ObjectResult validateFuriganaFormat([Required] string furiganaName)
        {
            // Always answers 200 and carries the verdict in isValid. A name is valid only when it
            // is non-empty, identical to its half-width conversion and made solely of Unicode
            // letters or digits, so spaces and punctuation yield false.
            _logger.LogInformation("furiganaName: " + furiganaName);
            ObjectResult response = Problem();
            bool isValid = false;
            string halfWidthName = HalfFullWidth.Convert.ToHalfwidthString(furiganaName);
            if (furiganaName == halfWidthName && !string.IsNullOrEmpty(furiganaName))
            {
                if (furiganaName.All(char.IsLetterOrDigit))
                {
                    isValid = true;
                }
            }
            response = Ok(new { type = ResponseType.Ok, isValid = isValid });
            string serializedResponse = JsonSerializer.Serialize(response);
            _logger.LogInformation(serializedResponse);
            return response;
        }

        [Authorize]
        [HttpGet("DeviceConnection/Hostname")]
        [ProducesResponseType(200, Type = typeof(OkGetHostname))]
        public ObjectResult GetServerHostname()
        {
            _logger.LogInformation("Stepped in GetServerHostname");
            ObjectResult response = Problem();
            // Returns the local machine's host name; the right-hand side, which resolves that name
            // and takes its first address, is evaluated only if GetHostName yields null.
            string serverHostname = Dns.GetHostName() ?? Dns.GetHostEntryAsync(Dns.GetHostName()).Result.AddressList[0].ToString();
            response = Ok(new { type = ResponseType.Ok, hostname = serverHostname });
            string serializedResponse = JsonSerializer.Serialize(response);
            _logger.LogInformation(serializedResponse);
            return response;
        }

        [Authorize]
        [HttpPost("DeviceConnection/SetDeviceInformation")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(405, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        public async Task<ObjectResult> SetManuallyAddedDevice([Required] string accountId, [Required] string hostname, string[] discovereddevices)
        {
            _logger.LogInformation("Stepped in SetManuallyAddedDevice");
            ObjectResult response = Problem();
            if (ContainsEmptyRequired(accountId, hostname))
            {
                response = _errorResponse.ParametersMissing();
            }
            else if (_dataAccessUtil.IsUserActive(new Guid(accountId)))
            {
                // A null discovered list is refused outright; an empty array passes and simply
                // finds no duplicates.
                if (discovereddevices != null)
                {
                    // For an IP address the duplicate check uses the reverse-resolved short
                    // upper-case name, because the list holds host names; the IP itself is still
                    // what gets passed on to ProcessConnectionForAddedDevice.
                    if (IsIpAddress(hostname))
                    {
                        _logger.LogInformation("request is ip address " + hostname);
                        string requestedhostname = GetHostnameFromIpAddress(hostname);
                        if (requestedhostname == null)
                        {
                            // The reverse lookup failed, so there is no name to compare or store.
                            response = _errorResponse.BadRequestResponse();
                        }
                        else if (discovereddevices.Any(deviceHostnameInList => string.Equals(deviceHostnameInList, requestedhostname, StringComparison.OrdinalIgnoreCase)))
                        {
                            // Conflict (409) when the device is already in the caller's discovered
                            // list; the comparison ignores case, so a list entry of mfp01 matches
                            // the resolved MFP01.
                            response = Conflict(new { type = ResponseType.DuplicateEntry, message = ResponseMessage.DeviceDuplicateListResponse, hostname = requestedhostname });
                        }
                        else
                        {
                            response = await ProcessConnectionForAddedDevice(accountId, hostname);
                        }
                    }
                    else if (discovereddevices.Any(deviceHostnameInList => string.Equals(deviceHostnameInList, hostname, StringComparison.OrdinalIgnoreCase)))
                    {
                        // A plain host name is compared as given, also ignoring case.
                        response = Conflict(new { type = ResponseType.DuplicateEntry, message = ResponseMessage.DeviceDuplicateListResponse, hostname = hostname });
                    }
                    else
                    {
                        _logger.LogInformation("request is hostname " + hostname);
                        response = await ProcessConnectionForAddedDevice(accountId, hostname);
                    }
                }
                else
                {
                    response = _errorResponse.ActionNotAllowedResponse();
                }
            }
            else
            {
                response = _errorResponse.ActionNotAllowedResponse();
            }

            string serializedResponse = JsonSerializer.Serialize(response);
            _logger.LogInformation(serializedResponse);
            return response;
        }

        /// <summary>
        /// Connects the device to this agent unless it already has a cloud agent configured, and
        /// makes sure a device record exists either way. Replies 200 with connectionName, which
        /// stays empty unless the device's cloud entry points at this server and port.
        /// </summary>
        private async Task<ObjectResult> ProcessSetCloudInterface(string accountId, string hostname, string mode, DeviceConnectionRequestModel inputData)
        {
            ObjectResult response = Problem();
            string connectionName = string.Empty;
            string serverHostname = Dns.GetHostName();
            // Both the server name and its first resolved address are compared against
            // cloud_agent_host_name below. These DNS lookups sit outside the try, so a resolution
            // failure propagates to the caller.
            string iPAddress = Dns.GetHostEntry(serverHostname).AddressList[0].ToString();
            try
            {
                // Reads the device's current cloud entry and identity first, so that an already
                // configured device is not written to again.
                CLOUD_ACCESS_ACCOUNT_ENTRY pre_checked_connection = await new DeviceControlClient(hostname, _logger, _dataAccessUtil, _userDataAccessProvider).GetCloudInterfaceInformation(serverHostname);
                GetDeviceIdentificationInformationResponse pre_checked_deviceInfoResponse = await new DeviceInformationClient(hostname, _logger).GetDeviceIdentificationInformation();

                // An existing agent name means the device is already configured: nothing is sent
                // to it, and success is returned even when that agent is another server, in which
                // case connectionName stays empty.
                if (pre_checked_connection?.cloud_agent_name != null)
                {
                    if (pre_checked_connection.cloud_agent_host_name == serverHostname || pre_checked_connection.cloud_agent_host_name == iPAddress)
                    {
                        if (pre_checked_connection.cloud_agent_port_number == AppDetails.PortNumber)
                        {
                            connectionName = pre_checked_connection.cloud_agent_name;
                        }
                    }
                    ManuallyAddedDeviceModel requestedDevice = new ManuallyAddedDeviceModel();
                    CheckForHostnameIfIPAddress(hostname, requestedDevice);
                    GetServiceInformationResponse serviceInformation = await new DeviceControlClient(hostname, _logger, _dataAccessUtil, _userDataAccessProvider).GetServiceInformation();
                    // Looks up the record by the host name the device reports, falling back to the
                    // request's hostname, and inserts only when none exists, so repeated calls do
                    // not add duplicates.
                    if (_deviceDataAccessProvider.GetDeviceRecordByName(pre_checked_deviceInfoResponse.Information?.UniqueInformation?.HostName ?? hostname) == null)
                    {
                        SaveNonManuallyAddedDeviceToDB(accountId, requestedDevice, serviceInformation, pre_checked_deviceInfoResponse, hostname);
                    }
                    response = Ok(new { type = ResponseType.Ok, message = "SUCCESS".ToLower(), connectionName = connectionName });
                    return response;
                }

                // Writes the cloud interface settings; the returned status string selects the
                // response below, and null becomes a 400.
                string res = await new DeviceControlClient(hostname, _logger, _dataAccessUtil, _userDataAccessProvider).SetCloudInterfaceInformation(accountId, mode, inputData);
                if (res == null)
                {
                    response = _errorResponse.BadRequestResponse();
                }
                else if (res == "SUCCESS")
                {
                    // After success the entry is read back, so connectionName reflects what the
                    // device actually stored.
                    CLOUD_ACCESS_ACCOUNT_ENTRY connection = await new DeviceControlClient(hostname, _logger, _dataAccessUtil, _userDataAccessProvider).GetCloudInterfaceInformation(serverHostname);
                    // Here the record is looked up by the request's hostname as given, not by the
                    // name the device reports.
                    ManuallyAddedDeviceModel requestedDevice = _deviceDataAccessProvider.GetDeviceRecordByName(hostname);
                    GetDeviceIdentificationInformationResponse deviceInfoResponse = await new DeviceInformationClient(hostname, _logger).GetDeviceIdentificationInformation();
                    // If the read-back returns null, no record is touched, yet 200 is still
                    // returned.
                    if (connection != null)
                    {
                        if (connection.cloud_agent_host_name == serverHostname || connection.cloud_agent_host_name == iPAddress)
                        {
                            if (connection.cloud_agent_port_number == AppDetails.PortNumber)
                            {
                                connectionName = connection.cloud_agent_name;
                            }
                        }
                        // An existing record is marked connected; otherwise a new one is built and
                        // stored only if the service query succeeds.
                        if (requestedDevice != null)
                        {
                            UpdateManuallyAddedDevice(requestedDevice, accountId, deviceInfoResponse, hostname);
                        }
                        else
                        {
                            ManuallyAddedDeviceModel newDevice = new ManuallyAddedDeviceModel();
                            CheckForHostnameIfIPAddress(hostname, newDevice);
                            GetServiceInformationResponse serviceInformation = await new DeviceControlClient(hostname, _logger, _dataAccessUtil, _userDataAccessProvider).GetServiceInformation();
                            SaveNonManuallyAddedDeviceToDB(accountId, newDevice, serviceInformation, deviceInfoResponse, hostname);
                        }
                    }
                    response = Ok(new { type = ResponseType.Ok, message = res.ToLower(), connectionName = connectionName });
                }
                else if (res == "NOT_SUPPORTED_ERROR")
                {
                    // Status mapping: NOT_SUPPORTED_ERROR, CONNECTION_ERROR and
                    // DEEP_SLEEP_NOW_ERROR give MethodNotAllowed, INDIVIDUAL_ERROR gives the
                    // connection-limit response and INTERNAL_ERROR the busy response. Any other
                    // non-null string keeps the default 500 problem result.
                    response = _errorResponse.MethodNotAllowed();
                }
                else if (res == "CONNECTION_ERROR")
                {
                    response = _errorResponse.MethodNotAllowed();
                }
                else if (res == "INDIVIDUAL_ERROR")
                {
                    response = _errorResponse.MaximumConnectionLimitReached();
                }
                else if (res == "INTERNAL_ERROR")
                {
                    response = _errorResponse.DeviceBusyStateResponse();
                }
                else if (res == "DEEP_SLEEP_NOW_ERROR")
                {
                    response = _errorResponse.MethodNotAllowed();
                }
            }
            catch (ActionNotSupportedException)
            {
                // Only ActionNotSupportedException becomes a 400; other exceptions from the
                // clients propagate to the caller.
                response = _errorResponse.BadRequestResponse();
            }
            return response;
        }

        /// <summary>
        /// Marks an existing record as connected and refreshes its host name from the device's
        /// reported identity, keeping the request hostname when the device reports none. accountId
        /// is not used, and a null record is ignored.
        /// </summary>
        private void UpdateManuallyAddedDevice(ManuallyAddedDeviceModel manuallyAddedDeviceModel, string accountId, GetDeviceIdentificationInformationResponse deviceInfoResponse, string hostname)
        {
            if (manuallyAddedDeviceModel == null)
            {
                return;
            }
            manuallyAddedDeviceModel.is_kca_connected = true;
            manuallyAddedDeviceModel.hostname = deviceInfoResponse.Information?.UniqueInformation?.HostName ?? hostname;
            _deviceDataAccessProvider.UpdateDeviceRecord(manuallyAddedDeviceModel);
        }

        /// <summary>
        /// Inserts a record only when the service query reported SUCCESS; any other result stores
        /// nothing and signals nothing to the caller. Brand and type come from
        /// DetermineDeviceGroup, and the host name is replaced by the device-reported one before
        /// the insert.
        /// </summary>
        private void SaveNonManuallyAddedDeviceToDB(string accountId, ManuallyAddedDeviceModel requestedDevice, GetServiceInformationResponse serviceInformation, GetDeviceIdentificationInformationResponse deviceInfoResponse, string hostname)
        {
            if (serviceInformation.Result == "SUCCESS")
            {
                DetermineDeviceGroup(requestedDevice, serviceInformation);
                ManuallyAddedDeviceModel deviceToAdd = FormatDeviceToAdd(requestedDevice, accountId);
                deviceToAdd.hostname = deviceInfoResponse.Information?.UniqueInformation?.HostName ?? hostname;
                // FormatDeviceToAdd always starts the flag at false, so this path sets it after
                // the copy is made.
                deviceToAdd.is_kca_connected = true;
                _deviceDataAccessProvider.AddDeviceRecord(deviceToAdd);
            }
        }

        /// <summary>
        /// Queries a manually entered device for its model and registers it. An IP address is first
        /// turned into a short reverse-resolved name, so the record holds a host name; if that
        /// lookup fails, the record's hostname is null.
        /// </summary>
        private async Task<ObjectResult> ProcessConnectionForAddedDevice(string accountId, string hostname)
        {
            ObjectResult response = Problem();
            string serverHostname = Dns.GetHostName();
            string serverIpAddress = Dns.GetHostEntry(serverHostname).AddressList[0].ToString();
            ManuallyAddedDeviceModel requestedDevice = new ManuallyAddedDeviceModel();
            CheckForHostnameIfIPAddress(hostname, requestedDevice);
            try
            {
                GetServiceInformationResponse serviceInformation = await new DeviceControlClient(hostname, _logger, _dataAccessUtil, _userDataAccessProvider).GetServiceInformation();
                if (serviceInformation.Result == "SUCCESS")
                {
                    // A successful reply without a model name cannot be classified, so it is
                    // refused rather than stored.
                    if (string.IsNullOrEmpty(serviceInformation.ModelName))
                    {
                        response = _errorResponse.MethodNotAllowed();
                    }
                    else
                    {
                        DetermineDeviceGroup(requestedDevice, serviceInformation);
                        response = ProcessAddDeviceToDB(accountId, response, requestedDevice);
                    }
                }
                else if (serviceInformation.Result == "NOT_SUPPORTED_ERROR")
                {
                    response = _errorResponse.MethodNotAllowed();
                }
                else if (serviceInformation.Result == "CONNECTION_ERROR")
                {
                    response = _errorResponse.BadRequestResponse();
                }
                else
                {
                    response = _errorResponse.BadRequestResponse();
                }
            }
            catch (ActionNotSupportedException)
            {
                response = _errorResponse.BadRequestResponse();
            }
            return response;
        }

        /// <summary>
        /// Sets modelname, device_brand and device_type from model-name prefixes, testing the
        /// groups in order and stopping at the first match. A name that matches no prefix leaves
        /// brand and type unset, and an empty model name changes nothing. Example: CS 205c matches
        /// the first group, and its second token starts with 2, not P, so it is typed MFP.
        /// </summary>
        private static void DetermineDeviceGroup(ManuallyAddedDeviceModel requestedDevice, GetServiceInformationResponse serviceInformation)
        {
            if (!string.IsNullOrEmpty(serviceInformation.ModelName))
            {
                requestedDevice.modelname = serviceInformation.ModelName;
                string modelName = requestedDevice.modelname;
                char firstChar = serviceInformation.ModelName[0];
                // Order settles overlapping prefixes: PA is claimed here before the later P
                // checks, and PG falls to the second group.
                if (modelName.StartsWith("KM-") || modelName.StartsWith("TASKalfa") || modelName.StartsWith("ECOSYS") || modelName.StartsWith("CS") || modelName.StartsWith("FS") || modelName.StartsWith("LS") || modelName.StartsWith("PA") || modelName.StartsWith("MA"))
                {
                    requestedDevice.device_brand = JALROVIK;
                    requestedDevice.device_type = GetDeviceTypeKM(modelName);
                    return;
                }
                if (modelName.StartsWith("d-Color") || modelName.StartsWith("d-COLOR") || modelName.StartsWith("PG") || modelName.StartsWith("d-Copia") || modelName.StartsWith("d-COPIA"))
                {
                    requestedDevice.device_brand = OLIVETTI;
                    requestedDevice.device_type = GetDeviceTypeOLIVETTI(modelName);
                    return;
                }
                // Names beginning with a digit land here too; for example 2500ci has no space and
                // a leading digit, so GetDeviceTypeTAUTAX returns MFP.
                if (modelName.StartsWith("CD") || modelName.StartsWith("DC") || modelName.StartsWith("LP") || modelName.StartsWith("CLP") || modelName.StartsWith("P-") || char.IsNumber(modelName[0]))
                {
                    requestedDevice.device_brand = TA_UTAX;
                    requestedDevice.device_type = GetDeviceTypeTAUTAX(modelName);
                    return;
                }
                // Last case: P followed by a digit, as in P4035, which GetDeviceTypeTAUTAX types
                // as Printer because [0] is P and [1] is a digit.
                if (firstChar == PrinterPrefix && modelName.Length > 1 && char.IsNumber(modelName[1]))
                {
                    requestedDevice.device_brand = TA_UTAX;
                    requestedDevice.device_type = GetDeviceTypeTAUTAX(modelName);
                }
            }
        }

        /// <summary>
        /// Returns the stored record when one already has exactly the same host name
        /// (case-sensitive ==), without writing; otherwise inserts a new one whose is_kca_connected
        /// reflects a live check. Both paths reply 200 with DeviceAddedSuccessfully and the device
        /// details, always replacing the incoming response argument.
        /// </summary>
        private ObjectResult ProcessAddDeviceToDB(string accountId, ObjectResult response, ManuallyAddedDeviceModel requestedDevice)
        {
            List<ManuallyAddedDeviceModel> deviceRecords = _deviceDataAccessProvider.GetDeviceRecords();
            ManuallyAddedDeviceModel existingDevice = deviceRecords.FirstOrDefault(d => d.hostname == requestedDevice.hostname);
            if (existingDevice != null)
            {
                // The async connection check runs on the thread pool and is waited on
                // synchronously, since this method is not async.
                Tuple<bool, string> connectionInfo = Task.Run(() => GetDeviceConnectionInformationAsync(existingDevice.hostname)).Result;
                bool isConnected = connectionInfo.Item1;
                string connectionName = connectionInfo.Item2;
                DiscoveredDeviceModel deviceResponse = FormatDeviceResponse(existingDevice, isConnected, connectionName);
                response = Ok(new { type = ResponseType.Ok, message = ResponseMessage.DeviceAddedSuccessfully, data = deviceResponse });
            }
            else
            {
                ManuallyAddedDeviceModel deviceToAdd = FormatDeviceToAdd(requestedDevice, accountId);
                Tuple<bool, string> connectionInfo = Task.Run(() => GetDeviceConnectionInformationAsync(deviceToAdd.hostname)).Result;
                bool isConnected = connectionInfo.Item1;
                string connectionName = connectionInfo.Item2;
                deviceToAdd.is_kca_connected = isConnected;
                _deviceDataAccessProvider.AddDeviceRecord(deviceToAdd);
                // The reply is built from requestedDevice, which holds the same model, host, brand
                // and type as the stored copy.
                DiscoveredDeviceModel deviceResponse = FormatDeviceResponse(requestedDevice, isConnected, connectionName);
                response = Ok(new { type = ResponseType.Ok, message = ResponseMessage.DeviceAddedSuccessfully, data = deviceResponse });
            }
            return response;
        }

        /// <summary>
        /// Stores either the given host name or, for an IP address, its reverse-resolved short
        /// upper-case name, which is null when the lookup fails.
        /// </summary>
        private void CheckForHostnameIfIPAddress(string hostname, ManuallyAddedDeviceModel requestedDevice)
        {
            if (IsIpAddress(hostname))
            {
                requestedDevice.hostname = GetHostnameFromIpAddress(hostname);
                return;
            }
            requestedDevice.hostname = hostname;
        }

        /// <summary>
        /// IPAddress.TryParse accepts IPv4 and IPv6 text, including shorthand IPv4 forms such as a
        /// bare number, so a purely numeric host name is treated as an address.
        /// </summary>
        private bool IsIpAddress(string input)
        {
            return IPAddress.TryParse(input, out _);
        }

        /// <summary>
        /// Reverse-resolves an address and keeps the first label of the returned name in upper
        /// case, so host.domain.tld becomes HOST. Any lookup failure yields null, which
        /// SetManuallyAddedDevice turns into a 400.
        /// </summary>
        private static string GetHostnameFromIpAddress(string ipAddress)
        {
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(ipAddress);
                string[] parts = hostEntry.HostName.Split('.');
                string hostname = parts[0];
                hostname = hostname.ToUpper();
                return hostname;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies the four descriptive fields into a fresh record stamped with the creator's
        /// account GUID and the local creation time; is_kca_connected starts false for callers to
        /// set.
        /// </summary>
        private static ManuallyAddedDeviceModel FormatDeviceToAdd(ManuallyAddedDeviceModel requestedDevice, string accountId)
        {
            return new ManuallyAddedDeviceModel
            {
                modelname = requestedDevice.modelname,
                hostname = requestedDevice.hostname,
                device_brand = requestedDevice.device_brand,
                device_type = requestedDevice.device_type,
                created_by = new Guid(accountId),
                created_on = DateTime.Now,
                is_kca_connected = false
            };
        }

        /// <summary>
        /// Builds the API view of a record. The IP address is resolved from hostname at call time
        /// using only the first address, and IsDBRecord is always true.
        /// </summary>
        private static DiscoveredDeviceModel FormatDeviceResponse(ManuallyAddedDeviceModel requestedDevice, bool isconnected, string connectionname)
        {
            return new DiscoveredDeviceModel
            {
                ModelName = requestedDevice.modelname,
                IPAddress = Dns.GetHostEntry(requestedDevice.hostname).AddressList[0].ToString(),
                HostName = requestedDevice.hostname,
                DeviceBrand = requestedDevice.device_brand,
                DeviceType = requestedDevice.device_type,
                DeviceConnection = connectionname,
                IsConnected = isconnected,
                IsDBRecord = true
            };
        }

        /// <summary>
        /// Overload for the cloud connection request: connectionName inside the body is required
        /// along with the three query values.
        /// </summary>
        private bool ContainsEmptyRequired(string accountID, string hostname, string mode, DeviceConnectionRequestModel inputData)
        {
            bool isEmpty = false;
            if (string.IsNullOrEmpty(accountID) || string.IsNullOrEmpty(hostname) || string.IsNullOrEmpty(mode) || string.IsNullOrEmpty(inputData.connectionName))
            {
                isEmpty = true;
            }
            return isEmpty;
        }

        /// <summary>
        /// True when half-width conversion leaves the text unchanged, meaning it holds nothing the
        /// converter would alter.
        /// </summary>
        private bool IsFuriganaHalfWidth(string furiganaName)
        {
            bool isHalfWidth = false;
            string halfWidthName = HalfFullWidth.Convert.ToHalfwidthString(furiganaName);
            if (furiganaName == halfWidthName)
            {
                isHalfWidth = true;
            }
            return isHalfWidth;
        }

        /// <summary>
        /// Overload used by SetManuallyAddedDevice, which has no body to check.
        /// </summary>
        private bool ContainsEmptyRequired(string accountID, string hostname)
        {
            bool isEmpty = false;
            if (string.IsNullOrEmpty(accountID) || string.IsNullOrEmpty(hostname))
            {
                isEmpty = true;
            }
            return isEmpty;
        }

        /// <summary>
        /// Types a model by its second space-separated token: a leading P means Printer, anything
        /// else MFP. The name is trimmed first, so trailing spaces alone do not count as a
        /// separator, and a name with no inner space gives an empty type. Example: CS P3145 yields
        /// Printer.
        /// </summary>
        private static string GetDeviceTypeKM(string deviceModelName)
        {
            string deviceType = string.Empty;
            if (deviceModelName.Trim().Contains(' '))
            {
                string modelSuffix = deviceModelName.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1];
                deviceType = modelSuffix[0] == PrinterPrefix ? Printer : MFP;
            }
            return deviceType;
        }

        /// <summary>
        /// Any PG model is a printer; other names follow the same second-token rule as
        /// GetDeviceTypeKM, and a name with no inner space gives an empty type.
        /// </summary>
        private static string GetDeviceTypeOLIVETTI(string deviceModelName)
        {
            string deviceType = string.Empty;
            if (deviceModelName.StartsWith("PG"))
            {
                deviceType = Printer;
            }
            else if (deviceModelName.Trim().Contains(' '))
            {
                string modelSuffix = deviceModelName.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1];
                deviceType = modelSuffix[0] == PrinterPrefix ? Printer : MFP;
            }
            return deviceType;
        }

        /// <summary>
        /// Here the second token must equal Printer exactly (case-sensitive) to be a printer, and
        /// any other second token gives MFP. Without a space, a leading digit means MFP, P followed
        /// by a digit means Printer, and anything else stays empty. Split(' ') keeps empty entries,
        /// so a double space makes the second token empty and the result MFP.
        /// </summary>
        private static string GetDeviceTypeTAUTAX(string deviceModelName)
        {
            string deviceType = string.Empty;
            if (deviceModelName.Contains(' '))
            {
                string modelSuffix = deviceModelName.Split(' ')[1];
                deviceType = modelSuffix.Equals(Printer) ? Printer : MFP;
            }
            else if (char.IsNumber(deviceModelName[0]))
            {
                deviceType = MFP;
            }
            else if (deviceModelName[0] == PrinterPrefix && deviceModelName.Length > 1 && char.IsNumber(deviceModelName[1]))
            {
                deviceType = Printer;
            }
            return deviceType;
        }

        /// <summary>
        /// Reports whether the device's cloud entry points at this server. The agent host must
        /// equal this machine's name or first resolved address, and the port must equal
        /// AppDetails.PortNumber; only then is the agent name returned. Any exception from the
        /// device query is logged and gives (false, empty).
        /// </summary>
        private async Task<Tuple<bool, string>> GetDeviceConnectionInformationAsync(string deviceHostname)
        {
            bool result = false;
            string connectionName = string.Empty;
            string hostname = Dns.GetHostName();
            // This DNS lookup sits outside the try, so its failure propagates rather than yielding
            // false.
            string iPAddress = Dns.GetHostEntry(hostname).AddressList[0].ToString();
            try
            {
                CLOUD_ACCESS_ACCOUNT_ENTRY connection = await new DeviceControlClient(deviceHostname, _logger, _dataAccessUtil, _userDataAccessProvider).GetCloudInterfaceInformation(hostname);
                if (connection != null)
                {
                    if (connection.cloud_agent_host_name == hostname || connection.cloud_agent_host_name == iPAddress)
                    {
                        if (connection.cloud_agent_port_number == AppDetails.PortNumber)
                        {
                            connectionName = connection.cloud_agent_name;
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogInformation("Exception: " + e.StackTrace);
                result = false;
            }
            return Tuple.Create(result, connectionName);
        }
    }
}
