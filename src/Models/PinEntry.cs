namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// An entry of the FilenameCodes.JSON map of a local folder: the hex code the printer asks for
    /// and the file name it stands for.
    /// </summary>
    public class PinEntry : FilenameCodeJsonModel
    {
    }
}
