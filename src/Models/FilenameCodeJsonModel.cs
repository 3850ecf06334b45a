/*
 * Pairs a code with a filename, and both start null unless set.
 */
namespace CloudConnectAgentApp.Models
{
    public class FilenameCodeJsonModel
    {
        public string code { get; set; }
        public string filename { get; set; }
    }
}
