namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Credentials of a sign-in; Type 1 is a sign-in at the printer's panel.
    /// </summary>
    public class LoginInfoRequestModel
    {
        public string? EmailAddressUsername { get; set; }
        public string PasswordPIN { get; set; } = string.Empty;
        public int Type { get; set; }
    }
}
