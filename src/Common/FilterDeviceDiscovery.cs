namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Model-name prefixes by which network discovery keeps a device: the standard installation
    /// keeps the KM (Jalrovik) models, the OEM one the OLIVETTI and the TA / UTAX models.
    /// </summary>
    public static class FilterDeviceDiscovery
    {
        public static string[] kmDevices = { "KM", "Jalrovik" };

        public static string[] oemOlivettiDevices = { "OLIVETTI", "Olivetti" };

        public static string[] oemTaTuxDevices = { "TA", "UTAX" };
    }
}
