namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A linked cloud account of a user (table cloud_accounts). For the Local provider, email_address
    /// holds the folder path.
    /// </summary>
    public class CloudAccountModel
    {
        public Guid id { get; set; }
        public Guid user_id { get; set; }
        public Guid cloud_provider_id { get; set; }
        public string? email_address { get; set; }
        public string? full_name { get; set; }
        public string? token { get; set; }
        public string? vector { get; set; }
        public bool is_active { get; set; }
        public bool is_token_active { get; set; }
        public Guid created_by { get; set; }
        public DateTime created_on { get; set; }
        public Guid modified_by { get; set; }
        public DateTime modified_on { get; set; }
    }
}
