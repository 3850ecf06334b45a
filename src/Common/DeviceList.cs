namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Which devices a discovery lists.
    /// </summary>
    public enum DeviceList
    {
        All,
        ManuallyAdded
    }
}
