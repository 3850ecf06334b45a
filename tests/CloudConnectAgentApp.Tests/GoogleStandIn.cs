using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Web;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Middleware.Common;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Links Google Drive accounts through the service and the Google stand-in that CCA_GOOGLE_URL
    /// names (started by scripts/services.d/google.sh).
    /// </summary>
    public static class GoogleStandIn
    {
        public const string ProviderId = "10000000-0000-0000-0000-000000000001";
        public const string ClientId = "client-1.apps.example.com";
        public const string RedirectUrl = "http://localhost:4200/google/callback";

        public static string Url => Environment.GetEnvironmentVariable(GoogleAddress.Setting)
            ?? throw new InvalidOperationException("CCA_GOOGLE_URL is not set: start the services first (see README).");

        public static string Accounts => "api/v1/Accounts/" + ServiceFactory.AdminId + "/CloudAccounts";

        /// <summary>Runs an action with the setup INI in admin mode, as provider setup asks.</summary>
        public static async Task<T> InAdminMode<T>(this ServiceFactory factory, Func<Task<T>> action)
        {
            string ini = ServiceFactory.WriteSetupIni(true);
            try
            {
                return await action();
            }
            finally
            {
                File.Delete(ini);
            }
        }

        public static Task<HttpResponseMessage> SetUpProvider(this ServiceFactory factory, HttpClient client, string clientSecret = "secret-1")
        {
            return factory.InAdminMode(() => client.PutAsJsonAsync("api/v1/CloudServiceProviders/" + ProviderId + "?accountId=" + ServiceFactory.AdminId,
                new { clientId = ClientId, clientSecret, redirectUrl = RedirectUrl }));
        }

        /// <summary>Follows the service's authorization address as a browser would and returns the code.</summary>
        public static async Task<string> Code(HttpClient client, string email)
        {
            JsonElement answer = await client.GetFromJsonAsync<JsonElement>(Accounts + "/AuthorizationUrl?cloudProviderId=" + ProviderId);
            using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var redirect = await browser.GetAsync(answer.GetProperty("authorizationUrl").GetString() + "&login_hint=" + Uri.EscapeDataString(email));
            return HttpUtility.ParseQueryString(redirect.Headers.Location!.Query)["code"]!;
        }

        public static Task<HttpResponseMessage> Link(HttpClient client, string code, string folder = "Scans")
        {
            return client.PostAsync(Accounts + "?code=" + Uri.EscapeDataString(code) + "&cloudProviderId=" + ProviderId + "&defaultScanFoldername=" + folder, null);
        }

        /// <summary>Sets up the provider and links the e-mail's Drive; returns the cloud account id.</summary>
        public static async Task<string> LinkedAccount(this ServiceFactory factory, HttpClient client, string email)
        {
            (await factory.SetUpProvider(client)).EnsureSuccessStatusCode();
            var linked = await Link(client, await Code(client, email));
            linked.EnsureSuccessStatusCode();
            return (await linked.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("cloudAccountId").GetString()!;
        }

        /// <summary>A client of the stand-in's Drive carrying the account's stored access token.</summary>
        public static HttpClient Drive(this ServiceFactory factory, string cloudAccountId)
        {
            var client = new HttpClient { BaseAddress = new Uri(Url + "/") };
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", factory.Tokens(cloudAccountId).AccessToken);
            return client;
        }

        /// <summary>Puts a file into the account's Drive with a resumable upload; returns its id.</summary>
        public static async Task<string> Upload(HttpClient drive, string name, string mimeType, byte[] content)
        {
            var session = await drive.PostAsJsonAsync("upload/drive/v3/files?uploadType=resumable", new { name, mimeType });
            var bytes = new ByteArrayContent(content);
            bytes.Headers.ContentRange = new ContentRangeHeaderValue(0, content.Length - 1, content.Length);
            var uploaded = await drive.PutAsync(session.Headers.Location, bytes);
            return (await uploaded.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("id").GetString()!;
        }

        /// <summary>Waits for what the service does in the background (the token tracker ticks once a minute).</summary>
        public static async Task Until(Func<Task<bool>> condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(150); !await condition(); await Task.Delay(300))
            {
                Assert.True(DateTime.Now < end, "timed out");
            }
        }

        public static Task Until(Func<bool> condition)
        {
            return Until(() => Task.FromResult(condition()));
        }

        public static Models.TokenModel Tokens(this ServiceFactory factory, string cloudAccountId)
        {
            var id = ("id", Guid.Parse(cloudAccountId));
            return new Cryptography().DecryptToken((string)factory.Sql("SELECT token FROM cloud_accounts WHERE id = @id", id)!,
                                                   (string)factory.Sql("SELECT vector FROM cloud_accounts WHERE id = @id", id)!);
        }
    }
}
