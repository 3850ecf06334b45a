/*
 * Adds, updates, deletes and fetches upload_status rows by id through the injected context, saving
 * after every write.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    public class UploadStatusAccessProvider : IUploadStatusDataAccessProvider
    {
        private readonly PostgreSqlContext _context;
        public UploadStatusAccessProvider(PostgreSqlContext context)
        {
            _context = context;
        }

        public void AddUploadStatusRecord(UploadStatusModel uploadStatus)
        {
            _context.upload_status.Add(uploadStatus);
            _context.SaveChanges();
        }

        public void UpdateUploadStatusRecord(UploadStatusModel uploadStatus)
        {
            _context.upload_status.Update(uploadStatus);
            _context.SaveChanges();
        }

        /// <summary>
        /// Removes the row only if the id exists; otherwise nothing is removed or saved.
        /// </summary>
        public void DeleteUploadStatusRecord(Guid id)
        {
            var uploadStatus = _context.upload_status.FirstOrDefault(item => item.id == id);

            if (uploadStatus != null)
            {
                _context.upload_status.Remove(uploadStatus);
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// The ! only silences the nullable warning. When no row has the id, the method still
        /// returns null, so callers should check the result before using it.
        /// </summary>
        public UploadStatusModel GetUploadStatusRecordById(Guid id)
        {
            return _context.upload_status.FirstOrDefault(item => item.id == id)!;
        }
    }
}
