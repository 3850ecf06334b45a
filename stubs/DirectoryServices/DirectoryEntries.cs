// Stand-in for System.DirectoryServices.DirectoryEntries of the WinNT provider (Windows only): the
// local accounts of the computer, as FTPManager adds and finds them.
namespace System.DirectoryServices
{
    /// <summary>
    /// The local users and groups below a computer entry.
    /// </summary>
    public class DirectoryEntries
    {
        private readonly DirectoryEntry _container;

        internal DirectoryEntries(DirectoryEntry container)
        {
            _container = container;
        }

        /// <summary>
        /// A new account of the class ("user" or "group"); it exists once CommitChanges is called.
        /// </summary>
        public DirectoryEntry Add(string name, string schemaClassName)
        {
            return new DirectoryEntry(_container.Path, name, schemaClassName, true);
        }

        /// <summary>
        /// The account of that name and class, or null when there is none.
        /// </summary>
        public DirectoryEntry? Find(string name, string schemaClassName)
        {
            return LocalAccountStore.Exists(name, schemaClassName) ? new DirectoryEntry(_container.Path, name, schemaClassName, false) : null;
        }
    }
}
