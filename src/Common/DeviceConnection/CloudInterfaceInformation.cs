/*
 * Data holders for a device's cloud interface settings: connection mode, host, port and login
 * details, plus a nested entry describing how the server certificate is validated.
 */
using System.Collections.Generic;

namespace CloudConnectAgentApp.Common.DeviceConnection
{
    public class CloudInterfaceInformation
    {
        public string Result { get; set; }

        public string Mode { get; set; }

        public string HostName { get; set; }

        /// <summary>
        /// Nullable, so a port that was never set can be told apart from zero.
        /// </summary>
        public int? Port { get; set; }

        public string Type { get; set; }

        public string AutoLogin { get; set; }

        public string HttpCertValidationMode { get; set; }

        public ServerCertificateValidationSettingEntry Validation { get; set; }
    }

    public class ServerCertificateValidationSettingEntry
    {
        /// <summary>
        /// Left null until assigned, since the property has no initializer.
        /// </summary>
        public List<string> CertificateSigning { get; set; }

        public string CertificateVerification { get; set; }

        public string UserRevocationMode { get; set; }
    }
}
