/*
 * Holds the values for sending usage events to GA4, with each event name paired with its category.
 * Source values separate standard and OEM installations, and status values record success or
 * failure.
 */
namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Google Analytics 4 Measurement Protocol: address, event names and parameters. The prod_ga4_*
    /// values are encrypted with Encryption.Key.
    /// </summary>
    public static class GA4Constants
    {
        public static readonly string ga4URL = Middleware.Common.GoogleAddress.Rebase("https://www.google-analytics.com/mp/collect");
        /// <summary>
        /// The prefixes build the query: measurement_id opens it with "?" and api_secret follows
        /// with "&amp;", so they go after ga4URL in that order.
        /// </summary>
        public const string measurement_id = "?measurement_id=";
        public const string api_secret = "&api_secret=";
        public const string prod_ga4_measurement_id = "jrni1yLTE9e1fzULIQjEATUhE2QkEvbj64f5hwUa72Q=";
        public const string prod_ga4_api_secret = "kd9u72SIQ1tH5bEJeiqbXZSuKLfgG/2z15LNOUjJFBo5gCUMtbBHd6btzrrEOoao";
        public const string prod_ga4_client_id = "hFQngQnvvcMkLx48yovNcfQiHv2PDX1TA6VtPyhXPrpT7OYCKSchw3bl4DOtgP6f";
        public const string event_source_km = "standard";
        public const string event_source_oem = "oem";
        public const string event_status_success = "success";
        public const string event_status_failed = "failed";
        public const string login_event = "login";
        public const string authentication_category = "authentication";
        public const string login_device_type = "mfp";
        /// <summary>
        /// Printing records its own status value, printed, rather than the success or failed
        /// values.
        /// </summary>
        public const string print_event = "print";
        public const string printing_category = "printing";
        public const string printing_status = "printed";
        public const string scan_event = "scan";
        public const string scanning_category = "scanning";
    }
}
