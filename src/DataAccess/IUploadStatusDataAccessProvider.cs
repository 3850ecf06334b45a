/*
 * Declares adding, updating, deleting and reading upload status records. Deletion and reading both
 * go by Guid, so a status can be created, changed and removed through its id alone.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of UploadStatusAccessProvider.
    /// </summary>
    public interface IUploadStatusDataAccessProvider
    {
        void AddUploadStatusRecord(UploadStatusModel uploadStatus);
        void UpdateUploadStatusRecord(UploadStatusModel uploadStatus);
        void DeleteUploadStatusRecord(Guid id);
        UploadStatusModel GetUploadStatusRecordById(Guid id);
    }
}
