namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A reply carrying one value.
    /// </summary>
    public class ResponseModelResultWithValue<T1, T2>
    {
        public ResponseModelResultWithValue(T1 type, T2 value)
        {
            this.type = type;
            this.value = value;
        }

        public T1 type { get; set; }
        public T2 value { get; set; }
    }
}
