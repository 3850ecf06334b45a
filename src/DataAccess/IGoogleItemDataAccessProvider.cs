/*
 * Declares storage of Google Drive items, scoped by a cloud account id. It covers adding and
 * updating single items, deleting all of an account's items at once, and listing files, folders or
 * both. The lists can be filtered by a request model or by a search key.
 */
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    /// <summary>
    /// Contract of GoogleItemDataAccessProvider.
    /// </summary>
    public interface IGoogleItemDataAccessProvider
    {
        void AddGoogleItemRecord(GoogleItem file);
        void DeleteGoogleItemsByCloudAccount(Guid id);
        List<GoogleItem> GetGoogleFileRecordsByCloudAccount(Guid id);
        List<GoogleItem> GetGoogleFolderRecordsByCloudAccount(Guid id);
        List<GoogleItem> GetGoogleFolderRecordsByCloudAccount(Guid id, GetFolderDataRequestModel requestInfo);
        List<GoogleItem> GetGoogleFolderRecordsByCloudAccount(Guid id, string searchKey);
        List<GoogleItem> GetGoogleItemRecordsByCloudAccount(Guid id, GetFolderDataRequestModel requestInfo);
        List<GoogleItem> GetGoogleItemRecordsByCloudAccount(Guid id, string searchKey);
        /// <summary>
        /// The single-item lookups are the only members here with nullable returns, so a lookup
        /// that finds nothing returns null.
        /// </summary>
        GoogleItem? GetGoogleItemSingleRecordById(Guid id);
        GoogleItem? GetGoogleFileRecordByCloudAccount(Guid id);
        GoogleItem? GetGoogleFolderRecordByCloudAccount(Guid id);
        GoogleItem? GetGoogleItemByItemId(string itemId, Guid cloudAccountId);
        void UpdateGoogleItemRecord(GoogleItem file);
    }
}
