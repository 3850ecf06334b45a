/*
 * Serves HTTP endpoints that read and update the single stored setup record, whose setup_access
 * value marks the current setup step. A separate endpoint reports installer admin mode once a
 * setup ini file with an admin-mode entry is found. A read may advance the record: if it sits at
 * the proxy step and no proxy is detected, it is moved to the printer-connection step and saved
 * before it is returned. An update checks that the account id is a GUID and setupAccess is an
 * integer, then overwrites the access value, modifier and timestamp on the fetched record. Read
 * responses also carry picker identifiers from configuration, encrypted on each request.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.DataAccess;
using System.ComponentModel.DataAnnotations;
using CloudConnectAgentApp.Common;
#pragma warning disable CS1591

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/")]
    public class SetupPropertyController : Controller
    {
        private readonly ILogger _logger;
        private IApiResponse _errorResponse;
        private IDataAccessUtil _dataAccessUtil;
        private readonly string _clientId;
        private readonly string _appId;
        /// <summary>
        /// Created per controller instance rather than injected, and used only by the GET path to
        /// detect a proxy environment.
        /// </summary>
        private ProxyService _proxyService = new ProxyService();
        private readonly ISetupPropertyDataAccessProvider _setupPropertyDataAccessProvider;
        /// <summary>
        /// Compared against setup_access; a record at this step with no proxy detected is moved to
        /// the step below.
        /// </summary>
        private readonly int _proxySettingStepNumber = 2;
        private readonly int _printerConnectionStepNumber = 3;
        /// <summary>
        /// Constructor setting the description of setupPropertyController
        /// </summary>
        /// <param name="setupPropertyDataAccessProvider"></param>
        /// <param name="logger"></param>
        /// <param name="errorResponse"></param>
        /// <param name="dataAccessUtil"></param>
        /// <param name="configuration"></param>
        public SetupPropertyController(ISetupPropertyDataAccessProvider setupPropertyDataAccessProvider,
                                        ILogger<SetupPropertyController> logger,
                                        IApiResponse errorResponse,
                                        IDataAccessUtil dataAccessUtil,
                                        IConfiguration configuration)
        {
            _setupPropertyDataAccessProvider = setupPropertyDataAccessProvider;
            _logger = logger;
            _errorResponse = errorResponse;
            _dataAccessUtil = dataAccessUtil;
            // Read once per controller instance; the ! only silences nullable warnings, so a
            // missing key still leaves null here.
            _clientId = configuration["GooglePickerKeys:ClientId"]!;
            _appId = configuration["GooglePickerKeys:AppId"]!;
        }

        /// <summary>
        /// API endpoint to get the Setup Property
        /// </summary>
        /// <returns>Returns HTTP Status Code of 200 (Success) if the request has a success execution; Otherwise 404 (Not found)</returns>
        /// <remarks>
        /// See <see cref="OkSetupPropertyResponseModel"/>
        /// </remarks>
        // GET: <SetupPropertyController>
        [HttpGet("SetupProperty")]
        [ProducesResponseType(200, Type = typeof(OkSetupPropertyResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        public IActionResult GetSetupPropertyController()
        {
            _logger.LogInformation("Stepped in GetSetupPropertyController method.");
            return GetSetupPropertyAction();
        }

        /// <summary>
        /// API endpoint to update the Setup Property
        /// </summary>
        /// <param name="accountId">Installed user account ID that is requesting to update the setup property</param>
        /// <param name="setupRequestModel">Requested model related to setup property"</param>
        /// <returns>Returns HTTP Status Code of 200 (Success) if the request has a success execution; Otherwise 404 (Not found), 400 (Bad Request)</returns>
        /// <remarks>
        /// Sample request:     
        ///        {      
        ///        "setupAccess":"2"       
        ///        }
        /// </remarks>
        // Task 964884-2 & 964884-3 Update setup Property API
        // PUT /setupproperty/{accountId} -> To update the setup index, for now setup_access
        // Modifier will be account id 
        [Authorize]
        [HttpPut("SetupProperty/{accountId}")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        public IActionResult UpdateSetupPropertyController([Required] string accountId, [FromBody] SetupPropertyRequestModel setupRequestModel)
        {
            // The body is serialized for logging before any validation, so invalid requests are
            // logged too.
            string requestJson = System.Text.Json.JsonSerializer.Serialize(setupRequestModel);
            _logger.LogInformation("Stepped in UpdateSetupPropertyController method.");
            _logger.LogInformation("setupRequestMode: " + requestJson);
            // Placeholder only; both branches below replace it.
            IActionResult setupPropertyResponse = this.Problem();

            // Both values must parse or the request is rejected, e.g. setupAccess "two" gives the
            // invalid-parameters response. The parsed results are discarded and parsed again
            // later, so this check is what keeps those later parses from throwing. No range is
            // checked, so any integer such as "-5" passes.
            if (Guid.TryParse(accountId, out _) && int.TryParse(setupRequestModel.setupAccess, out _))
            {
                setupPropertyResponse = UpdateSetupPropertyAction(accountId, setupRequestModel.setupAccess);
            }
            else
            {
                setupPropertyResponse = _errorResponse.InvalidRequestParameters();
            }
            // Serializes the result object itself for logging, not just the response body.
            var response = System.Text.Json.JsonSerializer.Serialize(setupPropertyResponse);
            _logger.LogInformation(response);
            return setupPropertyResponse;
        }

        [Authorize]
        [HttpGet("SetupProperty/Mode")]
        [ProducesResponseType(200, Type = typeof(OkCloudInterfaceSetupIniResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        public ObjectResult GetModeFromIni()
        {
            _logger.LogInformation("Stepped in GetModeFromIni method.");
            ObjectResult installerModeResponse = this.Problem();
            Pathfinder pathFinder = new Pathfinder();
            // Looks in both the Program Files and Program Files (x86) setup ini locations, and
            // returns not found only when the admin-mode key is empty or missing in both.
            if ((string.IsNullOrEmpty(new IniReader(pathFinder.GetSetupIniPath().programFiles)
                                    .ReadContent(SetupIniConstants.AdminModeKey, SetupIniConstants.InstallSettings))) &&
                (string.IsNullOrEmpty(new IniReader(pathFinder.GetSetupIniPath().programFilesx86)
                                    .ReadContent(SetupIniConstants.AdminModeKey, SetupIniConstants.InstallSettings))))
            {
                installerModeResponse = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            else
            {
                // The ini values only decide whether the call succeeds; the adminMode reported
                // comes from the data-access utility.
                installerModeResponse = Ok(new { status = ResponseType.Ok, adminMode = _dataAccessUtil.IsAppAdminMode() });
            }
            var response = System.Text.Json.JsonSerializer.Serialize(installerModeResponse);
            _logger.LogInformation(response);
            return installerModeResponse;
        }

        private IActionResult UpdateSetupPropertyAction(string accountId, string setupAccess)
        {
            _logger.LogInformation("Stepped in UpdateSetupPropertyAction method.");
            ActionResult setupPropertyResponse = this.Problem();
            // Without a stored record nothing is written and not found is returned.
            SetupPropertyModel setupProperty = _setupPropertyDataAccessProvider.GetSetupPropertySingleRecord();
            if (setupProperty == null)
            {
                setupPropertyResponse = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                return setupPropertyResponse;
            }
            // The fetched record is changed in place and then saved as a whole, so its other
            // fields keep their stored values.
            SetupPropertyModel updatedModel = FormatSetupPropertyFromRequest(accountId, setupAccess, setupProperty);
            _setupPropertyDataAccessProvider.UpdateSetupPropertyRecord(updatedModel);
            setupPropertyResponse = Ok(new { status = ResponseType.Ok, message = ResponseMessage.UpdateSetupPropertySucess });
            return setupPropertyResponse;
        }

        private SetupPropertyModel FormatSetupPropertyFromRequest(string modifier, string setupAccess, SetupPropertyModel dbModel)
        {
            // Cannot throw because the caller already checked both values, e.g. "2" becomes 2 and
            // the GUID string becomes the modifier.
            dbModel.setup_access = Int32.Parse(setupAccess);
            dbModel.modified_by = new Guid(modifier);
            // The timestamp is set in UTC, whatever the server's time zone.
            dbModel.modified_on = DateTime.UtcNow;
            return dbModel;
        }

        private IActionResult GetSetupPropertyAction()
        {
            _logger.LogInformation("Stepped in GetSetupPropertyAction method.");
            ActionResult setupPropertyResponse = this.Problem();
            // Same single-record lookup as the update path; a missing record returns not found
            // before proxy detection runs.
            SetupPropertyModel setupProperty = _setupPropertyDataAccessProvider.GetSetupPropertySingleRecord();
            if (setupProperty == null)
            {
                setupPropertyResponse = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                return setupPropertyResponse;
            }
            // Proxy detection runs on every GET, and its result is used twice: for the step check
            // and for the response flag.
            ProxyServerDetectedEntry proxyResult = _proxyService.RetrieveProxyEnvironment();
            // Example: a stored value of 2 with no proxy enabled becomes 3, is saved, and 3 is
            // returned. A stored 2 with a proxy enabled stays 2, and other values are never
            // changed here.
            if (setupProperty.setup_access == _proxySettingStepNumber && !proxyResult.IsEnabled)
            {
                setupProperty.setup_access = _printerConnectionStepNumber;
                _setupPropertyDataAccessProvider.UpdateSetupPropertyRecord(setupProperty);
            }
            // The response holds the possibly advanced record, so the client sees the saved step.
            setupPropertyResponse = Ok(new { status = ResponseType.Ok, setupProperty = FormatSetupPropertyModelToResponse(setupProperty, proxyResult.IsEnabled) });
            return setupPropertyResponse;
        }

        private GooglePickerModel GetGooglePickerData()
        {
            GooglePickerModel googlePicker = new GooglePickerModel();
            // Each identifier is encrypted with a key built by base64-decoding Encryption.Key and
            // reading the bytes as a UTF-16 string. A new Cryptography instance is made for each
            // value.
            googlePicker.clientId = new Cryptography().Encrypt(_clientId, System.Text.Encoding.Unicode.GetString(System.Convert.FromBase64String(Encryption.Key)));
            googlePicker.appId = new Cryptography().Encrypt(_appId, System.Text.Encoding.Unicode.GetString(System.Convert.FromBase64String(Encryption.Key)));
            return googlePicker;
        }

        private SetupPropertyResponseModel FormatSetupPropertyModelToResponse(SetupPropertyModel setupProperty, bool isInProxyEnvironment)
        {
            SetupPropertyResponseModel responseModel = new SetupPropertyResponseModel();
            responseModel.ID = setupProperty.id;
            responseModel.SetupAccess = setupProperty.setup_access;
            // Admin mode is checked again on every GET rather than stored on the record.
            responseModel.AdminMode = _dataAccessUtil.IsAppAdminMode();
            responseModel.IsInProxyEnvironment = isInProxyEnvironment;
            // Picker data is rebuilt and encrypted again for every response.
            responseModel.googlePicker = GetGooglePickerData();
            return responseModel;
        }
    }
}
