namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// One user of the user list.
    /// </summary>
    public class OkGetUsersResponseModel
    {
        public Guid Id { get; set; }
        public Guid? AuthenticationServer { get; set; }
        public string? EmailAddress { get; set; }
        public string? FullName { get; set; }
        public string? Password { get; set; }
        public int Role { get; set; }
        public string? Username { get; set; }
        public string? Pin { get; set; }
        public bool IsLocked { get; set; }
    }
}
