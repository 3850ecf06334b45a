namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The body of most replies: a type and a message.
    /// </summary>
    public class GenericApiResponseModel
    {
        public string type { get; set; } = string.Empty;
        public string message { get; set; } = string.Empty;
    }
}
