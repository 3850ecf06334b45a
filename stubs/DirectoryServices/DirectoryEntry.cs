// Stand-in for System.DirectoryServices.DirectoryEntry of the WinNT provider (Windows only): the
// members FTPManager calls, working on the local accounts of LocalAccountStore.
namespace System.DirectoryServices
{
    /// <summary>
    /// An entry of the WinNT provider: the computer ("WinNT://machine,computer"), whose Children are
    /// its local users and groups, or one of those accounts ("WinNT://machine/name").
    /// </summary>
    public class DirectoryEntry
    {
        private readonly Dictionary<string, string> _pendingProperties = new Dictionary<string, string>();
        private bool _isNew;

        public DirectoryEntry(string path)
        {
            Path = path;
            Children = new DirectoryEntries(this);
        }

        internal DirectoryEntry(string containerPath, string name, string schemaClassName, bool isNew)
            : this(ChildPath(containerPath, name))
        {
            Name = name;
            SchemaClassName = schemaClassName;
            _isNew = isNew;
        }

        public string Path { get; private set; }

        public DirectoryEntries Children { get; }

        internal string? Name { get; private set; }

        internal string? SchemaClassName { get; }

        /// <summary>
        /// SetPassword and Put(property, value) keep the value until CommitChanges; Add(memberPath)
        /// on a group adds the member at once.
        /// </summary>
        public object? Invoke(string methodName, params object[]? args)
        {
            switch (methodName)
            {
                case "SetPassword":
                    _pendingProperties["Password"] = (string)args![0];
                    break;
                case "Put":
                    _pendingProperties[(string)args![0]] = (string)args[1];
                    break;
                case "Add" when SchemaClassName == LocalAccountStore.GroupClass:
                    string memberPath = (string)args![0];
                    LocalAccountStore.AddMember(Name!, memberPath.Substring(memberPath.LastIndexOf('/') + 1));
                    break;
                default:
                    throw new NotSupportedException("Method " + methodName + " is not supported on " + Path);
            }
            return null;
        }

        /// <summary>
        /// Creates a new account with the values set so far, or writes them to an existing user.
        /// </summary>
        public void CommitChanges()
        {
            if (_isNew)
            {
                LocalAccountStore.Create(Name!, SchemaClassName!, _pendingProperties);
                _isNew = false;
            }
            else if (_pendingProperties.Count > 0)
            {
                LocalAccountStore.UpdateUser(Name!, _pendingProperties);
            }
            _pendingProperties.Clear();
        }

        public void Rename(string newName)
        {
            LocalAccountStore.Rename(Name!, SchemaClassName!, newName);
            Path = ChildPath(Path.Substring(0, Path.LastIndexOf('/')), newName);
            Name = newName;
        }

        private static string ChildPath(string containerPath, string name)
        {
            return containerPath.Split(',')[0] + "/" + name;
        }
    }
}
