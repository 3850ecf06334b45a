using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Common.LDAPService;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.DirectoryServices.Protocols;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Versioning;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;
using JsonSerializer = System.Text.Json.JsonSerializer;
using Microsoft.Extensions.Options;
using System.Net.Http.Headers;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using Microsoft.EntityFrameworkCore;
using System.Security.Claims;
using Columbus;
using System.Diagnostics;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/")]
    [SupportedOSPlatform("windows")]
    public class AuthenticationServerController : Controller
    {
        private IAuthenticationServerDataAccessProvider _authenticationServerDataAccessProvider;
        private readonly ILogger _logger;
        private IApiResponse _errorResponse = null;

        public AuthenticationServerController(IAuthenticationServerDataAccessProvider authenticationServerDataAccessProvider, IApiResponse errorResponse, ILogger<AuthenticationServerController> logger)
        {
            _authenticationServerDataAccessProvider = authenticationServerDataAccessProvider;
            _errorResponse = errorResponse;
            _logger = logger;
        }

        /// <summary>
        /// Gets the Authentication Server Details
        /// </summary> 
        /// <returns>200</returns>
        [Authorize]
        [HttpGet]
        [Route("AuthenticationServer")]
        [ProducesResponseType(200, Type = typeof(OkUpdateAuthenticationServerResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        public ActionResult AuthenticationServer()
        {
            _logger.LogInformation($"Stepped in GetAuthenticationServerController");
            return GetServer();
        }

        /// <summary>
        /// Updates the authentication server for the specified account.
        /// </summary>
        /// <param name="authServerID">The ID of the authentication server to update.</param>
        /// <param name="accountID">The ID of the account to update the authentication server for.</param>
        /// <param name="authServer">The updated authentication server model.</param>
        /// <returns>An ActionResult indicating the outcome of the operation.</returns>
        [Authorize]
        [HttpPut]
        [Route("AuthenticationServer/{authServerID}")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(OkUpdateAuthenticationServerResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        public ActionResult SaveAuthenticationServer([Required] string authServerID, [Required] string accountID, [FromBody] AuthenticationServerRequestModel authServer)
        {
            _logger.LogInformation($"Stepped in SaveAuthenticationServer method.");
            ObjectResult response = Problem();
            // A malformed authServerID or accountID is refused before any validation.
            if (Guid.TryParse(authServerID, out Guid serverGuid) && Guid.TryParse(accountID, out Guid accountGuid))
            {
                response = ProcessAuthenticationServerUpdate(serverGuid, accountGuid, authServer);
            }
            else
            {
                response = _errorResponse.BadRequestResponse();
            }
            _logger.LogInformation($"Stepped out SaveAuthenticationServer method.");

            string responseJson = JsonSerializer.Serialize(response);
            _logger.LogInformation(responseJson);
            return response;
        }

        /// <summary>
        /// Test Connection to the Authentication Server input
        /// </summary>  
        /// <returns>200</returns>
        [Authorize]
        [HttpPost]
        [Route("TestConnection")]
        [Consumes("application/json")]
        [ProducesResponseType(200, Type = typeof(OkUpdateAuthenticationServerResponseModel))]
        [ProducesResponseType(401, Type = typeof(GenericApiResponseModel))]
        public async Task<IActionResult> TestAuthServerConnection(AuthenticationServerRequestModel authServer)
        {
            _logger.LogInformation($"Stepped in TestAuthServerConnection method.");
            ObjectResult response = Problem();
            // An entirely empty request bypasses the required-field and address checks and goes
            // straight to the live connection test. Otherwise every field must be present and
            // host:port must match the address pattern.
            if (ContainsAllEmpty(authServer) || (!ContainsEmptyRequired(authServer) && IsServerAddressValid(authServer)))
            {
                response = await ProcessServerValidation(authServer);
            }
            else
            {
                response = _errorResponse.BadRequestResponse();
                _logger.LogError($"Invalid Input");
            }

            _logger.LogInformation($"Stepped out TestAuthServerConnection method.");
            string responseJson = JsonSerializer.Serialize(response);
            _logger.LogInformation(responseJson);
            return response;
        }

        /// <summary>Process get server</summary>
        ///
        /// <returns>Process get server.</returns>
        private ObjectResult GetServer()
        {
            ObjectResult response = Problem();
            var data = _authenticationServerDataAccessProvider.GetAuthenticationServer();

            // A null result means no server is configured and maps to 404. Otherwise the stored
            // record is returned in the standard success envelope.
            if (data == null)
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            else
            {
                response = Ok(new
                { success = ResponseType.Ok, results = data });
            }

            _logger.LogInformation($"Stepped out GetServer method. Response: " + JsonConvert.SerializeObject(response.Value));
            return response;
        }

        /// <summary>Process authentication server update</summary>
        ///
        /// <param name="authServerID">    Identifier for the authentication server.</param>
        /// <param name="accountID">       Identifier for the account.</param>
        /// <param name="authServer">      Information describing the authentication server.</param>
        ///
        /// <returns>
        /// The processed authentication server update.
        /// </returns>
        private ObjectResult ProcessAuthenticationServerUpdate(Guid authServerID, Guid accountID, AuthenticationServerRequestModel authServer)
        {
            ObjectResult response = Problem();
            // This uses the same acceptance rule as TestConnection. An all-empty body therefore
            // passes and overwrites the stored values with empties. Partial input is rejected with
            // an invalid-parameters response, not a bad-request response.
            if (ContainsAllEmpty(authServer) || (!ContainsEmptyRequired(authServer) && IsServerAddressValid(authServer)))
            {
                var updatedAuthServer = formatAuthServerRequest(authServerID, accountID, authServer);
                response = RegisterNewAuthenticationServer(updatedAuthServer);
            }
            else
            {
                response = _errorResponse.InvalidRequestParameters();
                _logger.LogError($"Invalid Input");
            }
            return response;
        }

        /// <summary>Registers a new authentication server</summary>
        ///
        /// <param name="newAuthServerInfo">Information describing the new authentication server.</param>
        ///
        /// <returns>A response.</returns>
        private ObjectResult RegisterNewAuthenticationServer(AuthenticationServerModel newAuthServerInfo)
        {
            ObjectResult response = Problem();

            if (newAuthServerInfo != null)
            {
                _authenticationServerDataAccessProvider.UpdateAuthenticationServer(newAuthServerInfo);
                // The record is read back after the update, so the response shows what the data
                // layer returned afterwards rather than the request body.
                var data = _authenticationServerDataAccessProvider.GetAuthenticationServer();
                response = Ok(new
                { success = ResponseType.Ok, results = data });
            }
            else
            {
                response = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }

            return response;
        }

        /// <summary>Format authentication server request</summary>
        ///
        /// <param name="authServerID">    Identifier for the authentication server.</param>
        /// <param name="accountID">       Identifier for the account.</param>
        /// <param name="authServerInfo">  Information describing the authentication server.</param>
        ///
        /// <returns>The getVal.</returns>
        private AuthenticationServerModel formatAuthServerRequest(Guid authServerID, Guid accountID, AuthenticationServerRequestModel authServerInfo)
        {
            // An unknown authServerID yields null. RegisterNewAuthenticationServer then turns that
            // into a 404 and nothing is written.
            var getVal = _authenticationServerDataAccessProvider.GetAuthenticationServerByID(authServerID);

            if (getVal != null)
            {
                getVal.domain_name = authServerInfo.DomainName;
                getVal.domain_type = authServerInfo.DomainType;
                getVal.security = authServerInfo.Security;
                getVal.server_host = authServerInfo.ServerHost;
                getVal.server_port = authServerInfo.ServerPort;
                // Every field, including empty ones, replaces the stored value, so a PUT is a full
                // overwrite rather than a merge. The record is stamped with the caller's account
                // and the server's local time.
                getVal.modified_by = accountID;
                getVal.modified_on = DateTime.Now;
            }

            return getVal;
        }

        /// <summary>Determines, if any, all empty</summary>
        ///
        /// <param name="authServerInput">Information describing the authentication server input.</param>
        ///
        /// <returns>True if it succeeds, false if it fails.</returns>
        private bool ContainsAllEmpty(AuthenticationServerRequestModel authServerInput)
        {
            bool containsAllInputs = false;

            if (string.IsNullOrEmpty(authServerInput.DomainName) && string.IsNullOrEmpty(authServerInput.DomainType) &&
                    string.IsNullOrEmpty(authServerInput.Security) && string.IsNullOrEmpty(authServerInput.ServerHost))
            {
                // For a nullable int, ToString returns an empty string when there is no value. So
                // this holds only when ServerPort is null, and a port of 0 counts as present.
                if (string.IsNullOrEmpty(authServerInput.ServerPort.ToString()))
                {
                    containsAllInputs = true;
                }
            }

            return containsAllInputs;
        }

        /// <summary>Determines whether the specified authentication server input has an empty required value</summary>
        ///
        /// <param name="authServerInput">Information describing the authentication server input.</param>
        ///
        /// <returns>
        /// True if a required value is empty, false if not.
        /// </returns>
        private bool ContainsEmptyRequired(AuthenticationServerRequestModel authServerInput)
        {
            bool containsEmpty = false;

            if (string.IsNullOrEmpty(authServerInput.DomainName) || string.IsNullOrEmpty(authServerInput.DomainType) ||
                    string.IsNullOrEmpty(authServerInput.Security) || string.IsNullOrEmpty(authServerInput.ServerHost)
                    || string.IsNullOrEmpty(authServerInput.ServerPort.ToString()))
            {
                containsEmpty = true;
            }

            return containsEmpty;
        }

        /// <summary>Query if 'authServerInput' server address valid</summary>
        ///
        /// <param name="authServerInput">Input.</param>
        ///
        /// <returns>True if server address valid, false if not.</returns>
        private bool IsServerAddressValid(AuthenticationServerRequestModel authServerInput)
        {
            bool isValid = false;

            string serverHost = authServerInput.ServerHost;
            string serverPort = authServerInput.ServerPort.ToString();
            // Because of the null port rule, host and port are joined here, giving for example
            // "dc01.corp.local:389". The port group in the pattern allows 1 to 5 digits. A
            // negative port puts a '-' after the colon and fails the match.
            string serverAddress = serverHost + ":" + serverPort;

            Regex rx = new Regex(@"^(?<hostname>((?=.{1,255}$)[0-9A-Za-z](?:(?:[0-9A-Za-z]|-){0,61}[0-9A-Za-z])?(?:\.[0-9A-Za-z](?:(?:[0-9A-Za-z]|-){0,61}[0-9A-Za-z])?)*\.?)|localhost)(?:(:(?<port>\d{1,5}))?)$", RegexOptions.Compiled);
            Match match = rx.Match(serverAddress);

            if (match.Success)
            {
                isValid = true;
            }

            return isValid;
        }

        /// <summary>Process server validation</summary>
        ///
        /// <param name="authServer">Information describing the authentication server.</param>
        ///
        /// <returns>A Task.</returns>
        private async Task<ObjectResult> ProcessServerValidation(AuthenticationServerRequestModel authServer)
        {
            ObjectResult response = new ObjectResult(new { });

            bool connectionResponse = await ValidateConnection(authServer);

            // Any failure at the ping, TCP or bind stage collapses to the same bad-request
            // response. The caller cannot tell which stage failed.
            if (connectionResponse)
            {
                response = Ok(new
                { success = ResponseType.Ok, results = true });
            }
            else
            {
                response = _errorResponse.BadRequestResponse();
            }

            return response;
        }

        /// <summary>Validates the connection to the authentication server</summary>
        /// 
        /// <param name="authServerInput">Information describing the authentication server input.</param>
        /// 
        /// <returns>True if it succeeds, false if it fails.</returns>
        private async Task<bool> ValidateConnection(AuthenticationServerRequestModel authServerInput)
        {
            bool setConnectionResponse = false;
            // A null ServerPort becomes 0 here, so an all-empty request is still tested, against
            // port 0.
            int serverPortValue = authServerInput.ServerPort ?? default(int);

            // Both names must answer an ICMP echo within one second each before any TCP or LDAP
            // attempt is made. A host that blocks ping fails the test even if its directory port
            // is open. The DomainName ping runs first, and && skips the ServerHost ping if it
            // fails.
            if (PingHost(authServerInput.DomainName) && PingHost(authServerInput.ServerHost))
            {
                using TcpClient tcp = new TcpClient();
                try
                {
                    // This is a blocking connect on the request thread, and it has no timeout of
                    // its own. A SocketException (refused, unreachable or unresolvable) yields
                    // false rather than an error response.
                    tcp.Connect(authServerInput.ServerHost, serverPortValue);
                    if (tcp.Connected)
                    {
                        setConnectionResponse = await TestConnection(authServerInput, serverPortValue, _logger);
                        return setConnectionResponse;
                    }
                }
                catch (SocketException ex)
                {
                    _logger.LogError(ex.Message);
                    setConnectionResponse = false;
                }
            }
            return setConnectionResponse;
        }

        /// <summary>Tests the host, attempting to ping it.</summary>
        /// 
        /// <param name="host">The host.</param>
        /// 
        /// <returns>True if it succeeds, false if it fails.</returns>
        private bool PingHost(string host)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    // The timeout is 1000 ms. A reply with any status other than Success, such as
                    // TimedOut, falls out of the using block and returns false.
                    PingReply reply = ping.Send(host, 1000);
                    if (reply.Status == IPStatus.Success)
                    {
                        return true;
                    }
                }
            }
            catch (PingException)
            {
                return false;
            }
            catch (Exception ex)
            {
                _logger.LogError($"An error occurred while testing {host}: {ex.Message}");
                return false;
            }

            return false;
        }

        /// <summary>Query if 'authServerInput' is hostname valid</summary>
        ///
        /// <param name="authServerInput">Information describing the authentication server input.</param>
        ///
        /// <returns>True if hostname valid, false if not.</returns>
        private bool IsHostNameValid(AuthenticationServerRequestModel authServerInput)
        {
            bool hostIsValid = false;

            try
            {
                // This resolves ServerHost through DNS. Any resolution failure is logged and
                // returns false instead of propagating.
                var valid = System.Net.Dns.GetHostEntry(authServerInput.ServerHost);
                if (valid != null)
                {
                    hostIsValid = true;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"Host " + authServerInput.ServerHost + " is invalid");
                _logger.LogError($"Exception: " + ex.Message);
                hostIsValid = false;
            }

            return hostIsValid;
        }

        /// <summary>Query if 'authServerInput' is domain name valid</summary>
        ///
        /// <param name="authServerInput">Information describing the authentication server input.</param>
        ///
        /// <returns>True if domain name valid, false if not.</returns>
        private bool IsDomainNameValid(AuthenticationServerRequestModel authServerInput)
        {
            bool result = false;
            try
            {
                if (IsDomainInputValid(authServerInput.DomainName))
                {
                    var valid = System.Net.Dns.GetHostEntry(authServerInput.DomainName);

                    // This succeeds only if one resolved address prints exactly as ServerHost.
                    // ServerHost must therefore be an IP literal in canonical form, not a host
                    // name.
                    result = valid != null && valid.AddressList.Any(ip => ip.ToString() == authServerInput.ServerHost);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"Domain " + authServerInput.DomainName + " is invalid");
                _logger.LogError($"Exception: " + ex.Message);
                result = false;
            }

            return result;
        }

        /// <summary>Query if 'domain' is domain input valid</summary>
        ///
        /// <param name="domain">The domain name input.</param>
        ///
        /// <returns>True if domain input valid, false if not.</returns>
        private static bool IsDomainInputValid(string domain)
        {
            if (string.IsNullOrWhiteSpace(domain))
            {
                return false;
            }

            // Labels are 1 to 63 characters and do not start or end with a hyphen. There must be
            // at least one dot, and the final label must be 2 to 6 letters. For example,
            // "corp.example.com" matches, while "localhost" and "host.local1" do not.
            return Regex.IsMatch(domain, @"^((?!-)[A-Za-z0-9-]{1,63}(?<!-)\.)+[A-Za-z]{2,6}$", RegexOptions.IgnoreCase);
        }

        /// <summary>Tests the connection.</summary>
        ///
        /// <param name="authServerInput">Information describing the authentication server input.</param>
        /// <param name="authServerPort">The authentication server port.</param>
        /// <param name="logger">The logger.</param>
        ///
        /// <returns>True if it succeeds, false if it fails.</returns>
        private static Task<bool> TestConnection(AuthenticationServerRequestModel authServerInput, int authServerPort, ILogger logger)
        {
            bool returnVal = false;

            try
            {
                // A null ServerPort becomes 0, as in ValidateConnection. The TCP connect has
                // already been attempted on that same value.
                var address = new LdapDirectoryIdentifier(authServerInput.ServerHost, authServerInput.ServerPort ?? default(int));
                using var connection = new LdapConnection(address);
                var sessionOptions = connection.SessionOptions;
                // The Security text is compared exactly and with case. Any value other than
                // "SSL/TLS" or "STARTTLS", including an empty one, falls through to an anonymous
                // bind without encryption.
                if (authServerInput.Security == "SSL/TLS")
                {
                    // SSL/TLS mode encrypts from the first byte on the given port, so the port
                    // must be one that expects TLS immediately. Unlike STARTTLS, it has no
                    // plain-text upgrade step.
                    sessionOptions.ProtocolVersion = LDAPClient.LdapVersion;
                    sessionOptions.SecureSocketLayer = true;

                    sessionOptions.VerifyServerCertificate += IsServerCertificateValid;
                    connection.AuthType = AuthType.Negotiate;

                    try
                    {
                        connection.Bind();
                        if (sessionOptions.SecureSocketLayer)
                        {
                            logger.LogInformation($"SSL/TLS for encryption is enabled");
                        }
                        connection.Dispose();
                    }
                    catch (LdapException ex)
                    {
                        // This rethrow, like the ones in the other branches, is caught by the
                        // outer catch below. Every LDAP failure therefore ends as a logged message
                        // and a false result, never as an exception to the caller.
                        throw;
                    }
                }
                else if (authServerInput.Security == "STARTTLS")
                {
                    try
                    {
                        connection.AuthType = AuthType.Basic;
                        sessionOptions.ProtocolVersion = LDAPClient.LdapVersion;
                        sessionOptions.VerifyServerCertificate += IsServerCertificateValid;
                        // The TLS upgrade has to happen before Bind. Basic authentication sends
                        // credentials as they are, so binding first would send them over the
                        // unencrypted connection. Certificate failures raised here reach the outer
                        // catch as a false result.
                        sessionOptions.StartTransportLayerSecurity(null);
                        connection.Bind();
                        logger.LogInformation($"STARTTLS for encryption is enabled");
                        // TLS is stopped only after a successful bind. If Bind throws, the
                        // exception skips this line, and the using disposes the connection.
                        sessionOptions.StopTransportLayerSecurity();
                        connection.Dispose();
                    }
                    catch (LdapException)
                    {
                        throw;
                    }
                }
                else
                {
                    try
                    {
                        connection.AuthType = AuthType.Anonymous;
                        connection.Bind();
                        logger.LogInformation($"Security Option None");
                        connection.Dispose();
                    }
                    catch (LdapException ex)
                    {
                        logger.LogError("Failed to bind (no authentication): " + ex.Message);
                        throw;
                    }
                }

                returnVal = true;
            }
            catch (Exception ex)
            {
                logger.LogError(ex.Message);
                returnVal = false;
            }

            return Task.FromResult(returnVal);
        }

        /// <summary>Validates the certificate presented by the directory server.</summary>
        ///
        /// <param name="connection">The LDAP connection.</param>
        /// <param name="certificate">The server certificate.</param>
        ///
        /// <returns>True if the certificate chain is trusted, false if not.</returns>
        private static bool IsServerCertificateValid(LdapConnection connection, X509Certificate certificate)
        {
            if (certificate == null)
            {
                return false;
            }

            using (var serverCertificate = new X509Certificate2(certificate))
            using (var chain = new X509Chain())
            {
                // Build returns false when the chain cannot reach a trusted root or fails a policy
                // check. The LDAP handshake is then refused, so TestConnection reports false.
                return chain.Build(serverCertificate);
            }
        }

    }
}
