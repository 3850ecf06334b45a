namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The cloud file to print.
    /// </summary>
    public class FileDetailsRequestModel
    {
        public string ID { get; set; } = string.Empty;
    }
}
