namespace CloudConnectAgentApp.Middleware.Common
{
    /// <summary>
    /// Points Google's addresses at the server named by the environment variable CCA_GOOGLE_URL (a
    /// stand-in on this machine); without it they stay as they are.
    /// </summary>
    public static class GoogleAddress
    {
        public const string Setting = "CCA_GOOGLE_URL";

        /// <summary>
        /// Replaces the scheme and host of an address: with CCA_GOOGLE_URL=http://127.0.0.1:9480,
        /// https://oauth2.googleapis.com/token? becomes http://127.0.0.1:9480/token?.
        /// </summary>
        public static string Rebase(string address)
        {
            string? baseUrl = Environment.GetEnvironmentVariable(Setting);
            if (string.IsNullOrEmpty(baseUrl))
            {
                return address;
            }

            string authority = new Uri(address).GetLeftPart(UriPartial.Authority);
            return baseUrl.TrimEnd('/') + address.Substring(authority.Length);
        }
    }
}
