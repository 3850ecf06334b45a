namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A linked cloud account as the printer's panel lists it.
    /// </summary>
    public class LinkedCloudAccountModelResponseForClient
    {
        public string? CloudAccountId { get; set; }
        public string? Name { get; set; }
        public string? EmailAddress { get; set; }
        public string? LocalPath { get; set; }
        public string? CloudProvider { get; set; }
        public string? Token { get; set; }
        public string? Vector { get; set; }
        public bool IsActive { get; set; }
        public bool HasGoogleItems { get; set; }
        public bool IsLocalPathAccessible { get; set; }
    }
}
