namespace CloudConnectAgentApp.Common
{
    /// <summary>
    /// Local-folder provider name and the folder picker files beside the setup INI.
    /// </summary>
    public static class CloudAccessFolderPickerConstants
    {
        public const string local_service_provider = CloudProviders.Local;
        public static readonly string folder_picker_txt = Path.DirectorySeparatorChar + "FolderPicker.txt";
        public static readonly string folder_picker_exe = Path.DirectorySeparatorChar + "FolderPicker.exe";
    }
}
