/*
 * Runs the Google OAuth flow for linking a cloud account. It builds the consent URL, then
 * exchanges an authorization code or a refresh token at the token endpoint through
 * CloudRequestUtil and turns the parsed JSON into a LinkCloudAccountResponseModel. Every outgoing
 * request reuses the proxy settings read once in the constructor. A body without an "error" key is
 * treated as success: the token model is encrypted and, when no email is known yet, the user's
 * name and email are fetched. Otherwise "error" and "error_description" are copied into an error
 * model, and a ProxyServerAuthException during a refresh is turned into a 407-shaped body so
 * callers get the same response shape.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.Middleware.Common;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;


namespace CloudConnectAgentApp.Middleware.CloudAuthenticator
{
    /// <summary>
    /// Google-specific authenticator built from one provider record, which supplies the client id,
    /// client secret and redirect URL used in every query string.
    /// </summary>
    public class GoogleAuthenticator : CloudAuthenticator
    {
        SupportedCloudProviderDetailsResponseModel _cloudProvider;
        private readonly IProxyServerDataAccessProvider _proxyServerAccessProvider;
        IServiceProvider? _serviceProvider;
        private readonly ILogger _logger;
        /// <summary>
        /// Snapshot passed to each CloudRequestUtil this instance creates; it may be null if no
        /// proxy record exists.
        /// </summary>
        private ProxyServerModel? _proxyServerSettings;

        public GoogleAuthenticator(SupportedCloudProviderDetailsResponseModel cloudProviderDetail, IServiceProvider? serviceProvider, ILogger logger) : base(cloudProviderDetail)
        {
            _cloudProvider = cloudProviderDetail;
            _serviceProvider = serviceProvider;

            // Proxy settings are read once, when the authenticator is built. Every request this
            // instance makes uses that snapshot, even if the record changes later. The scope is
            // released once they are read.
            using var serviceScope = serviceProvider.CreateScope();
            _proxyServerAccessProvider = serviceScope.ServiceProvider.GetRequiredService<IProxyServerDataAccessProvider>();
            _proxyServerSettings = _proxyServerAccessProvider.GetProxyServerRecord();

            _logger = logger;
        }

        public override string GetAuthorizationUrl()
        {
            string url = CreateGoogleAuthorizationUrl(_cloudProvider);

            return url;
        }

        /// <summary>
        /// Passes null email and refresh token, so a successful response always triggers a
        /// user-details lookup and keeps only the refresh_token Google returns. Unlike
        /// RefreshAccessToken, this method catches no exception.
        /// </summary>
        public async override Task<LinkCloudAccountResponseModel> RequestAccessToken(string code)
        {
            dynamic httpResponse = JObject.Parse(await new CloudRequestUtil(_proxyServerSettings, _logger).SendRequest(HttpMethod.Post, CreateRequestAccessTokenQuery(code)));

            LinkCloudAccountResponseModel httpResponseModel = await BuildResponseModel(httpResponse, null, null);

            return httpResponseModel;
        }

        /// <summary>
        /// The known email is passed so no user lookup is made. The current refresh token is passed
        /// so it is kept if the response carries no new one.
        /// </summary>
        public async override Task<LinkCloudAccountResponseModel> RefreshAccessToken(string refreshToken, string emailAddress)
        {
            LinkCloudAccountResponseModel httpResponseModel = new();

            try
            {
                dynamic httpResponse = JObject.Parse(await new CloudRequestUtil(_proxyServerSettings, _logger).SendRequest(HttpMethod.Post, CreateRefreshAccessTokenQuery(_cloudProvider, refreshToken)));

                httpResponseModel = await BuildResponseModel(httpResponse, emailAddress, refreshToken);
            }
            catch (ProxyServerAuthException)
            {
                JObject httpResponse = BuildJObjectFromErrorResponse();
                httpResponseModel = await BuildResponseModel(httpResponse, emailAddress, refreshToken);
            }



            return httpResponseModel;
        }

        /// <summary>
        /// Sends the same refresh-token request as RefreshAccessToken but checks only the HTTP
        /// status. Only 200 counts as valid, and the token body returned is discarded.
        /// </summary>
        public async Task<bool> IsRefreshTokenValid(string refreshToken)
        {
            bool isValid = false;

            var httpResponse = await new CloudRequestUtil(_proxyServerSettings, _logger).SendRefreshTokenStatusInfoRequest(HttpMethod.Post, CreateRefreshAccessTokenQuery(_cloudProvider, refreshToken));

            if (httpResponse.StatusCode.Equals(HttpStatusCode.OK))
            {
                isValid = true;
            }


            return isValid;
        }


        /// <summary>
        /// Mirrors the shape of a Google error body so BuildResponseModel's error branch reads it
        /// unchanged. The "error" value here is the integer 407 rather than an error-code string.
        /// </summary>
        public JObject BuildJObjectFromErrorResponse()
        {
            var jsonObj = new JObject
            {
                ["error"] = (int)HttpStatusCode.ProxyAuthenticationRequired,
                ["error_description"] = ResponseMessage.ProxyAuthRequired
            };     

            return jsonObj;
        }

        #region Private Methods

        /// <summary>
        /// Joins constant query fragments with the provider's client id and redirect URL as they
        /// are; this method applies no URL encoding.
        /// </summary>
        private string CreateGoogleAuthorizationUrl(SupportedCloudProviderDetailsResponseModel cloudDetails)
        {
            string url = CloudStringConstants.GoogleUrl.AuthCodeRetrievalUrl +
                        CloudStringConstants.GoogleAuthCommonQuery.ClientId + cloudDetails.ClientId +
                        CloudStringConstants.GoogleGetAuthQuery.AccessType +
                        CloudStringConstants.GoogleGetAuthQuery.Prompt +
                        CloudStringConstants.GoogleAuthCommonQuery.RedirectUri + cloudDetails.RedirectUrl +
                        CloudStringConstants.GoogleAuthCommonQuery.Scope + CloudStringConstants.GoogleUrl.DriveScope +
                        CloudStringConstants.GoogleGetAuthQuery.ResponseType;

            return url;
        }

        /// <summary>
        /// Appends the access token to the token-info URL.
        /// </summary>
        private string CreateGetTokenStatusHttpRequest(string accessToken)
        {
            string url = CloudStringConstants.GoogleUrl.TokenInfoUrl + CloudStringConstants.GoogleGetAllFilesQuery.AccessToken + accessToken;

            return url;
        }

        /// <summary>
        /// Returns an empty success model, with no token, dates aside, when the response lacks
        /// access_token.
        /// </summary>
        private async Task<LinkAccountSuccessResponseModel> ProcessHttpSucessResponse(dynamic httpResponse, string emailAddress, string refreshToken)
        {
            LinkAccountSuccessResponseModel response = new LinkAccountSuccessResponseModel();

            TokenModel tokenObj = ConvertHttpSuccessResponse(httpResponse);

            if (tokenObj != null && !string.IsNullOrEmpty(tokenObj.AccessToken))
            {
                // A refresh response may omit refresh_token, so the caller's token is stored
                // instead, keeping the encrypted record refreshable.
                if (string.IsNullOrEmpty(tokenObj.RefreshToken))
                {
                    tokenObj.RefreshToken = refreshToken;
                }

                // Encrypt yields the ciphertext and its vector as a pair, and both must be stored
                // to decrypt later.
                var (encryptedTokenValue, vectorValue) = new Cryptography().Encrypt(tokenObj);
                response.EncryptedToken = encryptedTokenValue;
                response.VectorValue = vectorValue;

                // An empty email means a first-time link, which costs one extra GET to learn who
                // the account belongs to.
                if (string.IsNullOrEmpty(emailAddress))
                {
                    var userDetails = await GetUserDetails(tokenObj.AccessToken);
                    response.Name = userDetails.FullName;
                    response.EmailAddress = userDetails.EmailAddress;
                }
            }

            return response;
        }

        /// <summary>
        /// Reads members dynamically from the parsed JSON. expires_in is taken as an int and stored
        /// as text, e.g. 3599 becomes "3599".
        /// </summary>
        private TokenModel ConvertHttpSuccessResponse(dynamic response)
        {
            TokenModel tokenInformation = new TokenModel();
            tokenInformation.AccessToken = response.access_token;
            tokenInformation.RefreshToken = response.refresh_token;
            tokenInformation.TokenType = response.token_type;

            int exp = response.expires_in;
            tokenInformation.TokenExpiration = exp.ToString();

            return tokenInformation;
        }

        /// <summary>
        /// If the response has no "user" object, the returned details keep null name and email.
        /// </summary>
        private async Task<CloudUserDetails> GetUserDetails(string accessToken)
        {
            dynamic response = JObject.Parse(await new CloudRequestUtil(_proxyServerSettings, _logger).SendRequest(HttpMethod.Get, CreateGetUserEmailQuery(accessToken)).ConfigureAwait(false));
            CloudUserDetails userDetails = new CloudUserDetails();

            if (response.user != null)
            {
                userDetails.FullName = response.user.displayName;
                userDetails.EmailAddress = response.user.emailAddress;
            }

            return userDetails;
        }

        /// <summary>
        /// Copies Google's "error" code and "error_description", or the synthetic 407 and proxy
        /// message, without interpreting them.
        /// </summary>
        private CloudHttpResponseModel ProcessHttpErrorResponse(dynamic errorResponse)
        {
            CloudHttpResponseModel errorObj = new CloudHttpResponseModel();

            errorObj.StatusCode = errorResponse.error;
            errorObj.Message = errorResponse.error_description;

            return errorObj;
        }

        /// <summary>
        /// Picks the branch solely on whether the JSON has an "error" member; a success body
        /// without access_token still lands in the success branch.
        /// </summary>
        private async Task<LinkCloudAccountResponseModel> BuildResponseModel(dynamic httpResponse, string emailAddress, string refreshToken)
        {
            LinkCloudAccountResponseModel httpResponseModel = new();

            if (IsResponseOk(httpResponse))
            {
                // Created and modified are both stamped from the local clock at this moment, from
                // two separate DateTime.Now reads.
                httpResponseModel.CloudAccount = await BuildSuccessResponseModel(httpResponse, DateTime.Now, DateTime.Now, emailAddress, refreshToken);
            }
            else
            {
                httpResponseModel.Error = BuildErrorResponseModel(httpResponse);
            }

            return httpResponseModel;
        }

        private CloudHttpResponseModel BuildErrorResponseModel(dynamic httpResponse)
        {
            return ProcessHttpErrorResponse(httpResponse);
        }

        /// <summary>
        /// A null createdDate leaves DateCreated at its default; the only caller here always passes
        /// a value.
        /// </summary>
        private async Task<LinkAccountSuccessResponseModel> BuildSuccessResponseModel(dynamic httpResponse, DateTime? createdDate, DateTime modifiedDate, string? emailAddress, string? refreshToken)
        {
            LinkAccountSuccessResponseModel accountDetails = await ProcessHttpSucessResponse(httpResponse, emailAddress, refreshToken);
            accountDetails.DateModified = modifiedDate;

            if (createdDate != null)
            {
                accountDetails.DateCreated = (DateTime)createdDate;
            }

            return accountDetails;
        }

        /// <summary>
        /// Returns a dynamic bool that is true when the "error" member is absent or null.
        /// </summary>
        private static dynamic IsResponseOk(dynamic httpResponse)
        {
            return httpResponse.error == null;
        }

        /// <summary>
        /// Builds the code-exchange request entirely as a query string, including the client secret
        /// and one-time code, which is sent with POST by RequestAccessToken.
        /// </summary>
        private string CreateRequestAccessTokenQuery(string code)
        {
            string url = CloudStringConstants.GoogleUrl.RequestTokenUrl +
                        CloudStringConstants.GoogleAuthCommonQuery.ClientId + _cloudProvider.ClientId +
                        CloudStringConstants.GoogleAuthCommonQuery.ClientSecret + _cloudProvider.ClientSecret +
                        CloudStringConstants.GoogleAuthCommonQuery.RedirectUri + _cloudProvider.RedirectUrl +
                        CloudStringConstants.GoogleAuthCommonQuery.GrantType + CloudStringConstants.GoogleGrantType.AuthorizationCode +
                        CloudStringConstants.GoogleAuthCommonQuery.Code + code +
                        CloudStringConstants.GoogleAuthCommonQuery.Prompt + CloudStringConstants.GoogleAdditionalParameters.Prompt +
                        CloudStringConstants.GoogleAuthCommonQuery.TriggerOnePick + CloudStringConstants.GoogleAdditionalParameters.TriggerOnePick;

            return url;
        }

        /// <summary>
        /// Builds the user-info request with the access token and a field selector, plus the same
        /// scope used at authorization.
        /// </summary>
        private string CreateGetUserEmailQuery(string accessToken)
        {
            string url = CloudStringConstants.GoogleUrl.EmailRetrievalUrl +
                CloudStringConstants.GoogleGetUserEmailQuery.AccessToken + accessToken +
                CloudStringConstants.GoogleGetUserEmailQuery.Field +
                CloudStringConstants.GoogleAuthCommonQuery.Scope + CloudStringConstants.GoogleUrl.DriveScope;

            return url;
        }

        /// <summary>
        /// Same as the code-exchange query but with the refresh grant and token and no redirect
        /// URI; it is shared by RefreshAccessToken and IsRefreshTokenValid.
        /// </summary>
        private string CreateRefreshAccessTokenQuery(SupportedCloudProviderDetailsResponseModel cloudDetails, string refreshToken)
        {
            string url = CloudStringConstants.GoogleUrl.RequestTokenUrl +
                        CloudStringConstants.GoogleAuthCommonQuery.ClientId + cloudDetails.ClientId +
                        CloudStringConstants.GoogleAuthCommonQuery.ClientSecret + cloudDetails.ClientSecret +
                        CloudStringConstants.GoogleAuthCommonQuery.GrantType + CloudStringConstants.GoogleGrantType.RefreshToken +
                        CloudStringConstants.GoogleAuthCommonQuery.RefreshTokenQuery + refreshToken +
                        CloudStringConstants.GoogleAuthCommonQuery.Prompt + CloudStringConstants.GoogleAdditionalParameters.Prompt +
                        CloudStringConstants.GoogleAuthCommonQuery.TriggerOnePick + CloudStringConstants.GoogleAdditionalParameters.TriggerOnePick;

            return url;
        }

        #endregion
    }
}
