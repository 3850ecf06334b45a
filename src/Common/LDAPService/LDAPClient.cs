using System.DirectoryServices.Protocols;
using System.Net;
using System.Text.RegularExpressions;

namespace CloudConnectAgentApp.Common.LDAPService
{
    /// <summary>
    /// Checks a user's credentials against an LDAP authentication server.
    /// </summary>
    public class LDAPClient
    {
        public const int LdapVersion = 3;

        /// <summary>
        /// Makes a client for the user's sign-in. Nothing is kept: isUserValid is given the same
        /// values again and makes each check from its own arguments.
        /// </summary>
        public LDAPClient(string serverHost, string domainName, string username, string password)
        {
        }

        /// <summary>
        /// Binds as the user (simple bind) to serverHost:serverPort, over the transport that security
        /// names: "SSL/TLS" encrypts from the start, "STARTTLS" upgrades before the bind, anything else
        /// binds without encryption.
        /// </summary>
        /// <returns>True if the server accepts the password, false if it refuses it or cannot be reached.</returns>
        public bool isUserValid(string username, string password, string domainName, string serverHost, int serverPort, string? security)
        {
            // A simple bind with an empty password is an unauthenticated bind, which proves nothing.
            if (string.IsNullOrEmpty(password))
            {
                return false;
            }

            string userDistinguishedName = GetUserDistinguishedName(username, domainName);
            try
            {
                using (var connection = new LdapConnection(new LdapDirectoryIdentifier(serverHost, serverPort)))
                {
                    connection.AuthType = AuthType.Basic;
                    connection.SessionOptions.ProtocolVersion = LdapVersion;
                    if (security == "SSL/TLS")
                    {
                        connection.SessionOptions.SecureSocketLayer = true;
                    }
                    else if (security == "STARTTLS")
                    {
                        connection.SessionOptions.StartTransportLayerSecurity(null);
                    }
                    connection.Bind(new NetworkCredential(userDistinguishedName, password));
                }
                return true;
            }
            catch (DirectoryException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gives the entry of the user in the domain: "ldapuser" in "corp.example.com" is
        /// uid=ldapuser,dc=corp,dc=example,dc=com.
        /// </summary>
        private static string GetUserDistinguishedName(string username, string domainName)
        {
            string domainBase = string.Join(",", domainName.Split('.').Select(part => "dc=" + EscapeValue(part)));
            return "uid=" + EscapeValue(username) + "," + domainBase;
        }

        /// <summary>
        /// Escapes the characters that have a meaning in a distinguished name (RFC 4514).
        /// </summary>
        private static string EscapeValue(string value)
        {
            string escaped = Regex.Replace(value, @"[,+""\\<>;=]", match => "\\" + match.Value);
            if (escaped.StartsWith(' ') || escaped.StartsWith('#'))
            {
                escaped = "\\" + escaped;
            }
            if (escaped.EndsWith(' '))
            {
                escaped = escaped.Substring(0, escaped.Length - 1) + "\\ ";
            }
            return escaped;
        }
    }
}
