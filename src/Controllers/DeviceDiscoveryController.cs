/*
 * Serves an authorized GET endpoint that lists printers and MFPs by combining devices stored in
 * the database with devices found by a network scan. Stored devices are pinged first. Reachable
 * ones are asked for their cloud connection, saved back with that state and sorted connected
 * first. Unless only stored devices are requested and some answer, a scan with default
 * SNMPSettings follows, and the setup file found on disk picks the KM or OEM prefix rules that set
 * each scanned device's brand and type. New scan results are appended to the stored list,
 * deduplicated by host name and returned along with whether stored records were present.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Text.Json;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models; 

using Columbus;
using Columbus.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/")]
    public class DeviceDiscoveryController : Controller
    {
        private IApiResponse _errorResponse;
        private readonly ILogger _logger;
        private IDataAccessUtil _dataAccessUtil;
        private readonly IUserDataAccessProvider _userDataAccessProvider;
        private readonly IDeviceDataAccessProvider _deviceDataAccessProvider;
        /// <summary>
        /// Brand names written into DeviceBrand. ProcessDeviceInfo switches on these same values,
        /// so changing one changes both the response text and which type rule is applied.
        /// </summary>
        private const string JALROVIK = "Jalrovik";
        private const string OLIVETTI = "OLIVETTI";
        private const string TA_UTAX = "TA_UTAX";
        /// <summary>
        /// DeviceType values returned for scanned devices.
        /// </summary>
        private const string Printer = "Printer";
        private const string MFP = "MFP";
        /// <summary>
        /// Leading character that marks a printer model code, such as the P of P2000.
        /// </summary>
        private const char PrinterPrefix = 'P';
        /// <summary>
        /// Setup file paths, refilled from Pathfinder on every network discovery. The KM path is
        /// checked before the OEM one.
        /// </summary>
        private string PathKM = string.Empty;

        private string PathOEM = string.Empty;

        public DeviceDiscoveryController(IApiResponse errorResponse, ILogger<DeviceDiscoveryController> logger, IDataAccessUtil 
                                        dataAccessUtil, IUserDataAccessProvider userDataAccessProvider, IDeviceDataAccessProvider deviceDataAccessProvider)
        {
            _errorResponse = errorResponse;
            _logger = logger;
            _dataAccessUtil = dataAccessUtil;
            _userDataAccessProvider = userDataAccessProvider;
            _deviceDataAccessProvider = deviceDataAccessProvider;
        }

        [Authorize]
        [HttpGet("DeviceDiscovery")]
        [Consumes("application/json")]
        [ProducesResponseType(statusCode: 200, Type = typeof(OkDeviceDiscoveryResponseModel))]
        [ProducesResponseType(statusCode: 401, Type = typeof(GenericApiResponseModel))]
        public async Task<ActionResult> DiscoverSNMPv2Devices(int? type = (int)DeviceList.All)
        {
            _logger.LogInformation("Stepped in DiscoverSNMPv2Devices");
            // Starts as a 500 problem result, so a path that assigns nothing still returns an
            // error.
            ActionResult response = Problem();

            try
            {
                // Runs on every request, including scans, because the scan merges its results into
                // this list.
                List<DiscoveredDeviceModel> manuallyAddedDevices = await GetManuallyAddedDevicesFromDB();
                if (type == (int)DeviceList.ManuallyAdded && manuallyAddedDevices.Count != 0)
                {
                    response = Ok(new
                    {
                        ResponseType = ResponseType.Ok,
                        ResponseCount = manuallyAddedDevices.Count,
                        Devices = manuallyAddedDevices.DistinctBy(device => device.HostName),
                        DatabaseRecord = true
                    });
                }
                else
                {
                    response = await DiscoverNetworkDevices(manuallyAddedDevices);
                }
                
            }
            catch (Exception e)
            {
                // Any exception, including DNS failures from the stored-device step, ends in a 500
                // problem response.
                _logger.LogInformation(e.Message);
                response = Problem();
            }
            // Serializes the result object so the returned payload appears in the log.
            var jsonMessage = JsonSerializer.Serialize(response);
            _logger.LogInformation(jsonMessage);
            return response;
        }

        /// <summary>
        /// The result stays a 500 problem when neither setup file exists, even though the scan has
        /// already run.
        /// </summary>
        private async Task<ActionResult> DiscoverNetworkDevices(List<DiscoveredDeviceModel> manuallyAddedDevices)
        {
            ActionResult response = Problem();
            var snmpSettings = new SNMPSettings();
            var deviceDiscoverer = new DeviceDiscoverer();
            var cancellationToken = new CancellationTokenSource();

            var pathFinder = new Pathfinder();
            var result = pathFinder.GetSetupIniPath();
            PathKM = result.Item1;
            PathOEM = result.Item2;
            
            // Collects the whole asynchronous scan into a list before any filtering.
            var devices = await deviceDiscoverer.GetNetworkDevices(snmpSettings, cancellationToken.Token).ToListAsync();

            // The KM file wins when both files are present.
            if (System.IO.File.Exists(PathKM))
            {
                response = FilterKMDevices(devices, manuallyAddedDevices);
            }
            else if (System.IO.File.Exists(PathOEM))
            {
                response = FilterOEMDevices(devices, manuallyAddedDevices);
            }

            return response;
        }

        /// <summary>
        /// Returns only stored devices that answer a ping, each with its connection state written
        /// back to the database before it is formatted.
        /// </summary>
        private async Task<List<DiscoveredDeviceModel>> GetManuallyAddedDevicesFromDB()
        {
            var discoveredDeviceModels = new List<DiscoveredDeviceModel>();
            var DeviceFromDB = _deviceDataAccessProvider.GetDeviceRecords();
            if (DeviceFromDB != null)
            {
                foreach (var device in DeviceFromDB)
                {
                    // PingHostname returns the status name, so only the exact text Success counts
                    // as reachable. Timeouts and exception text both leave the device out.
                    if (PingHostname(device.hostname) == "Success")
                    {
                        // Deconstructs the Tuple returned by GetDeviceConnectionInformation into
                        // its two items.
                        var (isRendalixConnectedInformation, connectionName) = await GetDeviceConnectionInformation(device.hostname);
                        device.is_kca_connected = isRendalixConnectedInformation;
                        _deviceDataAccessProvider.UpdateDeviceRecord(device);
                        discoveredDeviceModels.Add(FormatDeviceFromDB(device, isRendalixConnectedInformation, connectionName));
                    }
                    else
                    {
                        _logger.LogInformation("There was an error when trying to communicate with the added devices");
                    }
                }
            }

            if (discoveredDeviceModels.Count != 0)
            {
                // Descending order on the bool puts connected devices (true) before unconnected
                // ones.
                discoveredDeviceModels = discoveredDeviceModels.OrderByDescending(o => o.IsConnected).ToList();
            }

            return discoveredDeviceModels;
        }

        /// <summary>
        /// Sends one synchronous ping per call, so stored devices are checked one after another. On
        /// an exception, the full exception text is returned instead of a status name.
        /// </summary>
        private string PingHostname(string hostname)
        {
            _logger.LogInformation("stepped into PingHostname");
            string pingResult = string.Empty;

            try
            {
                using Ping p = new Ping();
                PingReply reply = p.Send(hostname);
                pingResult = reply.Status.ToString();
            }
            catch (Exception e)
            {
                pingResult = e.ToString();
                _logger.LogInformation(e.ToString());
            }
            return pingResult;
        }

        /// <summary>
        /// discoveredDeviceInfo is the stored list and is appended to in place. isDB is read before
        /// any append, so it reports only stored records.
        /// </summary>
        private ActionResult FilterKMDevices(List<NetworkDeviceInfo> discoveredDevice, List<DiscoveredDeviceModel> discoveredDeviceInfo)
        {
            string devicetype = "";
            string devicebrand = "";

            var isDB = discoveredDeviceInfo.Count > 0;

            foreach (var device in discoveredDevice)
            {
                // A scanned device whose IP is already in the list, whether stored or appended
                // earlier in this loop, is not added again.
                var exists = discoveredDeviceInfo.FirstOrDefault(i => i.IPAddress == device.IPAddress);
                // Brand matching is by model-name prefix. Any KM match gets the JALROVIK brand, and
                // devices that match no prefix are left out of the response.
                if (FilterDeviceDiscovery.kmDevices.Any(prefix => device.ModelName.StartsWith(prefix)) == true && exists == null)
                {
                    devicebrand = JALROVIK;
                    devicetype = ProcessDeviceInfo(discoveredDeviceInfo, string.Empty, devicebrand, device);
                }

            }
            // DistinctBy keeps the first entry per host name, so stored entries, which come first,
            // win over scanned ones with the same host name.
            return Ok(new
            {
                ResponseType = ResponseType.Ok,
                ResponseCount = discoveredDeviceInfo.Count,
                Devices = discoveredDeviceInfo.DistinctBy(device => device.HostName),
                DatabaseRecord = isDB
            });
        }

        /// <summary>
        /// Same merge as FilterKMDevices, but using the OLIVETTI and TA_UTAX prefix rules.
        /// </summary>
        private ActionResult FilterOEMDevices(List<NetworkDeviceInfo> discoveredDevice, List<DiscoveredDeviceModel> discoveredDeviceInfo)
        {
            string devicetype = "";
            string devicebrand = "";

            var isDB = discoveredDeviceInfo.Count > 0;

            foreach (var device in discoveredDevice)
            {
               var exists = discoveredDeviceInfo.FirstOrDefault(i => i.IPAddress == device.IPAddress);
                // Using '\0' for an empty model name keeps the first-character tests below from
                // matching.
                var modelPrefix = device.ModelName.Length > 0 ? device.ModelName[0] : '\0';

                // Olivetti prefixes are tried first. A device whose IP is already listed fails
                // this test and the next one, so it reaches continue.
                if (FilterDeviceDiscovery.oemOlivettiDevices.Any(prefix => device.ModelName.StartsWith(prefix)) == true && exists == null)
                {
                    
                    devicebrand = OLIVETTI;
                }
                else if ((FilterDeviceDiscovery.oemTaTuxDevices.Any(prefix => device.ModelName.StartsWith(prefix)) == true || 
                        (device.ModelName.Length > 0 && char.IsNumber(modelPrefix)) || 
                        (device.ModelName.Length > 1 && modelPrefix == PrinterPrefix && char.IsNumber(device.ModelName[1]))) && exists == null)
                {
                    // Besides the listed prefixes, TA_UTAX takes names starting with a digit, such
                    // as 2500X, or with P and then a digit, such as P3000.
                    devicebrand = TA_UTAX;
                }
                else
                {
                    // Models that match no rule are left out of the response.
                    continue;
                }
                // Each device's type starts empty, so a model that matches no type rule gets no
                // type rather than that of the previously processed device.
                devicetype = ProcessDeviceInfo(discoveredDeviceInfo, string.Empty, devicebrand, device);
            }
            return Ok(new
            {
                ResponseType = ResponseType.Ok,
                ResponseCount = discoveredDeviceInfo.Count,
                Devices = discoveredDeviceInfo.DistinctBy(device => device.HostName),
                DatabaseRecord = isDB
            });
        }

        /// <summary>
        /// Chooses the type rule by brand, adds the formatted device to the shared list with
        /// IsConnected false and no connection name, and returns the type. A brand outside the
        /// three cases keeps the incoming type.
        /// </summary>
        private static string ProcessDeviceInfo(List<DiscoveredDeviceModel> discoveredDeviceInfo, string devicetype, string devicebrand, NetworkDeviceInfo device)
        {
            switch (devicebrand)
            {
                case JALROVIK:
                    devicetype = GetDeviceTypeKM(devicetype, device);
                    break;
                
                case OLIVETTI:
                    devicetype = GetDeviceTypeOLIVETTI(devicetype, device);
                    break;
                case TA_UTAX:
                    devicetype = GetDeviceTypeTAUTAX(devicetype, device);
                    break;
            }           

            // add to list
            discoveredDeviceInfo.Add(FormatDeviceDiscovered(devicetype, devicebrand, device, false, string.Empty));
            return devicetype;
        }

        private static string GetDeviceTypeKM(string devicetype, NetworkDeviceInfo device)
        {
            // Type comes from the second space-separated token. For "TASKalfa P4000", "P4000"
            // starts with 'P' and gives Printer, any other leading character gives MFP, and a name
            // without a space between words keeps the incoming type.
            if (device.ModelName.Trim().Contains(' '))
            {
                // RemoveEmptyEntries skips repeated spaces, so "X  P2000" still yields P2000 as
                // the second token.
                string modelCode = device.ModelName.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1];
                devicetype = modelCode[0] == PrinterPrefix ?
                            Printer :
                            MFP;
            }

            return devicetype;
        }

        private static string GetDeviceTypeOLIVETTI(string devicetype, NetworkDeviceInfo device)
        {
            // The PG prefix is checked first and gives Printer whatever follows. For example, PG
            // 2000 gives Printer, while X 3000 falls to the second-token rule and gives MFP.
            if (device.ModelName.StartsWith("PG"))
            {
                devicetype = Printer;
            }
            else if (device.ModelName.Trim().Contains(' '))
            {
                string modelCode = device.ModelName.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1];
                devicetype = modelCode[0] == PrinterPrefix ?
                            Printer :
                            MFP;
            }

            return devicetype;
        }

        private static string GetDeviceTypeTAUTAX(string devicetype, NetworkDeviceInfo device)
        {
            if (device.ModelName.Contains(' '))
            {
                // Only a second token exactly equal to Printer gives Printer, so X 500 gives MFP.
                // This split keeps empty entries, so a double or trailing space yields an empty
                // second token and therefore MFP.
                string modelCode = device.ModelName.Split(' ')[1];
                devicetype = modelCode.Equals(Printer) ?
                            Printer :
                            MFP;
            }
            else if (char.IsNumber(device.ModelName[0]))
            {
                // A name without a space that starts with a digit, such as 2500X, is an MFP.
                devicetype = MFP;
            }
            else if (device.ModelName[0] == PrinterPrefix && device.ModelName.Length > 1 && char.IsNumber(device.ModelName[1]))
            {
                // P followed by a digit, such as P3000, is a Printer. A name that matches none of
                // these branches keeps the incoming type.
                devicetype = Printer;
            }

            return devicetype;
        }

        /// <summary>
        /// Builds the response entry for a scanned device. Callers here always pass false and an
        /// empty connection name.
        /// </summary>
        private static DiscoveredDeviceModel FormatDeviceDiscovered(string devicetype, string devicebrand, NetworkDeviceInfo device, bool isconnected, string connectionName)
        {
            return new DiscoveredDeviceModel()
            {
                ModelName = device.ModelName,
                IPAddress = device.IPAddress,
                HostName = device.HostName,
                DeviceBrand = devicebrand,
                DeviceType = devicetype,
                DeviceConnection = connectionName,
                IsConnected = isconnected,
                IsDBRecord = false
            };
        }

        /// <summary>
        /// Builds the entry for a stored device by resolving its host name through DNS and taking
        /// the first address as IPAddress. A failed lookup or an empty address list throws out to
        /// DiscoverSNMPv2Devices, which then returns a problem result.
        /// </summary>
        private static DiscoveredDeviceModel FormatDeviceFromDB(ManuallyAddedDeviceModel device, bool isconnected, string connectionName)
        {
            return new DiscoveredDeviceModel()
            {
                ModelName = device.modelname,
                IPAddress = Dns.GetHostEntry(device.hostname).AddressList[0].ToString(),
                HostName = device.hostname,
                DeviceBrand = device.device_brand,
                DeviceType = device.device_type,
                DeviceConnection = connectionName,
                IsConnected = isconnected,
                IsDBRecord = true
            };
        }

        //Function call to communicate with MFP/Printer and get the Connection Information        
        /* Connection Status & Connection Name actually represents a single scenario */
        private async Task<Tuple<bool, string>> GetDeviceConnectionInformation(string deviceHostname)
        {
            var isRENDALIXConnected = false;
            var connectionName = string.Empty;
            // The local name and first local address are resolved outside the try, so a DNS
            // failure here propagates to the caller instead of being caught below.
            var localHostName = Dns.GetHostName();
            var localIpAddress = Dns.GetHostEntry(localHostName).AddressList[0].ToString();
            try
            {
                var deviceControlClient = new CloudConnectAgentApp.Common.DeviceConnection.DeviceControlClient(deviceHostname, _logger, _dataAccessUtil, _userDataAccessProvider);
                // The device is queried with this machine's host name.
                var result = await deviceControlClient.GetCloudInterfaceInformation(localHostName);

                if (result != null)
                {
                    // Connected only when the device reports this machine by name or by first
                    // address and the agent port equals AppDetails.PortNumber. A matching host
                    // with another port leaves false and an empty name.
                    if (result.cloud_agent_host_name == localHostName || result.cloud_agent_host_name == localIpAddress)
                    {
                        if (result.cloud_agent_port_number == AppDetails.PortNumber)
                        {
                            connectionName = result.cloud_agent_name;
                            isRENDALIXConnected = true;
                        }
                    }
                    else
                    {
                        isRENDALIXConnected = false;
                    }
                }
            }

            catch (Exception e)
            {
                // Any failure in talking to the device counts as not connected rather than failing
                // the whole listing.
                _logger.LogInformation("Exception: " + e.StackTrace);
                isRENDALIXConnected = false;
            }
            return Tuple.Create(isRENDALIXConnected, connectionName);
        }
    }
}
