namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Characters trimmed from folder paths.
    /// </summary>
    public static class CharacterToTrim
    {
        public const char Qoutation = '"';
        public const char BackwardSlash = '\\';
    }
}
