/*
 * An API-key-protected PUT endpoint sets a user's data collection permission. The route's account
 * id is parsed as a Guid and used to load the user. Missing input gets a parameters-missing
 * response and an unknown or unparsable id gets not-found. Otherwise the private helper refuses
 * inactive users, or clears the first-time-login flag, stores the permission, saves the record and
 * returns it in an Ok response.
 */
using CloudConnectAgentApp.Attributes;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;

namespace CloudConnectAgentApp.Controllers
{
    [ApiController]
    [Route("api/v1/")]
    public class DataCollectionController : Controller
    {
        /// <summary>
        /// Supplies the error results for missing parameters, not-found and inactive users.
        /// </summary>
        private IApiResponse _errorResponse;
        private readonly IUserDataAccessProvider _userDataAccessProvider;
        private readonly ILogger _logger;

        public DataCollectionController(IApiResponse apiResponse,
            IUserDataAccessProvider userDataAccessProvider,
            ILogger<DataCollectionController> logger)
        {
            this._errorResponse = apiResponse;
            this._userDataAccessProvider = userDataAccessProvider;
            this._logger = logger;
        }

        [ApiKey]
        [HttpPut("DataCollection/Permission/{accountId}")]
        [ProducesResponseType(200, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(400, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(404, Type = typeof(GenericApiResponseModel))]
        [ProducesResponseType(500, Type = typeof(GenericApiResponseModel))]
        public IActionResult UpdateUserDataCollectionPermission([Required] string accountId, [Required] bool permission)
        {
            _logger.LogInformation("Stepped into UpdateUserDataCollectionPermission");
            // Placeholder only; each branch below replaces it.
            var result = Problem();

            // A value that is not a Guid skips the lookup and leaves user null, so text like "abc"
            // ends in the not-found branch.
            var user = Guid.TryParse(accountId, out var parsedAccountId)
                ? _userDataAccessProvider.GetUserSingleRecordById(accountId: parsedAccountId)
                : null;

            // Checked before the user, so an empty id reports missing parameters even though the
            // lookup also failed.
            if (string.IsNullOrEmpty(accountId) || permission.ToString() == null)
            {
                _logger.LogInformation("Missing Parameters");
                result = _errorResponse.ParametersMissing();
            }
            else if (user == null)
            {
                _logger.LogInformation("User not found");
                result = _errorResponse.NotFoundResponse(ResponseType.NotFound, ResponseMessage.NotFound);
            }
            else
            {
                result = ProceedGetDataCollectionInformation(permission, user);
            }

            return result;
        }

        private ObjectResult ProceedGetDataCollectionInformation(bool permission, UserModel user)
        {
            _logger.LogInformation("Stepped into ProceedGetDataCollectionInformation");
            ObjectResult result;
            if (!user.is_active)
            {
                _logger.LogInformation("user is not active");
                result = _errorResponse.ActionNotAllowedResponse();
            }
            else
            {
                // A first permission update also ends the user's first-time-login state.
                if (user.is_first_time_login == true)
                {
                    user.is_first_time_login = false;
                }

                user.data_collection_permission = permission;

                // Both changes to the user are saved in this single update before the response is
                // built.
                _userDataAccessProvider.UpdateUserRecord(user);

                // The data echoes the stored flag, so a request with permission false returns
                // false.
                result = Ok(new APIResponse<string, bool>(type: ResponseType.Ok, data: user.data_collection_permission));
            }

            return result;
        }
    }
}
