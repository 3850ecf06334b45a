/*
 * Gathers MIME type strings as compile-time constants: one Google Drive folder type, the PDF, JPEG
 * and TIFF types, and the older and Open XML types of Word, Excel and PowerPoint files, plus XPS.
 */
namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Google Drive MIME types.
    /// </summary>
    public static class MimeType
    {
        public const string Folder = "application/vnd.google-apps.folder";
        public const string Pdf = "application/pdf";
        public const string Jpeg = "image/jpeg";
        public const string Tiff = "image/tiff";
        /// <summary>
        /// Each document format from here on has two constants, the older type first and its newer
        /// type next, as MSDocument then OpenXMLDocument and Xps then OpenXps.
        /// </summary>
        public const string MSDocument = "application/msword";
        public const string OpenXMLDocument = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
        public const string MSExcel = "application/vnd.ms-excel";
        public const string OpenXMLExcel = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        public const string MSPresentation = "application/vnd.ms-powerpoint";
        public const string OpenXMLPresentation = "application/vnd.openxmlformats-officedocument.presentationml.presentation";
        public const string Xps = "application/vnd.ms-xpsdocument";
        public const string OpenXps = "application/oxps";
    }
}
