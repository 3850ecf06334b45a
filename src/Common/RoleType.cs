namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Roles of users.role.
    /// </summary>
    public enum RoleType
    {
        Admin = 0,
        User = 1
    }
}
