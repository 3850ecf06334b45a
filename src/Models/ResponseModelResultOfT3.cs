namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A reply carrying the id of the account it changed and whether the mail was sent.
    /// </summary>
    public class ResponseModelResult<T1, T2, T3>
    {
        public ResponseModelResult(T1 type, T2 accountId, T3 isEmailSent)
        {
            this.type = type;
            this.accountId = accountId;
            this.isEmailSent = isEmailSent;
        }

        public T1 type { get; set; }
        public T2 accountId { get; set; }
        public T3 isEmailSent { get; set; }
    }
}
