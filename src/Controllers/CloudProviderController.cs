/*
 * Implements the HTTP endpoints that list cloud storage providers, return one provider's decrypted
 * OAuth settings, serve a provider's icon, and replace a provider's stored client id, secret and
 * redirect URL. Each public action logs its inputs, checks that required parameters are present,
 * asks IDataAccessUtil whether the account is active (and, for updates, whether the app is in
 * admin mode), and only then calls a private helper that reads or writes through
 * ICloudServiceDataAccessProvider. Every action starts from a default Problem() result and
 * swallows exceptions after logging them, so a malformed GUID or data-access failure reaches the
 * client as that default 500 problem response. Credentials are encrypted on write and decrypted on
 * read with a key taken from Encryption.Key. The v2 list action sets the ApiVersion2 field before
 * calling the shared list helper, which reads it to decide how much to return.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    public class CloudProviderController : Controller
    {
        /// <summary>
        /// Sent as the content type of every icon response, whatever format the icon file is
        /// actually stored in.
        /// </summary>
        public static readonly string IconContentType = "image/png";
        /// <summary>
        /// Relative to the process working directory, with a trailing separator so a file name can
        /// be appended directly; for example it is ".\Content\Icons\" on Windows and
        /// "./Content/Icons/" on Linux.
        /// </summary>
        public static readonly string IconPath = Path.Combine(".", "Content", "Icons") + Path.DirectorySeparatorChar;
        public static readonly string GoogleDriveIcon = "ico_goodle_drive_128.png";
        public static readonly string LocalIcon = "ico_local_folder.png";

        private ICloudServiceDataAccessProvider _cloudServiceDataAccessProvider;
        private IApiResponse _errorResponses;
        private IDataAccessUtil _dataAccessUtil;
        private readonly Microsoft.Extensions.Logging.ILogger _logger;

        /// <summary>
        /// Per-request switch read by GetSupportedCloudServiceProvider: true makes it return every
        /// provider, false only Google Drive ones. ASP.NET Core creates a controller instance per
        /// request by default, so the flag is not shared between requests.
        /// </summary>
        private bool ApiVersion2;

        /// <summary>
        /// All collaborators arrive through dependency injection and are stored for the lifetime of
        /// this request's controller instance.
        /// </summary>
        public CloudProviderController(IConfiguration config, ICloudServiceDataAccessProvider cloudCredentialService, IApiResponse errorResponses, Microsoft.Extensions.Logging.ILogger<CloudProviderController> logger, IDataAccessUtil dataAccessUtil)
        {
            _cloudServiceDataAccessProvider = cloudCredentialService;
            _errorResponses = errorResponses;
            _logger = logger;
            _dataAccessUtil = dataAccessUtil;
        }

        /// <summary>
        /// Updates information about a cloud service provider.
        /// </summary>
        /// <remarks>
        /// Note: the client must be authenticated and authorized for this action.
        /// </remarks>
        /// <param name="accountId">Requester account id that must be authorized for this request (required)</param>
        /// <param name="cloudProviderId">Identify the cloud service provider</param>
        /// <param name="cloudProviderInfo">Cloud service provider's information (optional)</param>
        /// <response code="200">Response will contain a success response</response>
        /// <response code="404">Response will contain an error response</response>
        /// <response code="500">Response will contain an error response</response>
        [Authorize]
        [HttpPut]
        [Route("api/v1/CloudServiceProviders/{cloudProviderId}")]
        [Consumes("application/json")]
        [ProducesResponseType(statusCode: 200, type: typeof(GenericApiResponseModel))]
        [ProducesResponseType(statusCode: 404, type: typeof(GenericApiResponseModel))]
        [ProducesResponseType(statusCode: 500, type: typeof(GenericApiResponseModel))]
        public ObjectResult SetupCloudServiceProvider([Required] string accountId, string cloudProviderId, [FromBody] SetupCloudServiceProviderRequestModel cloudProviderInfo)
        {
            // Only ClientId and RedirectUrl are serialized for the log, and the null-conditional
            // access lets this run even when the request body is missing.
            string parameter = System.Text.Json.JsonSerializer.Serialize(new { ClientId = cloudProviderInfo?.ClientId, RedirectUrl = cloudProviderInfo?.RedirectUrl });
            _logger.LogInformation("stepped in SetupCloudServiceProvider method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudProviderId: " + cloudProviderId);
            _logger.LogInformation("cloudProviderInfo: " + parameter);
            // Default answer; it stays a 500 problem result if an exception is thrown before any
            // branch assigns a response.
            ObjectResult apiResult = Problem();

            try
            {
                // Both route and query identifiers are required; an empty string counts as missing
                // the same as null.
                if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudProviderId))
                {
                    // Updates are allowed only when the app runs in admin mode and the requesting
                    // account is active; new Guid throws on a malformed accountId, which the catch
                    // below turns into the default 500 result.
                    apiResult = _errorResponses.ParametersMissing();
                } else if (_dataAccessUtil.IsAppAdminMode() && _dataAccessUtil.IsUserActive(new Guid(accountId)))
                {
                    // A non-GUID cloudProviderId also throws here and ends in the same default 500
                    // result.
                    apiResult = UpdateCloudServiceProvider(cloudProviderInfo, new Guid(cloudProviderId), new Guid(accountId));
                }
                else
                {
                    // Covers both a non-admin app and an inactive account, without saying which
                    // one applied.
                    apiResult = _errorResponses.ActionNotAllowedResponse();
                }

            }
            catch (Exception ex)
            {
                // Only the message is logged and apiResult is not reassigned, so the client
                // receives the Problem() result created above.
                _logger.LogError("Exception caught in process: {0}", ex.Message);
            }
            // The whole ObjectResult, including its Value payload, is serialized into the log.
            string result = System.Text.Json.JsonSerializer.Serialize(apiResult);
            _logger.LogInformation(result);
            return apiResult;
        }


        /// <summary>
        /// Gets the supported cloud service providers and its details.
        /// </summary>
        /// <remarks>
        /// Note: the client must be authenticated and authorized for this action.
        /// </remarks>
        /// <param name="accountId">Requester account id that must be authorized for this request (required)</param>
        /// <response code="200">Response will contain success response information and a list of supported cloud service providers</response>
        /// <response code="404">Response will contain an error response</response>
        /// <response code="500">Response will contain an error response</response>
        [Authorize]
        [HttpGet]
        [Route("api/v2/CloudServiceProviders")]
        [Consumes("application/json")]
        [SwaggerOperation(Tags = new string[] { "Device" })]
        [ProducesResponseType(statusCode: 200, type: typeof(OkGetSupportedCloudProviderResponseModel))]
        [ProducesResponseType(statusCode: 404, type: typeof(GenericApiResponseModel))]
        [ProducesResponseType(statusCode: 500, type: typeof(GenericApiResponseModel))]
        public ObjectResult GetSupportedCloudServiceProviders([Required] string accountId)
        {
            // Must be set before GetSupportedCloudServiceProvider runs, because that helper reads
            // the flag to choose the full v2 listing over the Google-Drive-only v1 listing.
            ApiVersion2 = true;
            _logger.LogInformation("stepped in GetSupportedCloudServiceProviders method.");
            _logger.LogInformation("accountId: " + accountId);
            ObjectResult apiResult = Problem();

            try
            {
                // Order matters: the empty check has to run first because new Guid below throws on
                // an empty string.
                if (string.IsNullOrEmpty(accountId))
                {
                    apiResult = _errorResponses.ParametersMissing();
                }
                else if (!_dataAccessUtil.IsUserActive(new Guid(accountId)))
                {
                    // An inactive or unknown account is reported as 404 here, while the detail and
                    // icon actions answer 403-style "not allowed" for the same case.
                    apiResult = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                    _logger.LogError("User with accountId " + accountId + " not found.");
                }
                else if (_dataAccessUtil.IsUserActive(new Guid(accountId)))
                {
                    apiResult = GetSupportedCloudServiceProvider();
                }
                else
                {
                    apiResult = _errorResponses.ActionNotAllowedResponse();
                }

            }
            catch (Exception ex)
            {
                _logger.LogError("Exception caught in process: {0}", ex.Message);
            }
            // Reset after the try/catch so it runs even when an exception was swallowed;
            // GetSupportedCloudServiceProvidersV1 never sets the flag, so its listing is always
            // filtered to Google Drive.
            ApiVersion2 = false;
            string result = System.Text.Json.JsonSerializer.Serialize(apiResult);
            _logger.LogInformation(result);
            return apiResult;
        }

        /// <summary>
        /// Gets the supported cloud service providers and its details.
        /// </summary>
        /// <remarks>
        /// Note: the client must be authenticated and authorized for this action.
        /// </remarks>
        /// <param name="accountId">Requester account id that must be authorized for this request (required)</param>
        /// <response code="200">Response will contain success response information and a list of supported cloud service providers</response>
        /// <response code="404">Response will contain an error response</response>
        /// <response code="500">Response will contain an error response</response>
        [Authorize]
        [HttpGet]
        [Route("api/v1/CloudServiceProviders")]
        [Consumes("application/json")]
        [SwaggerOperation(Tags = new string[] { "Device" })]
        [ProducesResponseType(statusCode: 200, type: typeof(OkGetSupportedCloudProviderResponseModel))]
        [ProducesResponseType(statusCode: 404, type: typeof(GenericApiResponseModel))]
        [ProducesResponseType(statusCode: 500, type: typeof(GenericApiResponseModel))]
        public ObjectResult GetSupportedCloudServiceProvidersV1([Required] string accountId)
        {
            _logger.LogInformation("stepped in GetSupportedCloudServiceProviders method.");
            _logger.LogInformation("accountId: " + accountId);
            // Same flow as the v2 action except the ApiVersion2 flag stays false, so the listing
            // returned is the v1 (Google-Drive-only) form.
            ObjectResult apiResult = Problem();

            try
            {
                if (string.IsNullOrEmpty(accountId))
                {
                    apiResult = _errorResponses.ParametersMissing();
                }
                else if (!_dataAccessUtil.IsUserActive(new Guid(accountId)))
                {
                    apiResult = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
                    _logger.LogError("User with accountId " + accountId + " not found.");
                }
                else if (_dataAccessUtil.IsUserActive(new Guid(accountId)))
                {
                    apiResult = GetSupportedCloudServiceProvider();
                }
                else
                {
                    apiResult = _errorResponses.ActionNotAllowedResponse();
                }

            }
            catch (Exception ex)
            {
                _logger.LogError("Exception caught in process: {0}", ex.Message);
            }
            string result = System.Text.Json.JsonSerializer.Serialize(apiResult);
            _logger.LogInformation(result);
            return apiResult;
        }


        /// <summary>
        /// Gets the supported cloud service provider details.
        /// </summary>
        /// <remarks>
        /// Note: the client must be authenticated and authorized for this action.
        /// </remarks>
        /// <param name="accountId">Requester account id that must be authorized for this request (required)</param>
        /// <param name="cloudProviderName">Requested cloud provider name.</param>
        /// <response code="200">Response will contain success response information and a list of supported cloud service providers details</response>
        /// <response code="400">Response will contain an error response</response>
        /// <response code="404">Response will contain an error response</response>
        /// <response code="500">Response will contain an error response</response>
        [Authorize]
        [HttpGet]
        [Route("api/v1/CloudServiceProviders/{cloudProviderName}")]
        [Consumes("application/json")]
        [ProducesResponseType(statusCode: 200, type: typeof(OkGetSupportedCloudProviderDetailsResponseModel))]
        [ProducesResponseType(statusCode: 400, type: typeof(GenericApiResponseModel))]
        [ProducesResponseType(statusCode: 404, type: typeof(GenericApiResponseModel))]
        [ProducesResponseType(statusCode: 500, type: typeof(GenericApiResponseModel))]
        public IActionResult GetSupportedCloudServiceProviderDetails([Required] string accountId, string cloudProviderName)
        {
            _logger.LogInformation("stepped in GetSupportedCloudServiceProviderDetails method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudProviderName: " + cloudProviderName);
            // Starts as a 500 problem result, returned unchanged if parsing the account GUID or
            // any data access throws.
            ObjectResult apiResult = Problem();

            try
            {
                // The provider is looked up by its name, not by id, so no GUID parsing is needed
                // for cloudProviderName.
                if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudProviderName))
                {
                    apiResult = _errorResponses.ParametersMissing();
                }
                else if (_dataAccessUtil.IsUserActive(new Guid(accountId)))
                {
                    // Resolves to the private one-argument overload of the same name, which
                    // performs the lookup and decrypts the stored credentials.
                    apiResult = GetSupportedCloudServiceProviderDetails(cloudProviderName);
                }
                else
                {
                    apiResult = _errorResponses.ActionNotAllowedResponse();
                }

            }
            catch (Exception ex)
            {
                _logger.LogError("Exception caught in process: {0}", ex.Message);
            }
            // Only the status code is logged for this action, so the decrypted client id, secret
            // and redirect URL in the response body never reach the log; the null-conditional
            // guards a null result.
            string result = "StatusCode: " + apiResult?.StatusCode;
            _logger.LogInformation(result);
            return apiResult;
        }

        /// <summary>
        /// Gets the supported cloud service provider details.
        /// </summary>
        /// <remarks>
        /// Note: the client must be authenticated and authorized for this action.
        /// </remarks>
        /// <param name="accountId">Requester account id that must be authorized for this request (required)</param>
        /// <param name="cloudProviderId">Requested cloud provider id.</param>
        /// <response code="200">Response will contain success response information and a list of supported cloud service providers details</response>
        /// <response code="400">Response will contain an error response</response>
        /// <response code="404">Response will contain an error response</response>
        /// <response code="500">Response will contain an error response</response>
        [Authorize]
        [HttpGet]
        [Route("api/v1/CloudServiceProviders/ImageIcon/{cloudProviderId}")]
        [Consumes("application/json")]
        [SwaggerOperation(Tags = new string[] { "Device" })]
        [ProducesResponseType(statusCode: 200, type: typeof(OkGetSupportedCloudProviderDetailsResponseModel))]
        [ProducesResponseType(statusCode: 400, type: typeof(GenericApiResponseModel))]
        [ProducesResponseType(statusCode: 404, type: typeof(GenericApiResponseModel))]
        [ProducesResponseType(statusCode: 500, type: typeof(GenericApiResponseModel))]
        public IActionResult GetSupportedCloudServiceProviderIconImage([Required] string accountId, string cloudProviderId)
        {
            _logger.LogInformation("stepped in GetSupportedCloudServiceProviderDetails method.");
            _logger.LogInformation("accountId: " + accountId);
            _logger.LogInformation("cloudProviderId: " + cloudProviderId);
            // Typed as ActionResult rather than ObjectResult because a successful icon lookup
            // produces a file result, not an object result.
            ActionResult apiResult = Problem();

            try
            {
                // Both identifiers must be non-empty; cloudProviderId is parsed as a GUID inside
                // ProcessGetCloudIcon, so a malformed value ends in the caught exception and the
                // default 500.
                if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(cloudProviderId))
                {
                    apiResult = _errorResponses.ParametersMissing();
                }
                else if (_dataAccessUtil.IsUserActive(new Guid(accountId)))
                {
                    apiResult = ProcessGetCloudIcon(cloudProviderId);
                }
                else
                {
                    apiResult = _errorResponses.ActionNotAllowedResponse();
                }

            }
            catch (Exception ex)
            {
                _logger.LogError("Exception caught in process: {0}", ex.Message);
            }
            // On success the serialized FileContentResult includes the icon bytes, which
            // System.Text.Json writes as a base64 string in the log entry.
            string result = System.Text.Json.JsonSerializer.Serialize(apiResult);
            _logger.LogInformation(result);
            return apiResult;
        }

        /// <summary>
        /// Builds the provider list for both list actions; its output depends on admin mode and on
        /// the ApiVersion2 flag set by the caller.
        /// </summary>
        private ObjectResult GetSupportedCloudServiceProvider()
        {
            _logger.LogInformation("stepped in GetSupportedCloudServiceProvider method.");
            ObjectResult apiResult = Problem();
            List<CloudServiceProviderModel> supportedCloudProviders = _cloudServiceDataAccessProvider.GetCloudServiceRecords();
            // In admin mode Local providers are removed before either listing is built, so they
            // never appear to an admin-mode client.
            if (_dataAccessUtil.IsAppAdminMode())
            {
                supportedCloudProviders = supportedCloudProviders.Where(serviceProvider => serviceProvider.provider != CloudProviders.Local).ToList();

            }
            // Example: with one GoogleDrive and one Local record and admin mode off, v2 returns
            // both with Total 2 while v1 returns only the GoogleDrive entry with Total 1; with
            // admin mode on, both return the single GoogleDrive entry with Total 1.
            if (ApiVersion2)
            {
                apiResult = Ok(new
                {
                    Type = ResponseType.Ok,
                    Providers = SetupSupportedCloudServiceProviderResponse(supportedCloudProviders),
                    Total = supportedCloudProviders.Count
                });
            }
            else
            {
                // Total is counted over the model list with the same Google Drive condition used
                // to filter Providers, so the two stay consistent.
                apiResult = Ok(new
                {
                    Type = ResponseType.Ok,
                    Providers = SetupSupportedCloudServiceProviderResponse(supportedCloudProviders).Where(provider => provider.CloudProvider == CloudProviders.GoogleDrive),
                    Total = supportedCloudProviders.Count(provider => provider.provider == CloudProviders.GoogleDrive)

                });
            }
            return apiResult;
        }

        /// <summary>
        /// Looks a provider up by name and returns its details with credentials decrypted, or a 404
        /// response when no record matches.
        /// </summary>
        private ObjectResult GetSupportedCloudServiceProviderDetails(string cloudProviderName)
        {
            _logger.LogInformation("stepped in GetSupportedCloudServiceProviderDetails method.");
            ObjectResult apiResult = Problem();
            CloudServiceProviderModel cloudServiceProvider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordByProvider(cloudProviderName);
            if (cloudServiceProvider != null)
            {
                apiResult = Ok(new
                {
                    Type = ResponseType.Ok,
                    Provider = SetupSupportedCloudServiceProviderDetailsResponse(cloudServiceProvider),
                });
            }
            else
            {
                apiResult = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return apiResult;
        }

        /// <summary>
        /// Returns the icon bytes as a file response, a 404 response when no provider has that id,
        /// or the default 500 problem when the provider type has no icon or the encoded image is
        /// empty.
        /// </summary>
        private ActionResult ProcessGetCloudIcon(string cloudProviderId)
        {
            ObjectResult apiResult = Problem();
            Image? image = null;
            // new Guid throws on a malformed id; the exception propagates to the calling action's
            // catch block.
            CloudServiceProviderModel cloudServiceProvider = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(new Guid(cloudProviderId));

            if (cloudServiceProvider != null)
            {

                // Passes in the null image so GetIconImage hands it back unchanged for provider
                // types without a mapped icon.
                image = GetIconImage(image, cloudServiceProvider);

                if (image is not null)
                {
                    using MemoryStream? ms = new MemoryStream();
                    // Re-encodes the loaded image in the format it was read in, so the bytes match
                    // the file's own format rather than being converted to PNG.
                    image.Save(ms, image.RawFormat);
                    // Disposed right after saving; Image.FromFile keeps the source file open until
                    // the image is disposed.
                    image.Dispose();
                    var img = ms.ToArray();
                    // An empty buffer falls through to the default Problem() result instead of
                    // sending a zero-length file.
                    if (img.Length > 0)
                    {
                        return File(img, IconContentType);
                    }
                }

            }
            else
            {
                // Only the missing-provider case sets an explicit error; every other failure path
                // returns the initial Problem().
                apiResult = _errorResponses.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            return apiResult;
        }

        /// <summary>
        /// Maps the provider type to an icon file and loads it from disk; Image.FromFile throws if
        /// the file is missing or not a valid image, and the calling action catches that.
        /// </summary>
        private static Image GetIconImage(Image image, CloudServiceProviderModel cloudServiceProvider)
        {
            // Only GoogleDrive and Local have icons; any other provider value leaves the incoming
            // image (null from the caller) unchanged.
            switch (cloudServiceProvider.provider)
            {
                case CloudProviders.GoogleDrive:
                    image = Image.FromFile(IconPath + GoogleDriveIcon);
                    break;
                case CloudProviders.Local:
                    image = Image.FromFile(IconPath + LocalIcon);
                    break;
            }

            return image;
        }

        /// <summary>
        /// Projects stored records into the public list shape, converting the id GUID to a string
        /// and omitting all credential fields.
        /// </summary>
        private List<SupportedCloudProviderResponseModel> SetupSupportedCloudServiceProviderResponse(
            List<CloudServiceProviderModel> supportedCloudProviderList
        )
        {
            _logger.LogInformation("stepped in SetupSupportedCloudServiceProviderResponse method.");
            return supportedCloudProviderList.Select(supportedCloudProvider => new SupportedCloudProviderResponseModel()
            {
                Id = supportedCloudProvider.id.ToString(),
                CloudProvider = supportedCloudProvider.provider,
                ServiceType = supportedCloudProvider.service_type,
                ScanToRoot = supportedCloudProvider.scan_to_root
            }).ToList();
        }

        /// <summary>
        /// Decrypts the three stored credential fields so the response carries plain-text client
        /// id, secret and redirect URL.
        /// </summary>
        private SupportedCloudProviderDetailsResponseModel SetupSupportedCloudServiceProviderDetailsResponse(
            CloudServiceProviderModel cloudProvider
        )
        {
            _logger.LogInformation("stepped in SetupSupportedCloudServiceProviderDetailsResponse method.");
            return new SupportedCloudProviderDetailsResponseModel()
            {
                ID = cloudProvider.id.ToString(),
                Provider = cloudProvider.provider,
                ClientSecret = new Cryptography().Decrypt(cloudProvider.client_secret, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))),
                ClientId = new Cryptography().Decrypt(cloudProvider.client_id, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))),
                RedirectUrl = new Cryptography().Decrypt(cloudProvider.redirect_url, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))),
            };
        }

        /// <summary>
        /// Loads the existing record by id, validates and applies the new credentials, saves it,
        /// and answers with the record id; when no record matches, the initial Problem() result is
        /// returned unchanged.
        /// </summary>
        private ObjectResult UpdateCloudServiceProvider(SetupCloudServiceProviderRequestModel cloudProviderInfo, Guid cloudProviderId, Guid accountId)
        {
            _logger.LogInformation("stepped in UpdateCloudServiceProvider method.");
            ObjectResult apiResult = Problem();

            CloudServiceProviderModel cloudProviderDetails = _cloudServiceDataAccessProvider.GetCloudServiceSingleRecordById(cloudProviderId);

            if (cloudProviderDetails != null)
            {

                // Item1 carries the validation outcome and Item2 the record to save; Item2 is the
                // same object as cloudProviderDetails once validation succeeds.
                var items = ValidateCloudProviderDetails(cloudProviderInfo, cloudProviderDetails, accountId);
                // Ok().StatusCode is 200, so this succeeds only when validation marked its result
                // with that status.
                if (items.Item1.StatusCode.Equals(Ok().StatusCode))
                {

                    // The record is saved before the success response is built, so a failure
                    // inside the update throws past this point and the client gets the default 500
                    // from the calling action.
                    _cloudServiceDataAccessProvider.UpdateCloudServiceSingleRecord(items.Item2);
                    if (!string.IsNullOrEmpty(items.Item2.id.ToString()))
                    {
                        apiResult = Ok(new
                        {
                            Type = ResponseType.Ok,
                            Id = items.Item2.id.ToString()
                        });
                    }
                    _logger.LogInformation("successful cloud service provider details update");

                }
                else
                {
                    // The validation error result, such as the missing-parameters response, is
                    // passed to the client as is.
                    apiResult = (ObjectResult)items.Item1;
                }
            }


            return apiResult;
        }

        /// <summary>
        /// Requires all three of ClientSecret, ClientId and RedirectUrl to be non-empty; if
        /// cloudProviderInfo itself is null the property access throws and the caller's catch
        /// returns the default 500.
        /// </summary>
        private Tuple<ObjectResult, CloudServiceProviderModel> ValidateCloudProviderDetails(SetupCloudServiceProviderRequestModel cloudProviderInfo, CloudServiceProviderModel cloudProviderDetails, Guid accountId)
        {
            _logger.LogInformation("stepped in ValidateCloudProviderDetails method.");
            ObjectResult apiResult = Problem();
            // On the failure branch this empty model is returned in Item2 but never saved, because
            // the caller only uses Item2 when Item1 has status 200.
            CloudServiceProviderModel updatedCloudProviderDetails = new CloudServiceProviderModel();
            if (string.IsNullOrEmpty(cloudProviderInfo.ClientSecret) || string.IsNullOrEmpty(cloudProviderInfo.ClientId) || string.IsNullOrEmpty(cloudProviderInfo.RedirectUrl))
            {
                apiResult = _errorResponses.ParametersMissing();
                _logger.LogInformation("missing cloud service provider details.");
            }
            else
            {
                updatedCloudProviderDetails = SetupCloudServiceProviderDetails(cloudProviderInfo: cloudProviderInfo, cloudProviderDetails: cloudProviderDetails, accountId: accountId);
                // Success is signalled only by changing the status code of the Problem() result to
                // 200; the caller checks the code, not the result's type or body.
                apiResult.StatusCode = Ok().StatusCode;
                _logger.LogInformation("successful validation on cloud service provider details.");
            }
            return new Tuple<ObjectResult, CloudServiceProviderModel>(apiResult, updatedCloudProviderDetails);
        }

        /// <summary>
        /// Mutates the record that was loaded from storage in place and returns that same instance,
        /// so the caller saves the object it fetched.
        /// </summary>
        private CloudServiceProviderModel SetupCloudServiceProviderDetails(SetupCloudServiceProviderRequestModel cloudProviderInfo, CloudServiceProviderModel cloudProviderDetails, Guid accountId)
        {
            _logger.LogInformation("stepped in SetupCloudServiceProviderDetails method.");
            // Each field is encrypted separately with the same derived key that
            // SetupSupportedCloudServiceProviderDetailsResponse uses to decrypt it.
            cloudProviderDetails.client_id = new Cryptography().Encrypt(cloudProviderInfo.ClientId, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
            cloudProviderDetails.client_secret = new Cryptography().Encrypt(cloudProviderInfo.ClientSecret, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
            cloudProviderDetails.redirect_url = new Cryptography().Encrypt(cloudProviderInfo.RedirectUrl, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
            // Records the requesting account as the last editor.
            cloudProviderDetails.modified_by = accountId;
            // Uses local server time, not UTC.
            cloudProviderDetails.modified_on = DateTime.Now;
            return cloudProviderDetails;
        }
    }
}
