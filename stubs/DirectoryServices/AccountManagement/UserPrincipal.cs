// Stand-in for System.DirectoryServices.AccountManagement.UserPrincipal (Windows only): the members
// FTPManager calls, working on the local users of LocalAccountStore.
namespace System.DirectoryServices.AccountManagement
{
    /// <summary>
    /// A local user. SetPassword and Delete take effect at once; Enabled is written by Save.
    /// </summary>
    public class UserPrincipal
    {
        private readonly string _name;

        private UserPrincipal(string name, bool enabled)
        {
            _name = name;
            Enabled = enabled;
        }

        public bool? Enabled { get; set; }

        /// <summary>
        /// The user of that name, or null when there is none.
        /// </summary>
        public static UserPrincipal? FindByIdentity(PrincipalContext context, string identityValue)
        {
            Dictionary<string, string>? properties = LocalAccountStore.ReadUser(identityValue);
            if (properties == null)
            {
                return null;
            }
            return new UserPrincipal(identityValue, !properties.TryGetValue("Enabled", out string? enabled) || bool.Parse(enabled));
        }

        public void SetPassword(string newPassword)
        {
            LocalAccountStore.UpdateUser(_name, new Dictionary<string, string> { ["Password"] = newPassword });
        }

        public void Save()
        {
            LocalAccountStore.UpdateUser(_name, new Dictionary<string, string> { ["Enabled"] = (Enabled ?? true).ToString() });
        }

        public void Delete()
        {
            LocalAccountStore.Delete(_name, LocalAccountStore.UserClass);
        }
    }
}
