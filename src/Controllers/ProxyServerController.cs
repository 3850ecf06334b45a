/*
 * Exposes authenticated endpoints under api/v1/ProxyServer for reading and updating the agent's
 * proxy settings. Both actions first look up the account by accountId and proceed only when that
 * record's username matches the caller's NameIdentifier claim. Reads can come from the stored
 * record or from the proxy detected in the host environment, and writes modify the stored record.
 * The stored password is encrypted on write and decrypted on read, and both use the same key
 * derived from Encryption.Key.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
using System.IdentityModel.Tokens.Jwt;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Runtime.Versioning;
using System.Security.Claims;
using System.Text;
using System.Text.Json;

namespace CloudConnectAgentApp.Controllers
{
    /// <summary>
    /// Routes resolve to api/v1/ProxyServer, and the class is marked Windows-only so
    /// platform-specific calls here pass the platform analyzer.
    /// </summary>
    [ApiController]
    [Route("api/v1/")]
    [SupportedOSPlatform("windows")]
    public class ProxyServerController : Controller
    {
        private IProxyServerDataAccessProvider _proxyServerAccessProvider;
        private IUserDataAccessProvider _userDataAccessProvider;
        private readonly ILogger _logger;
        private IApiResponse _errorResponse;
        /// <summary>
        /// ProxyService is created with each controller instance rather than injected, and it
        /// supplies the environment-detected proxy.
        /// </summary>
        private ProxyService _proxyService = new ProxyService();

        public ProxyServerController(IProxyServerDataAccessProvider proxyServerAccessProvider, IUserDataAccessProvider userDataAccessProvider, ILogger<IProxyServerDataAccessProvider> logger, IApiResponse errorResponse)
        {
            _proxyServerAccessProvider = proxyServerAccessProvider;
            _userDataAccessProvider = userDataAccessProvider;
            _logger = logger;
            _errorResponse = errorResponse;
        }

        [Authorize]
        [HttpGet("ProxyServer")]
        [ProducesResponseType(200, Type = typeof(OkGetProxyServerModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        public ActionResult GetProxyServer([Required] string accountId, int? type)
        {
            ObjectResult results;

            _logger.LogInformation("Stepped in GetProxyServer");
            _logger.LogInformation("accountId: " + accountId);

            // Problem() yields a 500 ProblemDetails result that every branch below replaces.
            results = Problem();

            // new Guid throws FormatException when accountId is not a valid GUID, so a malformed
            // id never reaches the ownership check.
            var loggedInUser = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));

            // A request is served only when the account exists and belongs to the authenticated
            // caller, and any other case gives NotFound.
            if (loggedInUser != null && loggedInUser.username == User.FindFirstValue(ClaimTypes.NameIdentifier))
            {
                // Only type 1 with an active user takes the environment path. An inactive user
                // with type 1 falls through to DoGetProxyServerSettings, which answers
                // ActionNotAllowed.
                if(type == 1 && loggedInUser.is_active)
                {
                    results = DoGetProxyServerSettingsEnvironment();
                }
                else
                {
                    results = DoGetProxyServerSettings(loggedInUser);
                }
            }
            else
            {
                results = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            // The null-conditional keeps logging from throwing if a helper ever returns null.
            var statusCodeText = "StatusCode: " + results?.StatusCode;

            _logger.LogInformation(statusCodeText);

            return results;
        }

        [Authorize]
        [HttpPut("ProxyServer/{proxyServerId}")]
        [ProducesResponseType(200, Type = typeof(OkGetProxyServerModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        public ActionResult UpdateProxyServer([Required] string accountId, string proxyServerId, [FromBody] ProxyServerRequestModel proxyServerinfo)
        {
            ObjectResult results;

            // Only server, port and username are serialized for the log, so the request's password
            // stays out of it.
            string proxyInfoString = System.Text.Json.JsonSerializer.Serialize(new { server = proxyServerinfo?.server, port = proxyServerinfo?.port, username = proxyServerinfo?.username });

            _logger.LogInformation("Stepped in UpdateProxyServer");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("proxyServerId: " + proxyServerId);
            _logger.LogInformation("proxyServerinfo: " + proxyInfoString);

            results = Problem();

            var loggedInUser = _userDataAccessProvider.GetUserSingleRecordById(new Guid(accountId));

            if (loggedInUser != null && loggedInUser.username == User.FindFirstValue(ClaimTypes.NameIdentifier))
            {
                results = DoUpdateProxyServerSettings(proxyServerId, proxyServerinfo, loggedInUser);
            }
            else
            {
                // A missing account or a different owner gives BadRequest here, whereas the GET
                // action gives NotFound in the same case.
                results = _errorResponse.BadRequestResponse();
            }

            // The whole ObjectResult is serialized for logging, and that includes its Value
            // payload.
            var returnJson = System.Text.Json.JsonSerializer.Serialize(results);

            _logger.LogInformation(returnJson);

            return results;
        }

        private ObjectResult DoGetProxyServerSettings(UserModel loggedInUser)
        {
            ObjectResult results = Problem();

            // Inactive users are refused, and active users with no stored record keep the default
            // 500 Problem result.
            if (loggedInUser.is_active)
            {

                ProxyServerModel proxyServer = _proxyServerAccessProvider.GetProxyServerRecord();

                if (proxyServer != null)
                {
                    results = Ok(new { type = ResponseType.Ok, data = FormatProxyServerResponse(proxyServer) });
                }
            }
            else
            {
                results = _errorResponse.ActionNotAllowedResponse();
            }

            return results;
        }

        private ObjectResult DoGetProxyServerSettingsEnvironment()
        {
            ObjectResult results = Problem();

            // The detected entry is checked before the stored record. For example, with IsEnabled
            // true and a stored record present, the detected address and port are returned and the
            // record only supplies id and credentials.
            ProxyServerDetectedEntry entry = _proxyService.RetrieveProxyEnvironment();
            ProxyServerModel proxyServer = _proxyServerAccessProvider.GetProxyServerRecord();

            if (entry.IsEnabled)
            {
                results = Ok(new { type = ResponseType.Ok, data = FormatProxyServerResponse(entry) });
            }
            else if (proxyServer != null)
            {
                results = Ok(new { type = ResponseType.Ok, data = FormatProxyServerResponse(proxyServer) });
            }
            else
            {
                results = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return results;
        }

        private ObjectResult DoUpdateProxyServerSettings(string proxyServerId, ProxyServerRequestModel proxyServerinfo, UserModel loggedInUser)
        {
            ObjectResult results = Problem();

            if (loggedInUser.is_active)
            {
                // The id comes from the route. An unknown id leaves the 500 Problem result, and a
                // malformed one throws FormatException in the Guid constructor.
                ProxyServerModel proxyServer = _proxyServerAccessProvider.GetProxyServerRecordById(new Guid(proxyServerId));

                if (proxyServer != null)
                {
                    // Every field is overwritten from the body, so omitted values replace stored
                    // ones with their defaults. A null body is not guarded here.
                    proxyServer.server = proxyServerinfo.server;
                    proxyServer.port = proxyServerinfo.port;
                    proxyServer.username = proxyServerinfo.username;
                    // The key string comes from base64-decoding Encryption.Key and reading the
                    // bytes as UTF-16. FormatProxyServerResponse derives it the same way, so both
                    // must change together or stored passwords stop decrypting.
                    proxyServer.password = new Cryptography().Encrypt(
                                                                    proxyServerinfo.password,
                                                                    Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))
                                                                );
                    proxyServer.modified_by = loggedInUser.id;
                    // DateTime.Now records local server time, not UTC.
                    proxyServer.modified_on = DateTime.Now;

                    _proxyServerAccessProvider.UpdateProxyServerRecord(proxyServer);

                    results = Ok(new { type = ResponseType.Ok, message = ResponseMessage.OK });
                }
            }
            else
            {
                results = _errorResponse.ActionNotAllowedResponse();
            }

            return results;
        }

        /// <summary>
        /// The response carries the decrypted password, which the log line in UpdateProxyServer
        /// never includes.
        /// </summary>
        private ProxyServerResponseModel FormatProxyServerResponse(ProxyServerModel proxyServer)
        {
            ProxyServerResponseModel returnInfo = new ProxyServerResponseModel();

            returnInfo.id = proxyServer.id;
            returnInfo.server = proxyServer.server;
            returnInfo.port = proxyServer.port;
            returnInfo.username = proxyServer.username;
            returnInfo.password = new Cryptography().Decrypt(
                                                                    proxyServer.password,
                                                                    Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))
                                                                );

            return returnInfo;
        }

        /// <summary>
        /// The address and port come from the detected environment, while id, username and password
        /// come from a fresh read of the stored record.
        /// </summary>
        private ProxyServerResponseModel FormatProxyServerResponse(ProxyServerDetectedEntry proxyServer)
        {
            ProxyServerResponseModel returnInfo = new ProxyServerResponseModel();

            var storedProxyServer = _proxyServerAccessProvider.GetProxyServerRecord();

            // With no stored record, id becomes Guid.Empty, username is null and Decrypt receives
            // a null ciphertext.
            returnInfo.id = storedProxyServer?.id ?? Guid.Empty;
            returnInfo.server = proxyServer.ProxyAddress;
            returnInfo.port = proxyServer.Port;
            returnInfo.username = storedProxyServer?.username;
            returnInfo.password = new Cryptography().Decrypt(
                                                                    storedProxyServer?.password,
                                                                    Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))
                                                                );

            return returnInfo;
        }
    }
}
