namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The address at which the user authorizes access to a cloud account.
    /// </summary>
    public class OkGetAuthorizationUrlResponseModel
    {
        public string type { get; set; } = string.Empty;
        public string authorizationUrl { get; set; } = string.Empty;
    }
}
