/*
 * Abstract base for cloud operations: each subclass supplies asynchronous loading of drive folder
 * data for a cloud account and a unified error response for a failed action.
 */
using System.Threading.Tasks;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Mvc;

namespace CloudConnectAgentApp.Common.CloudOperationUtil
{
    public abstract class CloudOperationUtil
    {
        public abstract Task GetDriveFolderData(GetFolderDataRequestModel requestInfo, CloudAccountModel cloudAccount);

        public abstract Task GetUnifiedErrorReponse(ActionResult response, string errorMessage, IApiResponse apiResponse);
    }
}
