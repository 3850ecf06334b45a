namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Roles of users.role as the local-folder jobs name them: user is the role that may not own a
    /// local folder, the same role 0 that CloudFolderDataController.IsUserNotAllowed refuses.
    /// </summary>
    public enum UserRoles
    {
        user = 0
    }
}
