/*
 * Holds the stored settings plus their ID as settable properties; ServerPort is nullable, so a
 * missing port reads as null rather than 0.
 */
namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The stored authentication server settings.
    /// </summary>
    public class AuthenticationServerResponseModel
    {
        public Guid ID { get; set; }
        public string? DomainName { get; set; }
        public string? DomainType { get; set; }
        public string? Security { get; set; }
        public string? ServerHost { get; set; }
        public int? ServerPort { get; set; }
    }
}
