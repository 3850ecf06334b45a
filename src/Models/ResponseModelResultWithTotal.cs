namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A reply carrying a list and its count.
    /// </summary>
    public class ResponseModelResultWithTotal<T1, T2, T3>
    {
        public ResponseModelResultWithTotal(T1 type, T2 results, T3 total)
        {
            this.type = type;
            this.results = results;
            this.total = total;
        }

        public T1 type { get; set; }
        public T2 results { get; set; }
        public T3 total { get; set; }
    }
}
