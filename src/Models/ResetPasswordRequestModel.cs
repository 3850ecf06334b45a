/*
 * Pairs an encrypted code string with an optional email send request.
 */
namespace CloudConnectAgentApp.Models
{
    public class ResetPasswordRequestModel
    {
        public string EncryptedCode { get; set; } = string.Empty;
        public SendEmailRequestModel? SendEmailRequest { get; set; }
    }
}
