namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Values of the stored SMTP settings.
    /// </summary>
    public static class EmailConfigurationConstants
    {
        public const string StatusOn = "ON";
        public const string SecuritySslTls = "SSL/TLS";
        public const string SecurityStartTls = "STARTTLS";
    }
}
