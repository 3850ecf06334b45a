namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// The body of most replies: a type and a message.
    /// </summary>
    public class GenericApiResponseModel<T1, T2>
    {
        public GenericApiResponseModel(T1 type, T2 message)
        {
            this.type = type;
            this.message = message;
        }

        public T1 type { get; set; }
        public T2 message { get; set; }
    }
}
