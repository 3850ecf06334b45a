/*
 * Validates an email request and its SMTP settings, builds an HTML MimeMessage and sends it
 * through MailKit, reporting the outcome as an HTTP-style status code. The public SendEmail
 * validates first, then ProcessSendEmail formats the message and passes it to the private
 * SendEmail overload. Exceptions on that path become status codes instead of propagating. When
 * authentication is on, the From address is the configured username and the stored password is
 * decrypted, unless the request marks the password as freshly updated.
 */
using System;
using System.IO;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;
using CloudConnectAgentApp.Models;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using System.Net.Security;


namespace CloudConnectAgentApp.Common
{
    public class EmailService
    {
        public int SendEmail(SendEmailRequestModel sendEmailInfo, EmailConfigurationRequestModel emailConfigurationModel)
        {
            // Stays 400 when validation fails; otherwise ProcessSendEmail supplies 200, 401 or
            // 500. The configuration object is read without a null check.
            int resultStatus = StatusCodes.Status400BadRequest;

            if (IsRequestValid(sendEmailInfo) && IsRequestBodyContainingEmptyParameters(emailConfigurationModel) == false)
            {
                resultStatus = ProcessSendEmail(sendEmailInfo, emailConfigurationModel);
            }

            return resultStatus;
        }

        public EmailConfigurationRequestModel ConvertModelToRequestModel(EmailConfigurationModel emailModel)
        {
            EmailConfigurationRequestModel requestModel = new EmailConfigurationRequestModel();
            requestModel.serverName = emailModel.server_name;
            requestModel.port = emailModel.port.ToString();
            requestModel.username = emailModel.username;
            requestModel.password = emailModel.password;
            requestModel.authenticationProtocol = emailModel.authentication_protocol;
            requestModel.security = emailModel.security;
            // A password loaded from storage is encrypted, and false here makes the sending path
            // decrypt it.
            requestModel.isPasswordUpdated = false;
            requestModel.validateCertificate = emailModel.validate_certificate;
            return requestModel;
        }

        /// <summary>
        /// True means the settings cannot be used. Username and password are required only when
        /// authenticationProtocol equals StatusOn, so with authentication off an empty username
        /// still passes.
        /// </summary>
        public bool IsRequestBodyContainingEmptyParameters(EmailConfigurationRequestModel requestModel)
        {
            bool isAnyParametersEmpty = false;
            if (string.IsNullOrEmpty(requestModel.serverName) ||
                string.IsNullOrEmpty(requestModel.port) ||
                string.IsNullOrEmpty(requestModel.authenticationProtocol) ||
                string.IsNullOrEmpty(requestModel.security) ||
                (requestModel.authenticationProtocol == EmailConfigurationConstants.StatusOn && string.IsNullOrEmpty(requestModel.username)) ||
                (requestModel.authenticationProtocol == EmailConfigurationConstants.StatusOn && string.IsNullOrEmpty(requestModel.password)))
            {
                isAnyParametersEmpty = true;
            }
            return isAnyParametersEmpty;

        }

        private bool IsRequestValid(SendEmailRequestModel sendEmailInfo)
        {
            bool isValid = false;

            if (sendEmailInfo != null && AreRequestInfoValid(sendEmailInfo))
            {
                isValid = true;
            }

            return isValid;
        }

        private bool AreEmailAddressValid(string sender, string receiver)
        {
            bool areValid = false;

            if (IsEmailFormatValid(sender) && IsEmailFormatValid(receiver))
            {
                areValid = true;
            }

            return areValid;
        }

        private bool AreRequestInfoValid(SendEmailRequestModel emailModel)
        {
            bool valid = false;

            string message = emailModel.Message;
            // The sender checked here is always the constant, while receiver, subject and message
            // come from the request. All four must be non-empty before both addresses are parsed.
            string sender = EmailConstant.Sender;
            string subject = emailModel.Subject;
            string receiver = emailModel.Receiver;

            if (string.IsNullOrEmpty(message) == false && string.IsNullOrEmpty(sender) == false && string.IsNullOrEmpty(subject) == false && string.IsNullOrEmpty(receiver) == false && AreEmailAddressValid(sender, receiver))
            {
                return true;
            }

            return valid;
        }

        private bool IsEmailFormatValid(string email)
        {
            try
            {
                // A string counts as valid exactly when the MailAddress constructor accepts it;
                // any exception, including one for null, counts as invalid.
                new MailAddress(email);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private int ProcessSendEmail(SendEmailRequestModel sendEmailInfo, EmailConfigurationRequestModel emailConfigurationModel)
        {
            int httpStatus = StatusCodes.Status200OK;

            // An IOException maps to 401 and any other exception to 500. For example, a
            // non-numeric port makes Int32.Parse throw FormatException, which gives 500.
            try
            {
                MimeMessage mail = FormatMailToSend(sendEmailInfo, emailConfigurationModel);
                SendEmail(emailConfigurationModel, mail);
            }
            catch (IOException)
            {
                httpStatus = StatusCodes.Status401Unauthorized;
            }
            catch (Exception)
            {
                httpStatus = StatusCodes.Status500InternalServerError;
            }

            return httpStatus;

        }

        private MimeMessage FormatMailToSend(SendEmailRequestModel sendEmailInfo, EmailConfigurationRequestModel emailConfigurationModel)
        {
            MimeMessage mail = new MimeMessage();
            mail.From.Add(new MailboxAddress("", FormatMailSender(emailConfigurationModel)));
            mail.To.Add(new MailboxAddress("", sendEmailInfo.Receiver));
            mail.Subject = sendEmailInfo.Subject;
            // The dir attribute comes from TextDir, so a value such as rtl shows the paragraph
            // right to left; Message is inserted as given.
            mail.Body = new TextPart("html")
            {
                Text = "<p dir='" + sendEmailInfo.TextDir + "'>" + sendEmailInfo.Message + "</p>"
            };
            return mail;
        }

        private string FormatMailSender(EmailConfigurationRequestModel emailConfigurationModel)
        {
            if (emailConfigurationModel.authenticationProtocol == EmailConfigurationConstants.StatusOn)
            {
                return emailConfigurationModel.username;
            }
            return EmailConstant.Sender;
        }
        private void SendEmail(EmailConfigurationRequestModel smtpRequestValues, MimeMessage mail)
        {
            using (var client = new MailKit.Net.Smtp.SmtpClient())
            {

                client.ServerCertificateValidationCallback = (sender, cert, chain, sslPolicyErrors) => ServerCertificateValidationHandler(sender, cert, chain, sslPolicyErrors, smtpRequestValues.validateCertificate);
                // The |= operations add TLS 1.3, 1.2 and 1.1 to the protocols the client already
                // allows instead of replacing them.
                client.SslProtocols |= SslProtocols.Tls13;
                client.SslProtocols |= SslProtocols.Tls12;
                client.SslProtocols |= SslProtocols.Tls11;
                // The SslTls setting maps to SecureSocketOptions.Auto and StartTls to a required
                // STARTTLS upgrade; any other value connects without TLS.
                if (smtpRequestValues.security == EmailConfigurationConstants.SecuritySslTls)
                {
                    client.Connect(smtpRequestValues.serverName, Int32.Parse(smtpRequestValues.port), SecureSocketOptions.Auto);
                }
                else if (smtpRequestValues.security == EmailConfigurationConstants.SecurityStartTls)
                {
                    client.Connect(smtpRequestValues.serverName, Int32.Parse(smtpRequestValues.port), SecureSocketOptions.StartTls);
                }
                else
                {
                    client.Connect(smtpRequestValues.serverName, Int32.Parse(smtpRequestValues.port), SecureSocketOptions.None);
                }
                // The timeout is set after Connect, so it applies to authentication and sending
                // but not to the connection itself.
                client.Timeout = 5000;
                // Removing XOAUTH2 stops MailKit from choosing OAuth for this username and
                // password login.
                client.AuthenticationMechanisms.Remove("XOAUTH2");
                if (smtpRequestValues.authenticationProtocol == EmailConfigurationConstants.StatusOn)
                {
                    string password = smtpRequestValues.password;
                    // A password the user has just entered arrives as plain text; otherwise it is
                    // the stored encrypted value and is decrypted with the configured key.
                    if (!smtpRequestValues.isPasswordUpdated)
                    {
                        password = new Cryptography().Decrypt(smtpRequestValues.password, System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(Encryption.Key)));
                    }
                    client.Authenticate(smtpRequestValues.username, password);
                }
                client.Send(mail);
                // Disconnect(true) sends QUIT, and the using block disposes the client even when
                // an earlier step throws.
                client.Disconnect(true);

            }
        }

        /// <summary>
        /// Rejects the server certificate only when validation is enabled and errors were reported;
        /// with validation off, every certificate is accepted.
        /// </summary>
        private bool ServerCertificateValidationHandler(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors,bool validateCertificate)
        {
            bool isValid = true;
            if (validateCertificate && sslPolicyErrors != SslPolicyErrors.None)
            {
                isValid = false;
            }
            return isValid;
        }
    } 
}
