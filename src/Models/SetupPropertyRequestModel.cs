/*
 * Sends setup access as a string, unlike the int in SetupPropertyResponseModel.
 */
namespace CloudConnectAgentApp.Models
{
    public class SetupPropertyRequestModel
    {
        public string setupAccess { get; set; } = string.Empty;
    }
}
