/*
 * Plain data holder for one account as returned; Id, Role and IsLocked always hold a value, while
 * the other fields may be null.
 */
namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// One user account as the portal shows it.
    /// </summary>
    public class AccountInfoResponseModel
    {
        public Guid Id { get; set; }
        public string? Username { get; set; }
        public string? FullName { get; set; }
        public string? EmailAddress { get; set; }
        public int Role { get; set; }
        public Guid? AuthenticationServer { get; set; }
        public string? Password { get; set; }
        public string? PIN { get; set; }
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool IsLocked { get; set; }
        public string? SecurityQuestion { get; set; }
        public string? SecurityAnswer { get; set; }
    }
}
