// Stand-in for the maker's Columbus library (not served): the device record that network discovery returns.
namespace Columbus.Models
{
    /// <summary>
    /// A device found on the network.
    /// </summary>
    public class NetworkDeviceInfo
    {
        public string ModelName { get; set; } = string.Empty;

        public string? IPAddress { get; set; }

        public string? HostName { get; set; }
    }
}
