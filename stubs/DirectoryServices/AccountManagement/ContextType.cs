// Stand-in for System.DirectoryServices.AccountManagement.ContextType (Windows only).
namespace System.DirectoryServices.AccountManagement
{
    /// <summary>
    /// Where principals are kept; only the local machine's accounts are here.
    /// </summary>
    public enum ContextType
    {
        Machine
    }
}
