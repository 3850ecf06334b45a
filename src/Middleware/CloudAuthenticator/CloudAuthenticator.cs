/*
 * Abstract base for per-provider authenticators that keeps the provider detail model given at
 * construction and leaves URL building, code exchange and token refresh to subclasses.
 */
using CloudConnectAgentApp.Models;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Web;

namespace CloudConnectAgentApp.Middleware.CloudAuthenticator
{
    public abstract class CloudAuthenticator
    {
        /// <summary>
        /// Private, so derived classes cannot read it directly.
        /// </summary>
        private SupportedCloudProviderDetailsResponseModel _cloudProviderDetail;

        public CloudAuthenticator(SupportedCloudProviderDetailsResponseModel cloudProviderDetail)
        {
            _cloudProviderDetail = cloudProviderDetail;
        }

        public abstract string GetAuthorizationUrl();
        public abstract Task RequestAccessToken(string code);
        public abstract Task RefreshAccessToken(string refreshToken, string emailAddress);
    }
}
