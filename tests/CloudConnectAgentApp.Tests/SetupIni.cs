namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Turns the service's admin mode on by writing the installer's setup INI that Pathfinder finds.
    /// </summary>
    public sealed class SetupIni : IDisposable
    {
        private readonly string _path = ServiceFactory.WriteSetupIni(true);

        public static SetupIni AdminMode()
        {
            return new SetupIni();
        }

        public void Dispose()
        {
            File.Delete(_path);
        }
    }
}
