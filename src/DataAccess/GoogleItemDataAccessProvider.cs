/*
 * Reads and writes google_items rows through the injected context, saving after every write so
 * each add, update or delete is committed on its own. Queries filter by cloud account, and most
 * also filter by is_active and by one type value: TYPE_PRINT for the file methods and TYPE_SCAN
 * for the folder methods. The paged and searched overloads load every matching row into memory
 * first, then pass the list to ProcessRetrievalResponse, which applies the name search,
 * newest-first order, offset and limit.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    public class GoogleItemDataAccessProvider : IGoogleItemDataAccessProvider
    {
        private readonly PostgreSqlContext _context;

        public GoogleItemDataAccessProvider(PostgreSqlContext context)
        {
            _context = context;
        }

        public void AddGoogleItemRecord(GoogleItem file)
        {
            _context.google_items.Add(file);
            _context.SaveChanges();
        }

        /// <summary>
        /// Looks the row up first, so an unknown id does nothing and SaveChanges runs only when a
        /// row was removed.
        /// </summary>
        public void DeleteGoogleItemRecord(Guid id)
        {
            var file = _context.google_items.FirstOrDefault(t => t.id == id);

            if (file != null)
            {
                _context.google_items.Remove(file);
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Removes every row of the account, active or not. The matches are loaded into a list
        /// before RemoveRange marks them.
        /// </summary>
        public void DeleteGoogleItemsByCloudAccount(Guid id)
        {
            _context.google_items.RemoveRange(_context.google_items.Where(t => t.cloud_account_id == id).ToList());
            _context.SaveChanges();
        }

        /// <summary>
        /// Unpaged list of active TYPE_PRINT items, newest last_modified_on first, with no name
        /// search.
        /// </summary>
        public List<GoogleItem> GetGoogleFileRecordsByCloudAccount(Guid id)
        {
            return _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id) && item.type.Equals(GooglPickerType.TYPE_PRINT))
                .OrderByDescending(item => item.last_modified_on)
                .ToList();
        }

        /// <summary>
        /// When Prop1 equals Shared in any letter case, only rows with is_shared set are kept; any
        /// other value keeps shared and unshared rows alike.
        /// </summary>
        public List<GoogleItem> GetGoogleFileRecordsByCloudAccount(Guid id, GetFolderDataRequestModel requestInfo)
        {
            List<GoogleItem> googleItems;

            if (requestInfo.Prop1.ToLower().Equals("Shared".ToLower()))
                googleItems = _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id) && item.is_shared == true && item.type.Equals(GooglPickerType.TYPE_PRINT))
                .ToList();
            else
                googleItems = _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id) && item.type.Equals(GooglPickerType.TYPE_PRINT))
                .ToList();

            // A Limit of 0 returns every match after Offset instead of one page.
            return ProcessRetrievalResponse(requestInfo.Offset, requestInfo.Limit, requestInfo.SearchKey, googleItems);
        }

        /// <summary>
        /// Same as the unpaged file list, but for TYPE_SCAN rows.
        /// </summary>
        public List<GoogleItem> GetGoogleFolderRecordsByCloudAccount(Guid id)
        {
            return _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id) && item.type.Equals(GooglPickerType.TYPE_SCAN))
                .OrderByDescending(item => item.last_modified_on)
                .ToList();
        }

        /// <summary>
        /// TYPE_SCAN counterpart of the paged file query, with the same Prop1 switch.
        /// </summary>
        public List<GoogleItem> GetGoogleFolderRecordsByCloudAccount(Guid id, GetFolderDataRequestModel requestInfo)
        {
            List<GoogleItem> googleItems;

            if(requestInfo.Prop1.ToLower().Equals("Shared".ToLower()))
                googleItems = _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id) && item.is_shared == true && item.type.Equals(GooglPickerType.TYPE_SCAN))
                .ToList();
            else
                googleItems = _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id) && item.type.Equals(GooglPickerType.TYPE_SCAN))
                .ToList();

            return ProcessRetrievalResponse(requestInfo.Offset, requestInfo.Limit, requestInfo.SearchKey, googleItems);
        }

        /// <summary>
        /// Covers both types; offset 0 and limit 0 make ProcessRetrievalResponse return every name
        /// match.
        /// </summary>
        public List<GoogleItem> GetGoogleItemRecordsByCloudAccount(Guid id, string searchKey)
        {
            var googleItems = _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id))
                .OrderByDescending(item => item.last_modified_on)
                .ToList();

            return ProcessRetrievalResponse(0, 0, searchKey, googleItems);
        }

        public List<GoogleItem> GetGoogleFolderRecordsByCloudAccount(Guid id, string searchKey)
        {
            var googleItems = _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id) && item.type.Equals(GooglPickerType.TYPE_SCAN))
                .OrderByDescending(item => item.last_modified_on)
                .ToList();

            return ProcessRetrievalResponse(0, 0, searchKey, googleItems);
        }

        /// <summary>
        /// Unlike the other list queries, this one ignores is_active and type and returns every row
        /// of the account.
        /// </summary>
        public List<GoogleItem> GetAllGoogleItemRecordsByCloudAccount(Guid id)
        {
            return _context.google_items
                .Where(item => item.cloud_account_id.Equals(id))
                .OrderByDescending(item => item.last_modified_on)
                .ToList();
        }


        /// <summary>
        /// Paged search across both types, with the same Prop1 Shared switch.
        /// </summary>
        public List<GoogleItem> GetGoogleItemRecordsByCloudAccount(Guid id, GetFolderDataRequestModel requestInfo)
        {
            List<GoogleItem> googleItems;

            if (requestInfo.Prop1.ToLower().Equals("Shared".ToLower()))
                googleItems = _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id) && item.is_shared == true)
                .ToList();
            else
                googleItems = _context.google_items
                .Where(item => item.is_active == true && item.cloud_account_id.Equals(id))
                .ToList();

            return ProcessRetrievalResponse(requestInfo.Offset, requestInfo.Limit, requestInfo.SearchKey, googleItems);
        }

        public GoogleItem? GetGoogleItemSingleRecordById(Guid id)
        {
            return _context.google_items.FirstOrDefault(t => t.id == id);
        }

        /// <summary>
        /// Has no ordering, so if several active TYPE_PRINT rows match, which one comes back is not
        /// fixed.
        /// </summary>
        public GoogleItem? GetGoogleFileRecordByCloudAccount(Guid id)
        {
            return _context.google_items.FirstOrDefault(item => item.type.Equals(GooglPickerType.TYPE_PRINT) && item.cloud_account_id == id && item.is_active == true);
        }

        public GoogleItem? GetGoogleFolderRecordByCloudAccount(Guid id)
        {
            return _context.google_items.FirstOrDefault(item => item.type.Equals(GooglPickerType.TYPE_SCAN) && item.cloud_account_id == id && item.is_active == true);
        }

        /// <summary>
        /// Looks only among active TYPE_PRINT rows of the account, so a TYPE_SCAN row with the same
        /// item_id yields null.
        /// </summary>
        public GoogleItem? GetGoogleItemByItemId(string itemId, Guid cloudAccountId)
        {
            return _context.google_items.FirstOrDefault(item => item.type.Equals(GooglPickerType.TYPE_PRINT) && item.cloud_account_id == cloudAccountId && item.is_active == true && item.item_id == itemId);
        }

        public void UpdateGoogleItemRecord(GoogleItem file)
        {
            _context.google_items.Update(file);
            _context.SaveChanges();
        }

        /// <summary>
        /// Filters, sorts and pages an in-memory list. The search key is split on single spaces,
        /// and a name matches only if it contains every piece, ignoring case: "tax form" keeps
        /// "Form-Tax 2" but drops "tax return". The matches are then ordered newest
        /// last_modified_on first and offset rows are skipped; with offset 20 and limit 10 the
        /// result is matches 21 to 30.
        /// </summary>
        private static List<GoogleItem> ProcessRetrievalResponse(int offset, int limit, string searchKey, List<GoogleItem> googleItems)
        {
            // A limit of 0 sets no page size, so everything after the offset is returned.
            if (limit == 0)
            {
                googleItems = googleItems
                        .Where(item => searchKey.Split(" ").All(key => item.name.ToLower().Contains(key.ToLower())))
                        .OrderByDescending(item => item.last_modified_on)
                        .Skip(offset)
                        .ToList();

                return googleItems;
            }

            googleItems = googleItems
                    .Where(item => searchKey.Split(" ").All(key => item.name.ToLower().Contains(key.ToLower())))
                    .OrderByDescending(item => item.last_modified_on)
                    .Skip(offset)
                    .Take(limit)
                    .ToList();

            return googleItems;
        }
    }
}
