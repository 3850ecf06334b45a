/*
 * Counts path segments by the platform separator; on Windows "a\b\c" gives 3, exceeding a limit of
 * 2.
 */
using System;

namespace CloudConnectAgentApp.Common
{
    public class FolderValidator
    {
        public static bool IsMaxSubFolderLimitReached(string path, int limit)
        {
            int depth=path.Split(System.IO.Path.DirectorySeparatorChar).Length;
            return depth > limit;

        }
    }
}
