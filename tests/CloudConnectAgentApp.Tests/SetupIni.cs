using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Turns the service's admin mode on by writing the installer's setup INI that Pathfinder finds.
    /// </summary>
    public sealed class SetupIni : IDisposable
    {
        private readonly string _path = new Pathfinder().GetSetupIniPath().programFiles;

        public static SetupIni AdminMode()
        {
            var ini = new SetupIni();
            Directory.CreateDirectory(Path.GetDirectoryName(ini._path)!);
            File.WriteAllText(ini._path, "[" + SetupIniConstants.InstallSettings + "]\n" + SetupIniConstants.AdminModeKey + "=true\n");
            return ini;
        }

        public void Dispose()
        {
            File.Delete(_path);
        }
    }
}
