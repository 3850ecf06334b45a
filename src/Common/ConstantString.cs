namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Placeholder shown instead of a secret.
    /// </summary>
    public static class ConstantString
    {
        public const string asteriskValue = "********";
    }
}
