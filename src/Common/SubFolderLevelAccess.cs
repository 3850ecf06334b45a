namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// How deep a registered folder may be nested.
    /// </summary>
    public static class SubFolderLevelAccess
    {
        public const int limit_five = 5;
        public const int limit_six = 6;
    }
}
