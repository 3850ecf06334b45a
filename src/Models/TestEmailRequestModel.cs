/*
 * Bundles an email configuration with an email to send, and both start null.
 */
namespace CloudConnectAgentApp.Models
{
    public class TestEmailRequestModel
    {
        public EmailConfigurationRequestModel? emailConfigurationRequest {get; set;}
        public SendEmailRequestModel? sendEmailRequest { get; set; }
    }
}
