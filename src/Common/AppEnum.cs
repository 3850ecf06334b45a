namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Values that the printer's device_control service sends and takes as text; their names are
    /// compared with, and sent as, the SOAP values.
    /// </summary>
    public static class AppEnum
    {
        /// <summary>
        /// Failures that set_cloud_interface_information reports.
        /// </summary>
        public enum SetCloudInterfaceInformationResult
        {
            INTERNAL_ERROR,
            DEEP_SLEEP_NOW_ERROR
        }

        /// <summary>
        /// Outcomes of a call that did not reach the service, or that the device refused.
        /// </summary>
        public enum DeviceControlCommunicationResult
        {
            NOT_SUPPORTED_ERROR,
            CONNECTION_ERROR,
            DEEP_SLEEP_NOW_ERROR
        }

        /// <summary>
        /// Results of the cloud interface and cloud access account enumeration calls.
        /// </summary>
        public enum DeviceControlConnectionResult
        {
            SUCCESS,
            CONNECTION_ERROR,
            NOT_SUPPORTED_ERROR,
            PREPARING_NOW
        }

        /// <summary>
        /// Cloud agent mode of the device.
        /// </summary>
        public enum CloudAgentMode
        {
            ON
        }

        /// <summary>
        /// Result of the last page of a cloud access account enumeration.
        /// </summary>
        public enum CloudAccessAccountInformationResult
        {
            ALL_GET_COMPLETE
        }

        /// <summary>
        /// How the device reaches the cloud agent.
        /// </summary>
        public enum CloudAgentInterfaceType
        {
            NETWORK
        }

        /// <summary>
        /// Whether the device validates the cloud agent's HTTPS certificate.
        /// </summary>
        public enum CloudAgentHttpCertificateValidationMode
        {
            ON
        }

        /// <summary>
        /// Whether the device signs in to the cloud agent by itself.
        /// </summary>
        public enum CloudAgentAutoLoginSetting
        {
            OFF
        }

        /// <summary>
        /// Whether the device relays access rights to the cloud agent.
        /// </summary>
        public enum CloudAgentAccessRightsRelayPoint
        {
            PERMIT
        }

        /// <summary>
        /// Level of the server certificate verification.
        /// </summary>
        public enum CertificateLevelSettingEnum
        {
            LEVEL_1
        }

        /// <summary>
        /// How the revocation of a server certificate is checked.
        /// </summary>
        public enum CertificateRevocationMethod
        {
            OCSP
        }

        /// <summary>
        /// Signature algorithms a server certificate may use.
        /// </summary>
        public enum CertificateSigningCriteria
        {
            SHA2
        }
    }
}
