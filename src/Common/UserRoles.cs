namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Roles of users.role.
    /// </summary>
    public enum UserRoles
    {
        admin = 0,
        user = 1
    }
}
