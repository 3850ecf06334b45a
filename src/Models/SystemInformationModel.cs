namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Sign-in lock of the printer's panel (table system_information, one row).
    /// </summary>
    public class SystemInformationModel
    {
        public Guid id { get; set; }
        public bool is_active { get; set; }
        public bool is_lock { get; set; }
        public int failed_login_count { get; set; }
        public DateTime? first_failed_login_on { get; set; }
        public DateTime? locked_on { get; set; }
        public DateTime modified_on { get; set; }
    }
}
