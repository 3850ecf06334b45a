namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Outcome of a call to a cloud service; StatusCode is the HTTP status as text.
    /// </summary>
    public class CloudHttpResponseModel
    {
        public string StatusCode { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
    }
}
