namespace CloudConnectAgentApp.Common.LDAPService
{
    /// <summary>
    /// Checks a user's credentials against an LDAP authentication server.
    /// </summary>
    public class LDAPClient
    {
        public LDAPClient(string serverHost, string domainName, string username, string password)
        {
        }

        public bool isUserValid(string username, string password, string domainName, string serverHost, int serverPort, string? security)
        {
            return false;
        }
    }
}
