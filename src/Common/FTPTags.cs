namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Names used to keep the local FTP accounts (WinNT provider) and the FTP destination sent to
    /// the printer.
    /// </summary>
    public static class FTPTags
    {
        public const string WinNT = "WinNT://";
        public const string Computer = ",computer";
        public const string User = "user";
        public const string Group = "group";
        public const string SetPassword = "SetPassword";
        public const string Put = "Put";
        public const string Add = "Add";
        public const string Description = "Description";
        public const string FTPUserDescription = "Cloud Connect Agent scan account";
        public const string FTPGroup = "CloudConnectAgentFTPUsers";
        public const string PasswordPrefix = "Cc#1";
        public const string FTPDestination = "FTP";
        public const string FTPPort = "21";
    }
}
