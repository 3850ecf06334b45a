namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A printer found on the network or added by hand.
    /// </summary>
    public class DiscoveredDeviceModel
    {
        public string? ModelName { get; set; }
        public string? IPAddress { get; set; }
        public string? HostName { get; set; }
        public string? DeviceBrand { get; set; }
        public string? DeviceType { get; set; }
        public string? DeviceConnection { get; set; }
        public bool IsConnected { get; set; }
        public bool IsDBRecord { get; set; }
    }
}
