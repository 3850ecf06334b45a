// Stand-in for Windows' local account database (the SAM behind the WinNT provider and
// AccountManagement): the machine's users and groups, kept as plain files in one folder.
namespace System.DirectoryServices
{
    /// <summary>
    /// The machine's local users and groups, kept in the folder LocalAccounts under %ProgramData%.
    /// A user is the file "name.user" of Key=Value lines (Password, Description, Enabled); a group
    /// is the file "name.group" that names one member a line. Users and groups share one namespace.
    /// </summary>
    internal static class LocalAccountStore
    {
        public const string UserClass = "user";
        public const string GroupClass = "group";

        private static readonly object _sync = new object();

        // Windows refuses these characters in account names.
        private static readonly char[] _forbiddenCharacters = "\"/\\[]:;|=,+*?<>".ToCharArray();

        private static string Folder
        {
            get
            {
                string programData = Environment.GetEnvironmentVariable("ProgramData")
                    ?? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(programData, "LocalAccounts");
            }
        }

        public static bool Exists(string name, string schemaClassName)
        {
            lock (_sync)
            {
                return IsValidName(name) && File.Exists(FileOf(name, schemaClassName));
            }
        }

        /// <summary>
        /// Creates an account; fails when a user or group of that name exists.
        /// </summary>
        public static void Create(string name, string schemaClassName, IDictionary<string, string> properties)
        {
            lock (_sync)
            {
                if (File.Exists(FileOf(name, UserClass)) || File.Exists(FileOf(name, GroupClass)))
                {
                    throw new InvalidOperationException("The account already exists: " + name);
                }
                Directory.CreateDirectory(Folder);
                if (schemaClassName == UserClass)
                {
                    WriteUser(name, properties);
                }
                else if (schemaClassName == GroupClass)
                {
                    File.WriteAllLines(FileOf(name, GroupClass), Array.Empty<string>());
                }
                else
                {
                    throw new NotSupportedException("Unknown schema class: " + schemaClassName);
                }
            }
        }

        /// <summary>
        /// The properties of a user, or null when there is no such user.
        /// </summary>
        public static Dictionary<string, string>? ReadUser(string name)
        {
            lock (_sync)
            {
                if (!IsValidName(name) || !File.Exists(FileOf(name, UserClass)))
                {
                    return null;
                }
                Dictionary<string, string> properties = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(FileOf(name, UserClass)))
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        properties[line.Substring(0, separator)] = line.Substring(separator + 1);
                    }
                }
                return properties;
            }
        }

        /// <summary>
        /// Sets the given properties of an existing user and keeps the others.
        /// </summary>
        public static void UpdateUser(string name, IDictionary<string, string> changes)
        {
            lock (_sync)
            {
                Dictionary<string, string> properties = ReadUser(name)
                    ?? throw new InvalidOperationException("The user does not exist: " + name);
                foreach (KeyValuePair<string, string> change in changes)
                {
                    properties[change.Key] = change.Value;
                }
                WriteUser(name, properties);
            }
        }

        public static void Rename(string name, string schemaClassName, string newName)
        {
            lock (_sync)
            {
                if (File.Exists(FileOf(newName, UserClass)) || File.Exists(FileOf(newName, GroupClass)))
                {
                    throw new InvalidOperationException("The account already exists: " + newName);
                }
                File.Move(FileOf(name, schemaClassName), FileOf(newName, schemaClassName));
                ReplaceMember(name, newName);
            }
        }

        /// <summary>
        /// Deletes an account and takes it out of every group.
        /// </summary>
        public static void Delete(string name, string schemaClassName)
        {
            lock (_sync)
            {
                File.Delete(FileOf(name, schemaClassName));
                ReplaceMember(name, null);
            }
        }

        public static void AddMember(string groupName, string memberName)
        {
            lock (_sync)
            {
                string groupFile = FileOf(groupName, GroupClass);
                if (!File.Exists(groupFile) || !File.Exists(FileOf(memberName, UserClass)))
                {
                    throw new InvalidOperationException("No such group or member: " + groupName + ", " + memberName);
                }
                List<string> members = File.ReadAllLines(groupFile).ToList();
                if (!members.Contains(memberName))
                {
                    members.Add(memberName);
                    File.WriteAllLines(groupFile, members);
                }
            }
        }

        private static void WriteUser(string name, IDictionary<string, string> properties)
        {
            File.WriteAllLines(FileOf(name, UserClass), properties.Select(property => property.Key + "=" + property.Value));
        }

        /// <summary>
        /// Renames a member in every group, or removes it when newName is null.
        /// </summary>
        private static void ReplaceMember(string name, string? newName)
        {
            if (!Directory.Exists(Folder))
            {
                return;
            }
            foreach (string groupFile in Directory.GetFiles(Folder, "*." + GroupClass))
            {
                string[] members = File.ReadAllLines(groupFile);
                if (members.Contains(name))
                {
                    File.WriteAllLines(groupFile, members.Where(member => member != name)
                                                            .Concat(newName == null ? Array.Empty<string>() : new[] { newName }));
                }
            }
        }

        private static bool IsValidName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(_forbiddenCharacters) < 0 && name.Trim('.', ' ').Length > 0;
        }

        private static string FileOf(string name, string schemaClassName)
        {
            if (!IsValidName(name))
            {
                throw new ArgumentException("Not a valid account name: " + name);
            }
            return Path.Combine(Folder, name + "." + schemaClassName);
        }
    }
}
