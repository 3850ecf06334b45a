/*
 * Holds one user's account record. It includes identity, role and authentication-server link,
 * credentials (password, pin, salt, security question and answer), and the password-reset link
 * with its validity. It also holds lock state with failed-login and failed-answer counters and
 * their first-failure times, status flags, and created, modified and ftp-modified audit fields.
 * The optional values are nullable.
 */
namespace CloudConnectAgentApp.Models
{
    public class UserModel
    {
        #region Properties

        public Guid id { get; set; }

        public Guid? authentication_server_id { get; set; }

        public string email_address { get; set; }

        public string full_name { get; set; }

        public string? password { get; set; }

        public int role { get; set; }

        public string? username { get; set; }

        public string? pin { get; set; }

        /// <summary>
        /// Stored as raw bytes next to password and pin.
        /// </summary>
        public byte[]? salt { get; set; }

        public string? security_question { get; set; }

        public string? security_answer { get; set; }

        public string? password_reset_link { get; set; }

        public DateTime? password_reset_link_validity { get; set; }

        public bool is_lock { get; set; }

        /// <summary>
        /// Read together with first_failed_login_on; the matching answer counter pairs with
        /// first_failed_answer_on.
        /// </summary>
        public int failed_login_count { get; set; }

        public DateTime? first_failed_login_on { get; set; }

        public DateTime? locked_on { get; set; }

        public int failed_answer_count { get; set; }

        public DateTime? first_failed_answer_on { get; set; }

        public bool is_active { get; set; }

        public bool is_first_time_login { get; set; }

        public bool is_admin_resetted { get; set; }

        public bool data_collection_permission { get; set; }

        public Guid created_by { get; set; }

        public Guid modified_by { get; set; }

        public DateTime created_on { get; set; }

        public DateTime modified_on { get; set; }

        public DateTime ftp_modified_on { get; set; }

        #endregion Properties
    }
}
