namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A reply carrying one result.
    /// </summary>
    public class ResponseModelResult<T1, T2>
    {
        public ResponseModelResult(T1 type, T2 result)
        {
            this.type = type;
            this.result = result;
        }

        public T1 type { get; set; }
        public T2 result { get; set; }
    }
}
