/*
 * Carries a list of folder items with a status string and a total count, and Files starts null
 * until assigned.
 */
using System.Collections.Generic;

namespace CloudConnectAgentApp.Models
{
    public class FolderContentResponseModel
    {
        public List<FolderDataModel> Files { get; set; }
        public string Status { get; set; } = string.Empty;
        public int TotalAvailableFiles { get; set; }
    }
}
