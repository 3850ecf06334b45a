namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// How far the setup has gone (table setup_property, one row).
    /// </summary>
    public class SetupPropertyModel
    {
        public Guid id { get; set; }
        public int setup_access { get; set; }
        public Guid modified_by { get; set; }
        public DateTime modified_on { get; set; }
    }
}
