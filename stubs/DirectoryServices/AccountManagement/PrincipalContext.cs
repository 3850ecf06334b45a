// Stand-in for System.DirectoryServices.AccountManagement.PrincipalContext (Windows only).
namespace System.DirectoryServices.AccountManagement
{
    /// <summary>
    /// The store that principals are looked up in: the local accounts of LocalAccountStore.
    /// </summary>
    public class PrincipalContext
    {
        /// <summary>
        /// Only ContextType.Machine exists here.
        /// </summary>
        public PrincipalContext(ContextType contextType)
        {
        }
    }
}
