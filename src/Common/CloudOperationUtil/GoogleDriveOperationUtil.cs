/*
 * Serves folder listings for a Google Drive account in two ways: from stored item records read
 * through the data access provider, or live from the Drive API through GoogleDriveOperation. The
 * stored path runs GetDriveFolderData, then GetItems, then GetFolders or GetFilesAndFolders. The
 * live path runs the async override, then ProcessCloudResponse, an optional page-token lookup,
 * ProcessGetFolderContent and ProcessOKResponseData. Both paths accept only kinds 2 and 4. Every
 * live call builds a new GoogleDriveOperation with an access token freshly decrypted from the
 * account, and parses its JSON text with dynamic access. The class also maps Drive error reasons
 * to API responses, and finds or creates the account's default scan folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using CloudConnectAgentApp.Models.CloudRequestModel;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
using CloudConnectAgentApp.Middleware.CloudOperation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using CloudConnectAgentApp.Middleware.Common;
using Microsoft.Extensions.Logging;

namespace CloudConnectAgentApp.Common.CloudOperationUtil
{
    /// <summary>
    /// Overrides the live listing and error mapping of CloudOperationUtil. The two fields are
    /// handed to every GoogleDriveOperation it creates.
    /// </summary>
    public class GoogleDriveOperationUtil : CloudOperationUtil
    {
        private IServiceProvider _serviceProvider;
        private readonly ILogger _logger;

        public GoogleDriveOperationUtil(IServiceProvider serviceProvider, ILogger logger)
        {
            _serviceProvider = serviceProvider;
            _logger = logger;
        }

        /// <summary>
        /// Lists from stored records, and only for an empty Id or the root constant. Any other Id
        /// answers Ok with an empty list, so a request for folder "abc" gets Status Ok, no Files
        /// and TotalAvailableFiles 0.
        /// </summary>
        public FolderContentResponseModel GetDriveFolderData(GetFolderDataRequestModel requestInfo, CloudAccountModel cloudAccount, IGoogleItemDataAccessProvider googleItemDataAccessProvider)
        {
            _logger.LogInformation("stepped in GetDriveFolderData");
            FolderContentResponseModel formattedResponse = new FolderContentResponseModel();

            if (!string.IsNullOrEmpty(requestInfo.Id) && !requestInfo.Id.Equals(CloudStringConstants.GoogleStrings.Root))
            {
                formattedResponse.Status = ResponseType.Ok;
                formattedResponse.Files = new List<FolderDataModel>();
                formattedResponse.TotalAvailableFiles = formattedResponse.Files.Count;
            }
            else
            {       
                // The new response is passed in so that GetItems can mark it BadRequest when the
                // kind is rejected.
                formattedResponse = GetItems(requestInfo, cloudAccount, googleItemDataAccessProvider, formattedResponse);
            }
            return formattedResponse;
        }

        /// <summary>
        /// Kind 2 reads folder records and kind 4 reads file and folder records. Each branch
        /// replaces the response with a freshly built one. Any other kind only sets BadRequest on
        /// the response passed in.
        /// </summary>
        private FolderContentResponseModel GetItems(GetFolderDataRequestModel requestInfo, CloudAccountModel cloudAccount, IGoogleItemDataAccessProvider googleItemDataAccessProvider, FolderContentResponseModel formattedResponse)
        {
            if (IsRequestedKindValid(requestInfo.Kind))
            {
                if (requestInfo.Kind == 2)
                {
                    _logger.LogInformation("stepped in GetFolders");
                    formattedResponse = GetFolders(requestInfo, cloudAccount, googleItemDataAccessProvider);
                    // string.Join calls ToString on every FolderDataModel, so the whole listing is
                    // written to the log.
                    _logger.LogInformation(string.Join(", ", formattedResponse.Files));
                }
                else if (requestInfo.Kind == 4)
                {
                    _logger.LogInformation("stepped in GetFilesAndFolders");
                    formattedResponse = GetFilesAndFolders(requestInfo, cloudAccount, googleItemDataAccessProvider);
                    _logger.LogInformation(string.Join(", ", formattedResponse.Files));
                }
            }
            else
            {
                formattedResponse.Status = ResponseType.BadRequest;
            }
            return formattedResponse;
        }

        /// <summary>
        /// Fetches live from Drive. When the fetch is not Ok, only the Status text is copied, so
        /// the caller gets a fresh model whose Files are left at their default rather than a
        /// partial listing.
        /// </summary>
        public override async Task<FolderContentResponseModel> GetDriveFolderData(GetFolderDataRequestModel requestInfo, CloudAccountModel cloudAccount)
        {
            FolderContentResponseModel formattedResponse = new FolderContentResponseModel();
            if (IsRequestedKindValid(requestInfo.Kind))
            {
                FolderContentResponseModel tempResponse = await ProcessCloudResponse(requestInfo, cloudAccount);
                if (tempResponse.Status.Equals(ResponseType.Ok))
                {
                    formattedResponse = tempResponse;
                }
                else
                {
                    formattedResponse.Status = tempResponse.Status;
                }
            }
            else
            {
                formattedResponse.Status = ResponseType.BadRequest;
            }
            return formattedResponse;

        }

        /// <summary>
        /// Compares errorMessage with exact, case-sensitive Equals, so it must not be null. A
        /// message that matches none of the branches returns the response passed in unchanged. The
        /// method does no asynchronous work, which is why the result is wrapped with
        /// Task.FromResult.
        /// </summary>
        public override Task<ActionResult> GetUnifiedErrorReponse(ActionResult response, string errorMessage, IApiResponse apiResponse)
        {
            if (errorMessage.Equals("appNotAuthorizedToFile"))
            {
                response = apiResponse.UnAuthorizedResponse(ResponseMessage.AccessDeniedToResource);
            }
            else if (errorMessage.Equals("insufficientFilePermissions") ||
                errorMessage.Equals("insufficientParentPermissions") ||
                errorMessage.Equals("Forbidden"))
            {
                response = apiResponse.InsufficientPermissionResponse();
            }
            else if (errorMessage.Equals("dailyLimitExceeded"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.APICallsLimitExceed);
            }
            else if (errorMessage.Equals("userRateLimitExceeded"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.UserRateLimitExceed);
            }
            else if (errorMessage.Equals("rateLimitExceeded"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.ProjectRateLimitExceed);
            }
            else if (errorMessage.Equals("sharingRateLimitExceeded"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.ShareLimitExceed);
            }
            else if (errorMessage.Equals("storageQuotaExceeded"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.StorageQuotaExceed);
            }
            else if (errorMessage.Equals("numChildrenInNonRootLimitExceeded"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.ItemsInFolderLimitExceed);
            }
            else if (errorMessage.Equals("activeItemCreationLimitExceeded"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.ItemCreationLimitExceed);
            }
            else if (errorMessage.Equals("DEVICE_LIMIT_REACHED"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.AllowedNumberOfDevicesExceed);
            }
            else if (errorMessage.Equals("LIMIT_REACHED"))
            {
                response = apiResponse.LimitExceededResponse(ResponseMessage.DataSizeLimitExceed);
            }
            return Task.FromResult(response);
        }

        /// <summary>
        /// Reuses a matching tagged folder if one exists, otherwise creates one. When the create
        /// call returns an error object, CreateGoogleDefaultFolder yields null, so callers must
        /// handle a null result.
        /// </summary>
        public async Task<GoogleItem> ProcessGoogleDefaultScanFolderCreation(CloudAccountModel cloudAccount, string defaultScanFoldername)
        {
            GoogleItem folder = new GoogleItem();
            var isFolderExists = await IsGoogleDefaultScanFolderExists(cloudAccount, defaultScanFoldername);

            if (!isFolderExists.Item1)
            {
                folder = await CreateGoogleDefaultFolder(cloudAccount, defaultScanFoldername);
            }
            else if(isFolderExists.Item2 != null)
            {
                folder = isFolderExists.Item2;
            }
            
            return folder;
        }

        /// <summary>
        /// Lists every folder visible to the token and returns the first entry that meets three
        /// conditions: its name equals defaultScanFoldername exactly, its appProperties flag
        /// isFolderFromCloudAccess is "true", and its owner property equals the account email. A
        /// same-named folder without these properties is skipped, which sends the caller on to
        /// create a new one. When the result flag is true, the item is always set.
        /// </summary>
        private async Task<(bool, GoogleItem)> IsGoogleDefaultScanFolderExists(CloudAccountModel cloudAccount, string defaultScanFoldername)
        {
            bool result = false;
            // The Id is empty because the folder listing is not scoped to a parent folder.
            CloudOperationCommonRequestModel cloudDetail = SetCloudOperationRequestModel("", cloudAccount);

            GoogleItem googleFolder = null;
            dynamic response = JObject.Parse(await new GoogleDriveOperation(cloudDetail, _serviceProvider, _logger).GetAllAvailableGoogleFolders());
            // A failed listing has no files array and counts as no folder found.
            foreach (var value in response.files ?? new JArray())
            {
                if (defaultScanFoldername.Equals(value.name.Value))
                {
                    
                    // The null check on appProperties guards folders that carry no app properties.
                    // The comparisons run dynamically on JValue tokens against the strings.
                    if (value.appProperties != null && value.appProperties.isFolderFromCloudAccess == "true" && value.appProperties.owner == cloudAccount.email_address)
                    {
                        result = true;
                        googleFolder = new GoogleItem();
                        googleFolder.cloud_account_id = cloudAccount.id;
                        googleFolder.is_shared = value.shared.Value;
                        googleFolder.item_id = value.id.Value;
                        // The modified timestamp is turned into text and parsed again inside
                        // ConvertDateTimeToEpoch, so both steps use the current culture.
                        googleFolder.last_modified_on = ConvertDateTimeToEpoch(value.modifiedTime.Value.ToString());
                        googleFolder.mime_type = value.mimeType.Value;
                        googleFolder.name = value.name.Value;
                        googleFolder.type = GooglPickerType.TYPE_SCAN;
                        googleFolder.is_active = true;
                        googleFolder.is_default = true;
                        googleFolder.created_by = cloudAccount.user_id;
                        googleFolder.modified_by = cloudAccount.user_id;
                        googleFolder.created_on = System.DateTime.Now;
                        googleFolder.modified_on = System.DateTime.Now;
                        break;
                    }
                }
            }
            return (result, googleFolder);
        }

        /// <summary>
        /// Asks Drive to create the folder and converts the reply into a GoogleItem. It returns
        /// null when the reply carries an error object. is_shared is false because the folder has
        /// just been created. The dynamic id, mimeType and name tokens convert to the string
        /// properties when assigned.
        /// </summary>
        private async Task<GoogleItem> CreateGoogleDefaultFolder(CloudAccountModel cloudAccount, string defaultScanFoldername)
        {
            CloudOperationCommonRequestModel cloudDetail = SetCloudOperationRequestModel("", cloudAccount);

            dynamic folder = JObject.Parse(await new GoogleDriveOperation(cloudDetail, _serviceProvider, _logger).CreateDefaultScanFolder(cloudAccount, defaultScanFoldername));
            GoogleItem googleFolder = null;
            if (IsResponseOk(folder))
            {
                googleFolder = new GoogleItem();
                googleFolder.cloud_account_id = cloudAccount.id;
                googleFolder.is_shared = false;
                googleFolder.item_id = folder.id;
                // The epoch value here comes from the local clock at creation time, not from a
                // timestamp returned by Drive.
                googleFolder.last_modified_on = ConvertDateTimeToEpoch(System.DateTime.Now.ToString());
                googleFolder.mime_type = folder.mimeType;
                googleFolder.name = folder.name;
                googleFolder.type = GooglPickerType.TYPE_SCAN;
                googleFolder.is_active = true;
                googleFolder.is_default = true;
                googleFolder.created_by = cloudAccount.user_id;
                googleFolder.modified_by = cloudAccount.user_id;
                googleFolder.created_on = System.DateTime.Now;
                googleFolder.modified_on = System.DateTime.Now;
            }
            return googleFolder;
        }

        /// <summary>
        /// Builds the listing from the provider's folder query, which is given the whole request.
        /// TotalAvailableFiles comes from a second query that is given only the search key, so it
        /// can differ from Files.Count.
        /// </summary>
        private static FolderContentResponseModel GetFolders(GetFolderDataRequestModel requestInfo, CloudAccountModel cloudAccount, IGoogleItemDataAccessProvider googleItemDataAccessProvider)
        {
            FolderContentResponseModel folderContentResponse = new FolderContentResponseModel();
            List<GoogleItem> googleItemRecords = googleItemDataAccessProvider.GetGoogleFolderRecordsByCloudAccount(cloudAccount.id, requestInfo);
            List<FolderDataModel> folerContentList = new List<FolderDataModel>();
            foreach (GoogleItem googleItemRecord in googleItemRecords)
            {
                FolderDataModel folderData = new FolderDataModel();
                string mimeType = googleItemRecord.mime_type;
                folderData.Id = googleItemRecord.item_id;
                // Kind is set per record by exact MIME equality with MimeType.Folder. Every other
                // MIME type counts as File.
                folderData.Kind = mimeType.Equals(MimeType.Folder) ? FolderDataType.Folder : FolderDataType.File;
                folderData.LastModified = googleItemRecord.last_modified_on;
                folderData.MimeType = mimeType;
                folderData.Name = googleItemRecord.name;
                // Prop1 carries the shared flag as its ToString text, for example "True".
                folderData.Prop1 = googleItemRecord.is_shared.ToString();

                folerContentList.Add(folderData);
            }

            folderContentResponse.Status = ResponseType.Ok;
            folderContentResponse.Files = folerContentList;
            folderContentResponse.TotalAvailableFiles = googleItemDataAccessProvider.GetGoogleFolderRecordsByCloudAccount(cloudAccount.id, requestInfo.SearchKey).Count;
            return folderContentResponse;
        }

        /// <summary>
        /// Same shape as GetFolders, but it uses the item queries and also fills ThumbnailLink and
        /// Size.
        /// </summary>
        private static FolderContentResponseModel GetFilesAndFolders(GetFolderDataRequestModel requestInfo, CloudAccountModel cloudAccount, IGoogleItemDataAccessProvider googleItemDataAccessProvider)
        {
            FolderContentResponseModel folderContentResponse = new FolderContentResponseModel();
            List<GoogleItem> googleItemRecords = googleItemDataAccessProvider.GetGoogleItemRecordsByCloudAccount(cloudAccount.id, requestInfo);
            List<FolderDataModel> folerContentList = new List<FolderDataModel>();
            foreach (GoogleItem googleItemRecord in googleItemRecords)
            {
                FolderDataModel folderData = new FolderDataModel();
                string mimeType = googleItemRecord.mime_type;
                folderData.Id = googleItemRecord.item_id;
                folderData.Kind = mimeType.Equals(MimeType.Folder) ? FolderDataType.Folder : FolderDataType.File;
                folderData.LastModified = googleItemRecord.last_modified_on;
                folderData.MimeType = mimeType;
                folderData.Name = googleItemRecord.name;
                // For files, ThumbnailLink holds the stored item id rather than a link. For
                // folders it is null.
                folderData.ThumbnailLink = mimeType.Equals(MimeType.Folder) ? null : googleItemRecord.item_id;
                folderData.Prop1 = googleItemRecord.is_shared.ToString();

                // Size is stored as text. A null size leaves Size at its default, a value like
                // "2048" becomes 2048, and non-numeric text makes long.Parse throw.
                if (googleItemRecord.size != null)
                {
                    folderData.Size = long.Parse(googleItemRecord.size);
                }

                folerContentList.Add(folderData);
            }

            folderContentResponse.Status = ResponseType.Ok;
            folderContentResponse.Files = folerContentList;
            folderContentResponse.TotalAvailableFiles = googleItemDataAccessProvider.GetGoogleItemRecordsByCloudAccount(cloudAccount.id, requestInfo.SearchKey).Count;
            return folderContentResponse;

        }

        /// <summary>
        /// An Offset of 0 fetches the first page directly, using Limit as the page size. Any other
        /// Offset first resolves a page token, so Offset 40 with Limit 20 asks for 20 items
        /// starting after the first 40. When the result is not Ok, only its Status is kept.
        /// </summary>
        private async Task<FolderContentResponseModel> ProcessCloudResponse(GetFolderDataRequestModel requestInfo, CloudAccountModel cloudAccount)
        {
            FolderContentResponseModel formattedResponse = new FolderContentResponseModel();
            CloudOperationCommonRequestModel cloudDetail = SetCloudOperationRequestModel(requestInfo.Id, cloudAccount);
            if (requestInfo.Offset != default(int))
            {
                FolderContentResponseModel response = await ProcessGetFolderContentWithPageToken(requestInfo, cloudDetail);
                if (response.Status.Equals(ResponseType.Ok))
                {
                    formattedResponse = response;
                }
                else
                {
                    formattedResponse.Status = response.Status;
                }
            }
            else
            {
                // A null page token makes this request start at the first page.
                FolderContentResponseModel response = await ProcessGetFolderContent(cloudDetail, FormatCloudRequest(requestInfo.Prop1, requestInfo.Kind, requestInfo.SearchKey, null, requestInfo.Limit));
                if (response.Status.Equals(ResponseType.Ok))
                {
                    formattedResponse = response;
                }
                else
                {
                    formattedResponse.Status = response.Status;
                }
            }
            return formattedResponse;
        }

        /// <summary>
        /// Makes two Drive calls. The first passes Offset as the page size, so the nextPageToken it
        /// returns points past the first Offset items. The second passes that token together with
        /// Limit to read the requested slice. An error on the first call puts Drive's error message
        /// into Status.
        /// </summary>
        private async Task<FolderContentResponseModel> ProcessGetFolderContentWithPageToken(GetFolderDataRequestModel requestInfo, CloudOperationCommonRequestModel cloudDetail)
        {
            FolderContentResponseModel formattedResponse = new FolderContentResponseModel();
            dynamic getFolderHttpResponse = JObject.Parse(await new GoogleDriveOperation(cloudDetail, _serviceProvider, _logger).GetPageToken(FormatCloudRequest(requestInfo.Prop1, requestInfo.Kind, requestInfo.SearchKey, null, requestInfo.Offset)));

            if (IsResponseOk(getFolderHttpResponse))
            {
                string pageToken = (string)getFolderHttpResponse.nextPageToken;
                FolderContentResponseModel response = await ProcessGetFolderContent(cloudDetail, FormatCloudRequest(requestInfo.Prop1, requestInfo.Kind, requestInfo.SearchKey, pageToken, requestInfo.Limit));
                if (response.Status.Equals(ResponseType.Ok))
                {
                    formattedResponse = response;
                    // No token comes back when Offset reaches past the last item; without one the
                    // request above reads the first page, so the page is empty instead.
                    if (pageToken == null)
                    {
                        formattedResponse.Files = new List<FolderDataModel>();
                    }
                }
                else
                {
                    formattedResponse.Status = response.Status;
                }
            }
            else
            {
                // A failed token request has an error object, and its message text becomes the
                // Status.
                formattedResponse.Status = (string)getFolderHttpResponse.error.message;
            }
            return formattedResponse;
        }

        /// <summary>
        /// Sends the same request twice: once to GetFolderContent for the page of entries, and once
        /// to GetTotalFileCount, whose files array length becomes TotalAvailableFiles. Both replies
        /// must be free of errors for the response to be Ok.
        /// </summary>
        private async Task<FolderContentResponseModel> ProcessGetFolderContent(CloudOperationCommonRequestModel cloudDetail, GetCloudContentRequestModel formattedRequest)
        {
            FolderContentResponseModel formattedResponse = new FolderContentResponseModel();
            dynamic getFolderHttpResponse = JObject.Parse(await new GoogleDriveOperation(cloudDetail, _serviceProvider, _logger).GetFolderContent(formattedRequest));
            dynamic getTotalFileCountHttpResponse = JObject.Parse(await new GoogleDriveOperation(cloudDetail, _serviceProvider, _logger).GetTotalFileCount(formattedRequest));
            if (IsResponseOk(getFolderHttpResponse) && IsResponseOk(getTotalFileCountHttpResponse))
            {
                formattedResponse.Status = ResponseType.Ok;
                formattedResponse.Files = ProcessOKResponseData(getFolderHttpResponse.files);
                JArray totalFileResponse = getTotalFileCountHttpResponse.files;
                formattedResponse.TotalAvailableFiles = totalFileResponse.Count;
            }
            else
            {
                // The null-conditional handles the case where the content call succeeded and only
                // the count call failed. The count call's message is then used instead.
                string result = (string)getFolderHttpResponse.error?.message;

                if (result == null)
                {
                    result = (string)getTotalFileCountHttpResponse.error.message;
                }

                formattedResponse.Status = result;
            }
            return formattedResponse;
        }

        /// <summary>
        /// Decrypts the stored token with the account's vector on every call and keeps only its
        /// AccessToken. An empty id is passed for operations that are not tied to a folder.
        /// </summary>
        private CloudOperationCommonRequestModel SetCloudOperationRequestModel(string id, CloudAccountModel cloudAccount)
        {
            CloudOperationCommonRequestModel folderOperationRequest = new CloudOperationCommonRequestModel();
            folderOperationRequest.Id = id;
            folderOperationRequest.AccessToken = new Cryptography().DecryptToken(cloudAccount.token, cloudAccount.vector).AccessToken;
            return folderOperationRequest;
        }

        /// <summary>
        /// Drive failures carry a top-level error object, so any reply without one counts as
        /// success. The result is dynamic so that it can be used directly in an if statement.
        /// </summary>
        private static dynamic IsResponseOk(dynamic httpResponse)
        {
            return httpResponse.error == null;
        }

        /// <summary>
        /// Maps each Drive file entry to a FolderDataModel. Prop1 holds the shared flag and Prop2
        /// the starred flag. Size and ThumbnailLink are read only for entries that are not folders.
        /// </summary>
        private List<FolderDataModel> ProcessOKResponseData(JArray response)
        {
            List<FolderDataModel> folerContentList = new List<FolderDataModel>();
            foreach (dynamic eachValue in response)
            {
                FolderDataModel folderResult = new FolderDataModel();
                string mimeType = eachValue.mimeType;
                folderResult.Id = eachValue.id;
                folderResult.Kind = mimeType.Equals(MimeType.Folder) ? FolderDataType.Folder : FolderDataType.File;
                folderResult.LastModified = ConvertDateTimeToEpoch(eachValue.modifiedTime.ToString());
                folderResult.MimeType = mimeType;
                folderResult.Name = eachValue.name;
                // Each entry needs an owners array with at least one element, and only the first
                // owner's display name is kept.
                folderResult.Owner = eachValue.owners[0].displayName;
                folderResult.Prop1 = eachValue.shared;
                folderResult.Prop2 = eachValue.starred;

                if (folderResult.Kind.Equals(FolderDataType.File))
                {
                    folderResult.Size = eachValue.size;
                    folderResult.ThumbnailLink = eachValue.thumbnailLink;
                }
                folerContentList.Add(folderResult);
            }
            return folerContentList;
        }
        /// <summary>
        /// Parses both dates with DateTime.Parse in the current culture and subtracts them,
        /// ignoring DateTimeKind. The result is whole or fractional seconds as text, so "1970-01-02
        /// 00:00:00" gives "86400".
        /// </summary>
        private string ConvertDateTimeToEpoch(string dateTime)
        {
            DateTime refEpochTime = DateTime.Parse("1970-01-01");
            DateTime currentDateTime = DateTime.Parse(dateTime);

            TimeSpan ts = currentDateTime.Subtract(refEpochTime);

            var epochTime = ts.TotalSeconds;

            return epochTime.ToString();

        }
        /// <summary>
        /// pageSize receives Limit in most calls but Offset in the token request. queryType comes
        /// from the request's Prop1.
        /// </summary>
        private GetCloudContentRequestModel FormatCloudRequest(string queryType, int resourceKind, string searchKey, string pageToken, int pageSize)
        {
            return new GetCloudContentRequestModel
            {
                QueryType = queryType,
                ResourceKind = resourceKind,
                SearchKey = searchKey,
                PageSize = pageSize,
                PageToken = pageToken
            };
        }

        /// <summary>
        /// Accepts only kinds 2 and 4. Any other value, such as 3, is reported by callers as
        /// BadRequest.
        /// </summary>
        private bool IsRequestedKindValid(int requestedKind)
        {
            bool isValid = false;
            switch (requestedKind)
            {
                case 2:
                case 4:
                    isValid = true;
                    break;
                default:
                    isValid = false;
                    break;
            }
            return isValid;
        }
    }
}
