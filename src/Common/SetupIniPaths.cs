namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Setup INI of the standard installation (Program Files) and of the OEM one (Program Files (x86)).
    /// </summary>
    public class SetupIniPaths : Tuple<string, string>
    {
        public SetupIniPaths(string programFiles, string programFilesx86) : base(programFiles, programFilesx86)
        {
        }

        public string programFiles => Item1;

        public string programFilesx86 => Item2;
    }
}
