namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// OAuth tokens of a cloud account; stored as encrypted JSON in cloud_accounts.token.
    /// </summary>
    public class TokenModel
    {
        public string? AccessToken { get; set; }
        public string? RefreshToken { get; set; }
        public string? TokenType { get; set; }
        public string? TokenExpiration { get; set; }
    }
}
