namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Key and section of the installer's setup INI read by IniReader.
    /// </summary>
    public static class SetupIniConstants
    {
        public const string AdminModeKey = "AdminMode";
        public const string InstallSettings = "InstallSettings";
    }
}
