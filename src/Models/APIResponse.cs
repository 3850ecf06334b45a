namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// A reply carrying one value in "data".
    /// </summary>
    public class APIResponse<T1, T2>
    {
        public APIResponse(T1 type, T2 data)
        {
            this.type = type;
            this.data = data;
        }

        public T1 type { get; set; }
        public T2 data { get; set; }
    }
}
