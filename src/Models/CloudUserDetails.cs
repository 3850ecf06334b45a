namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Name and e-mail address of the owner of a cloud account.
    /// </summary>
    public class CloudUserDetails
    {
        public string? FullName { get; set; }
        public string? EmailAddress { get; set; }
    }
}
