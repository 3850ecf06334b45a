/*
 * Holds the fixed URLs, query fragments, header names and values used to call the cloud storage
 * and OAuth endpoints, grouped by purpose. Callers build requests by concatenating these strings,
 * so each fragment's leading "?", "&" or space decides where it may go. For example,
 * CloudRequestUtil joins GetFileUrl, a file ID, ThumbnailLink and AccessToken into one URL.
 */
namespace CloudConnectAgentApp.Middleware.Common
{
    /// <summary>
    /// CloudStringConstants
    /// </summary>
    public class CloudStringConstants
    {
        /// <summary>
        /// Every URL here except DriveScope is passed through GoogleAddress.Rebase once, when the
        /// class is first used. URLs ending in "?" expect a query to follow; GetFileUrl ends in "/"
        /// and expects a file ID next.
        /// </summary>
        public static class GoogleUrl
        {
            public static readonly string DriveScope = "https://www.googleapis.com/auth/drive.file";
            public static readonly string EmailRetrievalUrl = GoogleAddress.Rebase("https://www.googleapis.com/drive/v3/about?");
            public static readonly string FilesRetrievalUrl = GoogleAddress.Rebase("https://www.googleapis.com/drive/v3/files?");
            public static readonly string AuthCodeRetrievalUrl =
                GoogleAddress.Rebase("https://accounts.google.com/o/oauth2/v2/auth?");
            public static readonly string TokenInfoUrl = GoogleAddress.Rebase("https://www.googleapis.com/oauth2/v3/tokeninfo?");
            public static readonly string RequestTokenUrl =
                GoogleAddress.Rebase("https://oauth2.googleapis.com/token?");
            public static readonly string GetFileUrl = GoogleAddress.Rebase("https://www.googleapis.com/drive/v3/files/");
            public static readonly string UploadUrl =
                GoogleAddress.Rebase("https://www.googleapis.com/upload/drive/v3/files?uploadType=resumable");
        }

        /// <summary>
        /// These pieces are joined into the "q" search expression and its parameters. "'root'" + "
        /// in parents " + " AND " + "trashed= false " gives "'root' in parents  AND trashed= false
        /// ". The surrounding spaces keep the pieces apart.
        /// </summary>
        public static class GoogleGetAllFilesQuery
        {
            public static readonly string NotTrashed = "trashed= false ";
            public static readonly string SeparatorAND = " AND ";
            public static readonly string SeparatorOR = " OR ";
            public static readonly string Root = "'root'";
            public static readonly string InParents = " in parents ";
            public static readonly string SharedWithMe = " sharedWithMe ";
            /// <summary>
            /// Begins with "&amp;", so it must follow another parameter. In GetThumbnailLink it
            /// follows "?fields=thumbnailLink".
            /// </summary>
            public static readonly string AccessToken = "&access_token=";
            public static readonly string QueryParam = "&q=";
            public static readonly string MimeTypeQuery = "mimeType=";
            public static readonly string SeparatorApostrophe = "'";
            public static readonly string SeparatorOpenParenthesis = "(";
            public static readonly string SeparatorCloseParenthesis = ")";
            /// <summary>
            /// Limits each listed file to the named properties, so the response stays small.
            /// </summary>
            public static readonly string FileFields =
                "&fields=files(id,modifiedTime,name,mimeType,shared,appProperties)";
            /// <summary>
            /// A ready-made filter matching only folders that are not in the trash.
            /// </summary>
            public static readonly string QueryFields =
                "trashed= false AND (mimeType='application/vnd.google-apps.folder')";
            /// <summary>
            /// Has no leading "&amp;", so it has to be the first parameter after the "?".
            /// </summary>
            public static readonly string PageSize = "pageSize=";
            public static readonly string PageToken = "&pageToken=";
            public static readonly string NameSearch = "name contains ";
            /// <summary>
            /// Asks for nextPageToken, with files() as the file selection.
            /// </summary>
            public static readonly string GetPageTokenFields = "&fields=files(),nextPageToken";
            public static readonly string Starred = " starred=true";
        }

        public static class GoogleGetAuthQuery
        {
            /// <summary>
            /// access_type=offline asks the authorization server for a refresh token along with the
            /// access token.
            /// </summary>
            public static readonly string AccessType = "&access_type=offline";
            public static readonly string Prompt = "&prompt=consent";
            public static readonly string ResponseType = "&response_type=code";
        }

        public static class GoogleGetUserEmailQuery
        {
            /// <summary>
            /// No leading "&amp;", so this must be the first parameter after the "?" of
            /// EmailRetrievalUrl.
            /// </summary>
            public static readonly string AccessToken = "access_token=";
            public static readonly string Field = "&fields=user";
        }

        public static class GoogleAuthCommonQuery
        {
            public static readonly string GrantType = "&grant_type=";
            /// <summary>
            /// ClientId is the only member with no leading "&amp;", so it opens the query; every
            /// other member here follows it.
            /// </summary>
            public static readonly string ClientId = "client_id=";
            public static readonly string ClientSecret = "&client_secret=";
            public static readonly string RedirectUri = "&redirect_uri=";
            public static readonly string Scope = "&scope=";
            public static readonly string RefreshTokenQuery = "&refresh_token=";
            public static readonly string Code = "&code=";
            public static readonly string Prompt = "&prompt=";
            public static readonly string TriggerOnePick = "&trigger_onepick=";
        }

        public static class GoogleGrantType
        {
            /// <summary>
            /// Values for GrantType: one for exchanging an authorization code, one for renewing an
            /// access token with a refresh token.
            /// </summary>
            public static readonly string AuthorizationCode = "authorization_code";
            public static readonly string RefreshToken = "refresh_token";
        }

        public static class GoogleAdditionalParameters
        {
            /// <summary>
            /// Values to put after the Prompt and TriggerOnePick keys of GoogleAuthCommonQuery.
            /// </summary>
            public static readonly string Prompt = "Consent";
            public static readonly bool TriggerOnePick = true;
        }

        public class GetFileFromGoogleDriveQuery
        {
            /// <summary>
            /// AltMedia and AltJson start with "?" and go straight after a file ID; Fields starts
            /// with "&amp;" and follows one of them. Bearer is the Authorization scheme
            /// CloudRequestUtil uses.
            /// </summary>
            public static readonly string AltMedia = "?alt=media";
            public static readonly string AltJson = "?alt=json";
            public static readonly string Fields = "&fields=name,mimeType";
            public static readonly string Bearer = "Bearer";
        }

        public class GoogleUploadHeaders
        {
            /// <summary>
            /// The two X-Upload headers go on the resumable-session request. ContentLength and
            /// ContentRange go on each chunk PUT. MediaType is used for the JSON bodies.
            /// </summary>
            public static readonly string ContentType = "X-Upload-Content-Type";
            public static readonly string UploadContentLength = "X-Upload-Content-Length";
            public static readonly string MediaType = "application/json";
            public static readonly string ContentLength = "Content-Length";
            public static readonly string ContentRange = "Content-Range";
        }

        public class GoogleThumbnailLinkQuery
        {
            /// <summary>
            /// Starts with "?", so it comes straight after the file ID in GetThumbnailLink.
            /// </summary>
            public static readonly string ThumbnailLink = "?fields=thumbnailLink";
        }

        public class GoogleStrings
        {
            public static readonly string Root = "root";
            /// <summary>
            /// Used by CreateFileMetadata to make a folder. The same string appears inside
            /// QueryFields.
            /// </summary>
            public static readonly string GoogleFolderMimeType = "application/vnd.google-apps.folder";
        }

        public static class FileExtensions
        {
            /// <summary>
            /// Extensions are lowercase and have no leading dot.
            /// </summary>
            public static readonly string Pdf = "pdf";
            public static readonly string Hcpdf = "hcpdf";
            public static readonly string Doc = "doc";
            public static readonly string Docx = "docx";
            public static readonly string Jpeg = "jpeg";
            public static readonly string Jpg = "jpg";
            public static readonly string Tiff = "tiff";
            public static readonly string Tif = "tif";
            public static readonly string Xls = "xls";
            public static readonly string Xlm = "xlm";
            public static readonly string Spreadsheet = "spreadsheet";
            public static readonly string Xlsm = "xlsm";
            public static readonly string Xlsx = "xlsx";
            public static readonly string Ppt = "ppt";
            public static readonly string Pptx = "pptx";
            public static readonly string Presentation = "presentation";
            public static readonly string Xps = "xps";
            public static readonly string OpenXps = "openxps";
        }
    }
}
