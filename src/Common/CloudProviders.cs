/*
 * These constants hold the provider names, so stored provider values and code comparisons agree.
 * Local is also the name of the local-folder destination.
 */
namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Names of the cloud providers (cloud_service_providers.provider).
    /// </summary>
    public static class CloudProviders
    {
        public const string All = "All";
        public const string Evernote = "Evernote";
        public const string GoogleDrive = "GoogleDrive";
        public const string Local = "Local";
        public const string OneDrive = "OneDrive";
    }
}
