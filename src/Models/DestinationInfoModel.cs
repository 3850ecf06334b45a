namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Where the printer sends scans (the user's FTP drop folder); sent encrypted with
    /// Encryption.FTPDestinationKey.
    /// </summary>
    public class DestinationInfoModel
    {
        public string? DestinationMethod { get; set; }
        public string? Hostname { get; set; }
        public string? Port { get; set; }
        public string? Username { get; set; }
        public string? Password { get; set; }
    }
}
