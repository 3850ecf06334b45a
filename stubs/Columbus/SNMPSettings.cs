// Stand-in for the maker's Columbus library (not served): the settings of a network discovery.
namespace Columbus
{
    /// <summary>
    /// SNMPv2c settings of a discovery. The agents asked are those that the environment variable
    /// COLUMBUS_SNMP_TARGETS names ("address[:port]", separated by spaces or commas); without it
    /// nothing is asked, and nothing is ever broadcast.
    /// </summary>
    public class SNMPSettings
    {
        public string Community { get; set; } = "public";

        public int Port { get; set; } = 161;

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(1);

        public IList<string> Targets { get; set; } = (Environment.GetEnvironmentVariable("COLUMBUS_SNMP_TARGETS") ?? string.Empty)
            .Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
