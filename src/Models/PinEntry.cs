namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// An entry of the FilenameCodes.JSON map of a local folder: the hex code the printer asks for,
    /// the file name it stands for and the registered folder the file is in.
    /// </summary>
    public class PinEntry : FilenameCodeJsonModel
    {
        public string sourcepath { get; set; }
    }
}
