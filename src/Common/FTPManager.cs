/*
 * Manages local Windows accounts and their folders for FTP users. Creation, lookup and renaming go
 * through the WinNT directory provider, while password, enable, disable and delete go through a
 * machine PrincipalContext. Each user's folder sits under a root picked from whichever setup INI
 * file exists and carries the account's name. Renaming and deletion change the folder first and
 * touch the account only after that step succeeded.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

namespace CloudConnectAgentApp.Common
{
    public static class FTPManager
    {
        public static bool CreateFTPUser(string username, string password)
        {
            // The account must be committed before DisableUser, because that method finds it
            // through a separate PrincipalContext lookup. The result depends only on whether the
            // account can be found at the end, and any exception gives false.
            var isUserCreated = true; 
            try
            {
                var computerDirectory = new DirectoryEntry(FTPTags.WinNT + Environment.MachineName + FTPTags.Computer);
                var ftpUserDirectory = computerDirectory.Children.Add(username, FTPTags.User);
                ftpUserDirectory.Invoke(FTPTags.SetPassword, new object[] { password });
                ftpUserDirectory.Invoke(FTPTags.Put, new object[] { FTPTags.Description, FTPTags.FTPUserDescription });
                ftpUserDirectory.CommitChanges();
                DisableUser(username);
                AddFTPUserToGroup(ftpUserDirectory, computerDirectory);
                isUserCreated = GetFTPUser(username)!=null;


            }
            catch (Exception) 
            {
                isUserCreated = false;
            }

            return isUserCreated;
        }
        public static bool CreateFTPFolder(string folderName)
        {
            bool isFolderCreated = true;
            // The folder name is joined directly to the root string. CreateDirectory also succeeds
            // when the folder already exists.
            string dirName = GetFTPPath() + folderName;
            try
            {
                System.IO.Directory.CreateDirectory(dirName);
            }
            catch (Exception)
            {
                isFolderCreated = false;
            }

            return isFolderCreated;
        }
        public static string GetFTPPath() {
            Pathfinder pathFinder=new Pathfinder();
            var setupIniPath = pathFinder.GetSetupIniPath();
            var ftpRoot = pathFinder.GetFTPRootPath();
            var path = "";
            // The first setup INI location takes precedence. When neither file exists the root is
            // an empty string, so folder paths become relative to the working directory.
            if (System.IO.File.Exists(setupIniPath.Item1))
            {
                path = ftpRoot.Item1;
            }
            else if (System.IO.File.Exists(setupIniPath.Item2))
            {
                path = ftpRoot.Item2;
            }
                return path;

        }
        
        public static bool UpdateFTPUserPassword(string username, string password)
        {
            // Returns false when the account does not exist. Exceptions from SetPassword are not
            // caught and reach the caller.
            bool isPasswordUpdated = false;
            UserPrincipal user = GetFTPUser(username);
            if (user != null)
            {
                user.SetPassword(password);
                isPasswordUpdated = true;
            }
            return isPasswordUpdated;
        }
        public static bool UpdateFTPUsername(string currentUsername,string newUsername)
        {
            bool isUserRenamed = false;
            try
            {
                var computerDirectory = new DirectoryEntry(FTPTags.WinNT + Environment.MachineName + FTPTags.Computer);
                var ftpUserDirectory = computerDirectory.Children.Find(currentUsername, FTPTags.User);
                // When the account and its folder both exist, the folder is moved first and the
                // account is renamed only if the move worked, so a failed move leaves both names
                // unchanged.
                if (ftpUserDirectory != null && IsFolderExists(currentUsername))
                {
                    bool result=UpdateFTPFolder(currentUsername, newUsername);
                    if (result)
                    {
                        ftpUserDirectory.Rename(newUsername);
                        isUserRenamed = true;
                    }
                }
                else if (UpdateFTPFolder(currentUsername, newUsername))
                {
                    ftpUserDirectory.Rename(newUsername);
                    isUserRenamed = true;
                }
            }
            catch (Exception)
            {
                isUserRenamed = false;
            }
            return isUserRenamed;
        }
        public static bool IsFTPUserExists(string username)
        {
            var userExists = false;
            try
            {
                var computerDirectory = new DirectoryEntry(FTPTags.WinNT + Environment.MachineName + FTPTags.Computer);
                var ftpUserDirectory = computerDirectory.Children.Find(username, FTPTags.User);
                if (ftpUserDirectory != null)
                {
                    userExists = true;
                }
            }
            catch (Exception)
            {
                // Any exception during the lookup is treated as the account not existing.
                userExists = false;
            }
            return userExists;
        }
        public static bool IsFolderExists(string foldername)
        {
            string folder = GetFTPPath() + foldername;
            return System.IO.Directory.Exists(folder); 
        }
        public static bool DeleteFTPUser(string username)
        {
            bool isDeleted = false;
            UserPrincipal user = GetFTPUser(username);
            // The account is deleted only after its folder was found and removed recursively. If
            // the folder is missing or cannot be deleted, the account stays and false is returned.
            if (user != null &&  IsFolderExists(username) && DeleteFTPFolder(username))
            {
                user.Delete();
                isDeleted = true;
            }
            return isDeleted;
        }
        public static bool EnableUser(string username)
        {
            bool isUserEnabled = false;
            UserPrincipal user = FTPManager.GetFTPUser(username);
            if (user != null)
            {
                user.Enabled = true;
                // Save writes the flag to the local account store; without it the change would
                // stay on the in-memory principal.
                user.Save();
                isUserEnabled = true;
            }
            return isUserEnabled;
        }
        public static bool DisableUser(string username)
        {
            bool isUserDisabled = false;
            UserPrincipal user = FTPManager.GetFTPUser(username);
            if (user != null)
            {
                user.Enabled = false;
                user.Save();
                isUserDisabled = true;
            }
            return isUserDisabled;
        }

        private static bool AddFTPUserToGroup(DirectoryEntry FTPUser, DirectoryEntry computerDirectory)
        {
            DirectoryEntry ftpGroup;
            bool isAdded = false;
            ftpGroup = computerDirectory.Children.Find(FTPTags.FTPGroup, FTPTags.Group);
            if (ftpGroup != null)
            {
                // The user's directory path is passed to the group's ADSI Add method. When the
                // group is missing, false is returned and the user stays outside it.
                ftpGroup.Invoke(FTPTags.Add, new object[] { FTPUser.Path });
                isAdded = true;
            }
            return isAdded;
        }
        private static bool UpdateFTPFolder(string currentUsername, string newUsername)
        {
            bool isFolderRenamed = true;
            string ftpPath = GetFTPPath();
            string currentDirName = ftpPath + currentUsername;
            string newDirName = ftpPath + newUsername;
            try
            {
                // Move throws when the target already exists or the source is missing, and both
                // cases give false.
                System.IO.Directory.Move(currentDirName, newDirName);
            }
            catch (Exception)
            {
                isFolderRenamed = false;
            }
            return isFolderRenamed;
        }
        private static bool DeleteFTPFolder(string username)
        {
            bool isFolderDeleted = true;
            string dirName = GetFTPPath() + username;
            try
            {
                System.IO.Directory.Delete(dirName, true);
            }
            catch (Exception)
            {
                isFolderDeleted = false;
            }
            return isFolderDeleted;
        }
        private static UserPrincipal GetFTPUser(string username)
        {
            // The machine context searches local accounts only, and FindByIdentity returns null
            // when nothing matches.
            PrincipalContext principalContext = new PrincipalContext(ContextType.Machine);
            UserPrincipal user = UserPrincipal.FindByIdentity(principalContext, username);
            return user;
        }
    }
}
