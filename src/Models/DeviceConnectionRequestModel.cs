/*
 * Connection name and furigana pair, and object initializers must set both required properties.
 */
namespace CloudConnectAgentApp.Models
{
    public class DeviceConnectionRequestModel
    {
        public required string connectionName { get; set; }
        public required string connectionNameFurigana { get; set; }
    }
}
