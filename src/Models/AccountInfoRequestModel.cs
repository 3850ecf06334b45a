/*
 * Plain data holder with settable properties and no validation of its own; every string, the
 * server Guid and the nested e-mail request may be left null.
 */
namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Account details sent to add or update a user.
    /// </summary>
    public class AccountInfoRequestModel
    {
        public string? LoggedInUserAccountId { get; set; }
        public string? Username { get; set; }
        public string? PIN { get; set; }
        public string? EmailAddress { get; set; }
        public string? FullName { get; set; }
        public string? Password { get; set; }
        public Guid? AuthenticationServerId { get; set; }
        public int Role { get; set; }
        /// <summary>
        /// Both flags default to false when not set and travel separately from the PIN and Password
        /// values themselves.
        /// </summary>
        public bool IsPINUpdated { get; set; }
        public bool IsPasswordUpdated { get; set; }
        public string? SecurityQuestion { get; set; }
        public string? SecurityAnswer { get; set; }
        public SendEmailRequestModel? SendEmailRequest { get; set; }
    }
}
