/*
 * Pairs a folder name with an id that may be null.
 */
namespace CloudConnectAgentApp.Models
{
    public class SimpleFolderModel
    {
        #region Properties

        public string? id { get; set; }

        public string name { get; set; }

        #endregion Properties
    }
}
