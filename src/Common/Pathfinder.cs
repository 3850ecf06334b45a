/*
 * Builds installation paths by joining a folder read from a Windows environment variable with a
 * fixed application folder. Each method returns a pair whose first item is under CloudConnectAgent
 * and second under CloudConnectAgentOEM. No state is kept, so every call reads the environment
 * again.
 */
namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Folders of the installation, built from the environment variables Windows sets
    /// (ProgramFiles, ProgramFiles(x86), ProgramData). Item1 is the standard installation, Item2 the OEM one.
    /// </summary>
    public class Pathfinder
    {
        private const string AppFolder = "CloudConnectAgent";
        private const string OemAppFolder = "CloudConnectAgentOEM";
        private const string SetupIni = "setup.ini";

        public SetupIniPaths GetSetupIniPath()
        {
            return new SetupIniPaths(Path.Combine(GetFolder("ProgramFiles"), AppFolder, SetupIni),
                                     Path.Combine(GetFolder("ProgramFiles(x86)"), OemAppFolder, SetupIni));
        }

        public Tuple<string, string> GetProgramDataPath()
        {
            // The trailing separator lets callers append a file name directly, as
            // ProgramDataFilesLocation does with SuggestedLocalFolderPaths.txt.
            return new Tuple<string, string>(Path.Combine(GetFolder("ProgramData"), AppFolder) + Path.DirectorySeparatorChar,
                                             Path.Combine(GetFolder("ProgramData"), OemAppFolder) + Path.DirectorySeparatorChar);
        }

        public Tuple<string, string> GetFTPRootPath()
        {
            return new Tuple<string, string>(Path.Combine(GetFolder("ProgramData"), AppFolder, "FTPRoot") + Path.DirectorySeparatorChar,
                                             Path.Combine(GetFolder("ProgramData"), OemAppFolder, "FTPRoot") + Path.DirectorySeparatorChar);
        }

        private static string GetFolder(string variable)
        {
            // A missing variable gives an empty string, and Path.Combine skips empty parts, so the
            // result is a relative path such as CloudConnectAgent\setup.ini rather than an
            // exception.
            return Environment.GetEnvironmentVariable(variable) ?? string.Empty;
        }
    }
}
