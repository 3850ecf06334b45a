namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Sender of mail when the SMTP server needs no authentication.
    /// </summary>
    public static class EmailConstant
    {
        public const string Sender = "noreply@cloudconnectagent.local";
    }
}
