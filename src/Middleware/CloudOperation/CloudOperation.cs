using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Middleware.Common;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.Models.CloudRequestModel;

namespace CloudConnectAgentApp.Middleware.CloudOperation
{
    #region Class CloudOperations

    /// <summary>
    /// Class CloudOperations
    /// </summary>
    public abstract class CloudOperation
    {
        #region Variables

        /// <summary>
        /// Shared request data kept for the concrete provider classes built on this base.
        /// </summary>
        private CloudOperationCommonRequestModel _cloudOperationRequest;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// constructor CloudOperation
        /// </summary>
        /// <param name="cloudOperationRequest">CloudOperationCommonRequestModel</param>
        public CloudOperation(CloudOperationCommonRequestModel cloudOperationRequest)
        {
            // Kept as given; each provider reads its settings from this object.
            _cloudOperationRequest = cloudOperationRequest;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// GetFolderContent
        /// </summary>
        /// <param name="cloudRequestInfo">GetCloudContentRequestModel</param>
        /// <returns>Task</returns>
        public abstract Task GetFolderContent(GetCloudContentRequestModel cloudRequestInfo);

        /// <summary>
        /// GetPageToken
        /// </summary>
        /// <param name="cloudRequestInfo">GetCloudContentRequestModel</param>
        /// <returns>task</returns>
        public abstract Task GetPageToken(GetCloudContentRequestModel cloudRequestInfo);

        /// <summary>
        /// GetTotalFileCount
        /// </summary>
        /// <param name="cloudRequestInfo">GetCloudContentRequestModel</param>
        /// <returns>Task</returns>
        public abstract Task GetTotalFileCount(GetCloudContentRequestModel cloudRequestInfo);

        /// <summary>
        /// DownloadFile
        /// </summary>
        /// <param name="cloudFileId">string</param>
        /// <returns>Task</returns>
        public abstract Task DownloadFile(string cloudFileId);

        /// <summary>
        /// UploadFile
        /// </summary>
        /// <param name="user">UserModel</param>
        /// <param name="filename">string</param>
        /// <param name="cloudAccount">CloudAccountModel</param>
        /// <returns>SendJobResponseModel</returns>
        public abstract SendJobResponseModel UploadFile(UserModel user, string filename, CloudAccountModel cloudAccount);

        /// <summary>
        /// GetFilePreviewThumbnail
        /// </summary>
        /// <param name="cloudAccount">CloudAccountModel</param>
        /// <param name="thumbnailLink">string</param>
        /// <returns> a task of GetFileThumbnailResponseModel</returns>
        public abstract Task<GetFileThumbnailResponseModel> GetFilePreviewThumbnail(CloudAccountModel cloudAccount, string thumbnailLink);

        #endregion Methods
    }

    #endregion Class CloudOperations
}
