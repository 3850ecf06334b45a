/*
 * Holds one device record added by hand: its id, model name, hostname, brand and type, a
 * connection flag, and who created it and when. The string fields start empty instead of null.
 */
namespace CloudConnectAgentApp.Models
{
    public class ManuallyAddedDeviceModel
    {
        #region Properties

        public Guid id { get; set; }

        public string modelname { get; set; } = string.Empty;

        public string hostname { get; set; } = string.Empty;

        public string device_brand { get; set; } = string.Empty;

        public string device_type { get; set; } = string.Empty;

        public bool is_kca_connected { get; set; }

        public Guid created_by { get; set; }

        public DateTime created_on { get; set; }

        #endregion Properties
    }
}
