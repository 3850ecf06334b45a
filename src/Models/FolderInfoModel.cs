/*
 * Holds a folder's name and path as two plain strings.
 */
namespace CloudConnectAgentApp.Models
{
    public class FolderInfoModel
    {
        #region Properties

        public string name { get; set; }

        public string path { get; set; }

        #endregion Properties
    }
}
