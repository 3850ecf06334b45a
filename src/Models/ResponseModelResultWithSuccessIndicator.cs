namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A reply telling whether a check succeeded.
    /// </summary>
    public class ResponseModelResultWithSuccessIndicator<T1, T2>
    {
        public ResponseModelResultWithSuccessIndicator(T1 type, T2 success)
        {
            this.type = type;
            this.success = success;
        }

        public T1 type { get; set; }
        public T2 success { get; set; }
    }
}
