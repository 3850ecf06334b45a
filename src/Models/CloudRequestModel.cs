/*
 * Declares two plain request shapes with settable properties: an access token paired with an
 * identifier, and a paged content query with a search key and page token.
 */
namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Only groups the request shapes of cloud operations.
    /// </summary>
    namespace CloudRequestModel
    {
        public class CloudOperationCommonRequestModel
        {
            public string AccessToken { get; set; } = string.Empty;
            public string Id { get; set; } = string.Empty;
        }

        public class GetCloudContentRequestModel
        {
            public string QueryType { get; set; } = string.Empty;
            public string SearchKey { get; set; } = string.Empty;
            /// <summary>
            /// PageSize and ResourceKind start at zero when unset, and nothing in this class checks
            /// their range.
            /// </summary>
            public int PageSize { get; set; }
            public string PageToken { get; set; } = string.Empty;
            public int ResourceKind { get; set; }
        }
    }
}
