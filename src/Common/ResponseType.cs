/*
 * Holds the codes for a reply's type field as compile-time constants. Each value is spelled
 * exactly like its own name, for example NotFound is "NotFound". Renaming a constant must leave
 * its string unchanged, because the string is what goes out.
 */
namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Values of the "type" field of every reply; clients key on them.
    /// </summary>
    public static class ResponseType
    {
        public const string AccountLocked = "AccountLocked";
        public const string BadRequest = "BadRequest";
        public const string Conflict = "Conflict";
        public const string DuplicateEntry = "DuplicateEntry";
        public const string EmailSendingFailed = "EmailSendingFailed";
        public const string Forbidden = "Forbidden";
        public const string IncompleteResponse = "IncompleteResponse";
        public const string InsufficientPermission = "InsufficientPermission";
        public const string LimitExceeded = "LimitExceeded";
        public const string MethodNotAllowed = "MethodNotAllowed";
        public const string NotFound = "NotFound";
        /// <summary>
        /// Ok is mixed case, while ResponseMessage.OK is "OK", so the two values are not equal
        /// under an ordinal comparison.
        /// </summary>
        public const string Ok = "Ok";
        public const string ParameterFormatIncorrect = "ParameterFormatIncorrect";
        public const string ProxyAuthRequired = "ProxyAuthRequired";
        public const string RateLimitExceeded = "RateLimitExceeded";
        public const string SMTPSettingsNotSet = "SMTPSettingsNotSet";
        public const string ServiceUnavailable = "ServiceUnavailable";
        public const string SystemLocked = "SystemLocked";
        public const string ThumbnailNotFound = "ThumbnailNotFound";
        public const string UnAuthorized = "UnAuthorized";
        public const string Waiting = "Waiting";
    }
}
