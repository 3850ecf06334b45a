namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Level at which wrong security answers are counted.
    /// </summary>
    public static class SecurityAnswerValidationAccessLevel
    {
        public const int strict_validation = 1;
    }
}
