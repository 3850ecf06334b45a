/*
 * Carries one flag for proxy authentication validation, which is false by default.
 */
namespace CloudConnectAgentApp.Models
{
    public class UpdateValidateProxyAuthenticationValueRequestModel
    {
        public bool validateProxyAuthentication { get; set; }
    }
}
