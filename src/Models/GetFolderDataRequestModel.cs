/*
 * Describes a folder data query made of ten generic string slots, an identifier, a kind, a search
 * key and Limit and Offset paging values, with every string starting empty.
 */
namespace CloudConnectAgentApp.Models
{
    public class GetFolderDataRequestModel
    {
        public string Prop1 { get; set; } = string.Empty;
        public string Prop2 { get; set; } = string.Empty;
        public string Prop3 { get; set; } = string.Empty;
        public string Prop4 { get; set; } = string.Empty;
        public string Prop5 { get; set; } = string.Empty;
        public string Prop6 { get; set; } = string.Empty;
        public string Prop7 { get; set; } = string.Empty;
        public string Prop8 { get; set; } = string.Empty;
        public string Prop9 { get; set; } = string.Empty;
        public string Prop10 { get; set; } = string.Empty;
        public string Id { get; set; } = string.Empty;
        public int Kind { get; set; }
        public string SearchKey { get; set; } = string.Empty;
        /// <summary>
        /// Limit and Offset start at zero and have no range checks in this class.
        /// </summary>
        public int Limit { get; set; }
        public int Offset { get; set; }
    }
}
