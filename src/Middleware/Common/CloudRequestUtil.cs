/*
 * Sends the agent's HTTP calls to the cloud storage service and returns the response as a string,
 * a byte array or the raw message. The constructor builds one HttpClientHandler from the proxy
 * settings, or a plain handler if that fails. Every send method wraps that shared handler in a new
 * HttpClient. Authenticated calls send the access token as a Bearer Authorization header, except
 * GetThumbnailLink, which puts it in the query string. Each send method catches any exception,
 * logs it and returns a 407 ProxyAuthenticationRequired response instead, so callers get a status
 * code rather than an exception. Uploads take two calls: SendGetResumableUrlRequest opens the
 * session, then SendUploadByChunkRequest PUTs each chunk.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Models;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;

namespace CloudConnectAgentApp.Middleware.Common
{
    /// <summary>
    /// CloudRequestUtil is a util class for handling all cloud requests
    /// </summary>
    public class CloudRequestUtil
    {
        #region Variables

        /// <summary>
        /// Kept after construction, but only the constructor reads it, to build the proxy.
        /// </summary>
        private ProxyServerModel _proxyServerSettings;
        /// <summary>
        /// Built once in the constructor and shared by every HttpClient this class creates, so all
        /// requests use the same proxy setup.
        /// </summary>
        private HttpClientHandler _httpClientHandler;
        private Microsoft.Extensions.Logging.ILogger _logger;
        private static readonly string COLON = ":";
        private static readonly string HTTP = "http://";

        #endregion Variables

        /// <summary>
        /// constructor CloudRequestUtil
        /// </summary>
        /// <param name="proxyServerSettings">ProxyServerModel</param>
        /// <param name="logger">Microsoft.Extensions.Logging.ILogger</param>
        public CloudRequestUtil(ProxyServerModel proxyServerSettings, Microsoft.Extensions.Logging.ILogger logger)
        {
            _logger = logger;
            _proxyServerSettings = proxyServerSettings;
            try
            {
                // Any failure while building the proxy jumps to the catch below. This includes
                // null settings, a server or port that doesn't form a valid URI, and a password
                // that can't be decrypted. Credentials is assigned after UseDefaultCredentials, so
                // the decrypted username and password are the credentials the proxy keeps.
                // BypassProxyOnLocal is false, so local addresses also go through the proxy.
                var webProxy = new WebProxy
                {
                    Address = new Uri(string.Concat(
                        HTTP,
                        _proxyServerSettings.server,
                        COLON,
                        _proxyServerSettings.port)),
                    BypassProxyOnLocal = false,
                    UseDefaultCredentials = true,
                    Credentials = new NetworkCredential(
                        _proxyServerSettings.username,
                        new Cryptography().Decrypt(
                            _proxyServerSettings.password,
                            Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key))))
                };
                _httpClientHandler = new HttpClientHandler
                {
                    Proxy = webProxy
                };
            }
            catch (Exception exception)
            {
                // Fallback: a handler with no explicit proxy. The failure is only logged, so the
                // object is still usable.
                _httpClientHandler = new HttpClientHandler();
                _logger.LogError(string.Concat("Exception:: ", exception.Message));
            }
        }

        /// <summary>
        /// SendRequest
        /// </summary>
        /// <param name="method">HttpMethod</param>
        /// <param name="uri">string</param>
        /// <returns>Task</returns>
        public async Task<string> SendRequest(HttpMethod method, string uri)
        {
            // Returns the response body as text, whatever the status code. The caller has to tell
            // an error body from a success body.
            HttpResponseMessage response;
            try
            {
                HttpClient client = new HttpClient(_httpClientHandler);

                // An invalid or relative URI string makes new Uri throw here. The catch then turns
                // that into the 407 fallback.
                HttpRequestMessage request = new HttpRequestMessage(method, string.Empty)
                {
                    RequestUri = new Uri(uri)
                };

                response = await client.SendAsync(request);
            }
            catch (Exception exception)
            {
                // The fallback response has no body from any server. ReadStringResponse then
                // returns an empty string instead of throwing.
                response = new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired);
                _logger.LogError(string.Concat("SendRequest#Exception:: ", exception.Message));
            }
            return await ReadStringResponse(response);
        }

        /// <summary>
        /// SendGetFileMediaRequest
        /// </summary>
        /// <param name="accessToken">string</param>
        /// <param name="uri">string</param>
        /// <returns>byte <array></returns>
        public async Task<byte[]> SendGetFileMediaRequest(string accessToken, string uri)
        {
            // The arguments are two strings, so this calls the private Bearer-token GET overload,
            // not the public HttpMethod overload.
            var response = await SendRequest(accessToken, uri);
            // Returns null unless the download answered 200.
            return await ReadByteResponse(response);
        }

        /// <summary>
        /// GetThumbnailLink
        /// </summary>
        /// <param name="fileId">fileId</param>
        /// <param name="cloudAccount">cloudAccount</param>
        /// <returns>Task</returns>
        public async Task<HttpResponseMessage> GetThumbnailLink(string fileId, CloudAccountModel? cloudAccount)
        {
            HttpResponseMessage response;
            try
            {
                // cloudAccount is declared nullable, but it is dereferenced without a check. A
                // null account throws inside this try and comes back as the 407 fallback.
                HttpClient httpClient = new HttpClient(_httpClientHandler);
                //Decrypting the cloud tokens
                var tokens = new Cryptography().DecryptToken(cloudAccount.token, cloudAccount.vector);
                var accessToken = tokens.AccessToken;
                // Built as GetFileUrl + fileId + "?fields=thumbnailLink" + "&access_token=" +
                // token. So file F and token T produce
                // ".../files/F?fields=thumbnailLink&access_token=T". The token goes in the query,
                // so no Authorization header is set.
                var thumbnailLink = string.Concat(
                    CloudStringConstants.GoogleUrl.GetFileUrl,
                    fileId,
                    CloudStringConstants.GoogleThumbnailLinkQuery.ThumbnailLink,
                    CloudStringConstants.GoogleGetAllFilesQuery.AccessToken,
                    accessToken);
                // The raw response is returned, so the caller reads the thumbnail link out of its
                // body.
                response = await httpClient.GetAsync(thumbnailLink);
            }
            catch (Exception exception)
            {
                response = new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired);
                _logger.LogError(string.Concat("GetThumbnailLink#Exception:: ", exception.Message));
            }
            return response;
        }
        /// <summary>
        /// SetGetFilePreviewThumbnailRequest
        /// </summary>
        /// <param name="uri">string</param>
        /// <returns>Task</returns>
        public async Task<HttpResponseMessage> SetGetFilePreviewThumbnailRequest(string uri)
        {
            HttpResponseMessage response;
            try
            {
                HttpClient httpClient = new HttpClient(_httpClientHandler);
                // No Authorization header is added, so the URI must be fetchable exactly as given.
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, new Uri(uri));
                response = await httpClient.SendAsync(request);
            }
            catch (Exception exception)
            {
                response = new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired);
                _logger.LogError(string.Concat("SetGetFilePreviewThumbnailRequest#Exception:: ", exception.Message));
            }
            return response;
        }

        /// <summary>
        /// SendGetFileDataRequest
        /// </summary>
        /// <param name="accessToken">string</param>
        /// <param name="uri">string</param>
        /// <returns>HttpResponseMessage</returns>
        public async Task<HttpResponseMessage> SendGetFileDataRequest(string accessToken, string uri)
        {
            // Same Bearer GET as SendGetFileMediaRequest, but returns the whole message so the
            // caller can check its status and headers.
            return await SendRequest(accessToken, uri);
        }

        /// <summary>
        /// SendGetResumableUrlRequest
        /// </summary>
        /// <param name="file">FileStream</param>
        /// <param name="fileType">string</param>
        /// <param name="metadata">string</param>
        /// <param name="accessToken">string</param>
        /// <returns>Task</returns>
        public async Task<HttpResponseMessage> SendGetResumableUrlRequest(FileStream file, string fileType, string metadata, string accessToken)
        {
            HttpResponseMessage response;
            try
            {
                HttpClient httpClient = new HttpClient(_httpClientHandler);

                // Each call creates its own HttpClient, so setting DefaultRequestHeaders here
                // affects only this request.
                httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue(CloudStringConstants.GetFileFromGoogleDriveQuery.Bearer, accessToken);
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, string.Empty)
                {
                    RequestUri = new Uri(CloudStringConstants.GoogleUrl.UploadUrl),
                    Content = new StringContent(
                        metadata,
                        Encoding.UTF8,
                        CloudStringConstants.GoogleUploadHeaders.MediaType)
                };
                // The X-Upload headers describe the file the later chunk PUTs will carry. The body
                // itself is only the JSON metadata.
                request.Headers.Add(CloudStringConstants.GoogleUploadHeaders.ContentType, fileType);
                // Only the stream's Length is read; its bytes are not sent in this request.
                request.Headers.Add(CloudStringConstants.GoogleUploadHeaders.UploadContentLength, file.Length.ToString());
                // StringContent has already set "application/json; charset=utf-8". This line
                // replaces that with the bare media type, with no charset.
                request.Content.Headers.ContentType = new MediaTypeHeaderValue(
                    CloudStringConstants.GoogleUploadHeaders.MediaType);

                response = await httpClient.SendAsync(request);
                // The stream is closed here, after a successful send, so the caller must not use
                // it afterwards.
                file.Close();
            }
            catch (Exception exception)
            {
                response = new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired);
                _logger.LogError(string.Concat("SendGetResumableUrlRequest#Exception:: ", exception.Message));
            }
            return response;
        }

        /// <summary>
        /// SendUploadByChunkRequest
        /// </summary>
        /// <param name="chunkData">byte <array></param>
        /// <param name="uri">Uri</param>
        /// <param name="accessToken">string</param>
        /// <param name="offset">long</param>
        /// <param name="chunkSize">byte <array></param>
        /// <param name="totalSize">long</param>
        /// <returns>Task</returns>
        public async Task<HttpResponseMessage> SendUploadByChunkRequest(byte[] chunkData, Uri uri, string accessToken, long offset, byte[] chunkSize, long totalSize)
        {
            HttpResponseMessage response;
            try
            {
                HttpClient httpClient = new HttpClient(_httpClientHandler);

                httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue(CloudStringConstants.GetFileFromGoogleDriveQuery.Bearer, accessToken);
                // Sent to the session URI returned by the resumable request. The Bearer token is
                // attached again on every chunk.
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, uri);
                request.Content = new ByteArrayContent(chunkData);
                // Content-Length and the range end both come from chunkSize.Length, not
                // chunkData.Length, so the two arrays must be the same length.
                request.Content.Headers.Add(CloudStringConstants.GoogleUploadHeaders.ContentLength, chunkSize.Length.ToString());
                //Setting offset before continuing
                request.Content.Headers.Add(CloudStringConstants.GoogleUploadHeaders.ContentRange,
                    "bytes " + offset + "-" + (offset + chunkSize.Length - 1) + "/" + totalSize);

                response = await httpClient.SendAsync(request);
            }
            catch (Exception exception)
            {
                response = new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired);
                _logger.LogError(string.Concat("SendUploadByChunkRequest#Exception:: ", exception.Message));
            }
            return response;
        }

        /// <summary>
        /// SendCreateDefaultScanFolder
        /// </summary>
        /// <param name="cloudAccount">CloudAccountModel</param>
        /// <param name="uri">Uri</param>
        /// <param name="defaultScanFoldername">string</param>
        /// <returns>Task</returns>
        public async Task<string> SendCreateDefaultScanFolder(CloudAccountModel cloudAccount, Uri uri, string defaultScanFoldername)
        {
            HttpResponseMessage response;
            try
            {
                HttpClient httpClient = new HttpClient(_httpClientHandler);
                // This POST carries no Authorization header, so any credentials must already be in
                // the URI.
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri);
                // The folder name and the account's email address go into the request body.
                var metadata = CreateFileMetadata(cloudAccount, defaultScanFoldername);
                // The metadata goes out as JSON, so the server reads the name, type and sharing.
                request.Content = new StringContent(metadata, Encoding.UTF8, CloudStringConstants.GoogleUploadHeaders.MediaType);

                response = await httpClient.SendAsync(request);
            }
            catch (Exception exception)
            {
                response = new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired);
                _logger.LogError(string.Concat("SendCreateDefaultScanFolder#Exception:: ", exception.Message));
            }
            return await ReadStringResponse(response);
        }

        /// <summary>
        /// CreateFileMetadata
        /// </summary>
        /// <param name="cloudAccount">CloudAccountModel</param>
        /// <param name="defaultScanFoldername">string</param>
        /// <returns>string</returns>
        private static string CreateFileMetadata(
            CloudAccountModel cloudAccount, string defaultScanFoldername)
        {
            //This is for sharing the file with owner.
            var sharingPermission = new
            {
                shared = true,
                emailAddress = cloudAccount.email_address
            };

            // System.Text.Json keeps the anonymous members' names as written. For folder name N
            // and email E the body is
            // {"name":"N","mimeType":"application/vnd.google-apps.folder","permissions":{"shared":true,"emailAddress":"E"}}.
            var metadata = new
            {
                name = defaultScanFoldername,
                mimeType = CloudStringConstants.GoogleStrings.GoogleFolderMimeType,
                permissions = sharingPermission
            };
            return JsonSerializer.Serialize(metadata);
        }

        /// <summary>
        /// SendRefreshTokenStatusInfoRequest
        /// </summary>
        /// <param name="method">HttpMethod</param>
        /// <param name="uri">string</param>
        /// <returns>Task</returns>
        public async Task<HttpResponseMessage> SendRefreshTokenStatusInfoRequest(HttpMethod method, string uri)
        {
            // Works like the public SendRequest, but returns the raw message instead of reading
            // its body. The caller can then check whether the token status request succeeded.
            HttpResponseMessage response = new();
            try
            {
                HttpClient client = new HttpClient(_httpClientHandler);

                HttpRequestMessage request = new HttpRequestMessage(method, string.Empty)
                {
                    RequestUri = new Uri(uri)
                };

                response = await client.SendAsync(request);
            }
            catch (Exception exception)
            {
                response = new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired);
                _logger.LogError(string.Concat("Exception:: ", exception.Message));
            }
            return response;
        }

        /// <summary>
        /// SendRequest
        /// </summary>
        /// <param name="accessToken">string</param>
        /// <param name="uri">string</param>
        /// <returns>Task</returns>
        private async Task<HttpResponseMessage> SendRequest(string accessToken, string uri)
        {
            HttpResponseMessage response;
            try
            {
                HttpClient httpClient = new HttpClient(_httpClientHandler);
                // Sets the Bearer header on this call's own HttpClient. The shared handler holds
                // no per-request headers.
                httpClient.DefaultRequestHeaders.Authorization
                    = new AuthenticationHeaderValue(CloudStringConstants.GetFileFromGoogleDriveQuery.Bearer, accessToken);
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, string.Empty)
                {
                    RequestUri = new Uri(uri)
                };

                response = await httpClient.SendAsync(request);
            }
            catch (Exception exception)
            {
                response = new HttpResponseMessage(HttpStatusCode.ProxyAuthenticationRequired);
                _logger.LogError(string.Concat("SendRequest#Exception:: ", exception.Message));
            }
            return response;
        }

        /// <summary>
        /// ReadStringResponse
        /// </summary>
        /// <param name="response">HttpResponseMessage</param>
        /// <returns>Task</returns>
        private async Task<string> ReadStringResponse(HttpResponseMessage response)
        {
            using Stream stream = response.Content.ReadAsStream();
            using StreamReader reader = new StreamReader(stream);
            // Reads the whole body into one string, with no check of the status code.
            return await reader.ReadToEndAsync();
        }

        /// <summary>
        /// ReadByteResponse
        /// </summary>
        /// <param name="response">HttpResponseMessage</param>
        /// <returns>Task</returns>
        private async Task<byte[]> ReadByteResponse(HttpResponseMessage response)
        {
            byte[]? fileContent = null;
            // Only exactly 200 counts as success. Other 2xx codes, such as 206, also give null.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                fileContent = await response.Content.ReadAsByteArrayAsync();
            }
            return fileContent;
        }
    }
}
