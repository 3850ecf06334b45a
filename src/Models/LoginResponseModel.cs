namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The signed-in account.
    /// </summary>
    public class LoginResponseModel
    {
        public Guid AccountId { get; set; }
        public string? AccountName { get; set; }
        public string? AccountEmail { get; set; }
        public int Role { get; set; }
    }
}
