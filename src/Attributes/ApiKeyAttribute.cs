/*
 * Guards any controller or action it marks: before the action runs, it reads the expected key from
 * configuration on each request, and any mismatch sets a 401 result that stops the request.
 */
using CloudConnectAgentApp.Common;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace CloudConnectAgentApp.Attributes
{
    /// <summary>
    /// Lets a request through only when its ApiKey header equals the ApiKey setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class ApiKeyAttribute : Attribute, IAuthorizationFilter
    {
        private const string ApiKeyHeaderName = "ApiKey";

        public void OnAuthorization(AuthorizationFilterContext context)
        {
            var configuration = context.HttpContext.RequestServices.GetRequiredService<IConfiguration>();
            // The same name, ApiKey, is both the configuration key and the request header, so
            // renaming the constant changes both at once.
            string? apiKey = configuration[ApiKeyHeaderName];

            // An empty or missing setting rejects every request. The comparison is ordinal and
            // case-sensitive, and a header sent twice becomes comma-joined text that can't match.
            if (string.IsNullOrEmpty(apiKey) ||
                !context.HttpContext.Request.Headers.TryGetValue(ApiKeyHeaderName, out var requestApiKey) ||
                !string.Equals(apiKey, requestApiKey.ToString()))
            {
                // Setting Result ends the request here; leaving it null lets the request continue.
                context.Result = new UnauthorizedObjectResult(new { type = ResponseType.UnAuthorized, message = ResponseMessage.UnAuthorized });
            }
        }
    }
}
