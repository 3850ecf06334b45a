namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A mail to send.
    /// </summary>
    public class SendEmailRequestModel
    {
        public string Message { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;
        public string Receiver { get; set; } = string.Empty;
        public string? TextDir { get; set; }
    }
}
