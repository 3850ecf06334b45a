using System.Text;
using System.Runtime.InteropServices;

namespace CloudConnectAgentApp.Common
{
    public class IniReader
    {
        // DLL for INI reader
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);

        // Declare the variables
        private string Path;

        // Constructor which assign the file path
        public IniReader(string IniPath)
        {
            Path = IniPath;
        }

        // Read content of the ini file
        public string ReadContent(string Key, string Section)
        {
            var RetVal = new StringBuilder(255);
            // A missing file, section or key yields the empty default. The 255-character buffer
            // includes the terminator, so longer values are cut to 254 characters.
            GetPrivateProfileString(Section, Key, "", RetVal, 255, Path);
            return RetVal.ToString();
        }
    }
}
