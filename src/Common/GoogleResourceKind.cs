namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Kinds of Drive resources a folder listing asks for.
    /// </summary>
    public enum GoogleResourceKind
    {
        All = 0,
        Folder = 1,
        File = 2
    }
}
