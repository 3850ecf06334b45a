namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Keys of the service's own encryption. Key and FTPDestinationKey are Base64 of UTF-16 text;
    /// DefaultLoginEncryptionCode is the default-login code encrypted with Key.
    /// </summary>
    public static class Encryption
    {
        public const string Key = "MAB3AFkAawBUADAANgBUAGMAbwBkAHoAOQBSAGUAZgAzADAAUgBGAFQAbgB3AEMAUQBhAGMASAB4ADEANwBLAA==";
        public const string FTPDestinationKey = "VwBkAEMARABSAHoAVAB6AHUAZAA5ADEAUQBCAG0AWABYADIASwAtAFUAUABuAGwAawB6AHYAOAB1AGEAUABUAA==";
        public const string DefaultLoginEncryptionCode = "TuRUPIJllTUkGoDrHEGs0EnuBhsHXAeJOh01duqLy3GlyDDHlytLUwYcyqNtY/Rq";
    }
}
