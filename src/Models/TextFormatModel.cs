/*
 * Holds one filename segment three ways: the raw text, the encoded text and the encoded bytes.
 * Every member is optional.
 */
namespace CloudConnectAgentApp.Models
{
    public class TextFormatModel
    {
        #region Properties

        public byte[]? encodedFilenameSegmentToByte { get; set; }

        public string? notEncodedFilenameSegment { get; set; }

        public string? encodedFilenameSegment { get; set; }

        #endregion Properties
    }
}
