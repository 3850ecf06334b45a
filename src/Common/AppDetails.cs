namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Port on which the service listens and registers itself on printers.
    /// </summary>
    public static class AppDetails
    {
        public static int PortNumber = 9093;
    }
}
