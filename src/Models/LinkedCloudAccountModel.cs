namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A linked cloud account as the portal lists it.
    /// </summary>
    public class LinkedCloudAccountModel
    {
        public string? CloudAccountId { get; set; }
        public string? Name { get; set; }
        public string? EmailAddress { get; set; }
        public string? CloudProvider { get; set; }
        public bool IsActive { get; set; }
    }
}
