/*
 * Path helpers: tests whether a string resolves to a path with a file name, optionally with a
 * given extension, and converts between absolute paths and paths relative to a reference
 * directory.
 */
using System;
using System.IO;

namespace drameNia.Utils
{
    public static class PathUtils
    {
        public static bool IsFilePath (string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            // True when the resolved full path ends in a file name component, so "C:\dir\" gives
            // false; any exception while resolving the path also gives false.
            try
            {
                // Compute full path, extract information on file name and extension
                return !string.IsNullOrEmpty(Path.GetFileName(Path.GetFullPath(str)));
            }
	        catch 
	        {
	        }

            return false;
        }

        public static bool IsFilePath (string str, string extension)
        {
            if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(extension))
            {
                return false;
            }

            try
            {
                // Compute full path, extract information on file name and extension
                return (!string.IsNullOrEmpty(Path.GetFileName(Path.GetFullPath(str))) && Path.GetExtension(str) == extension);
            }
            catch
            {
            }

            return false;
        }


        public static string GetRelativePath(string absolutePath, string referentDirectory)
        {
            // Relative input comes back unchanged.
            if (!Path.IsPathRooted(absolutePath))
            {
                return absolutePath;
            }

            Uri absolutePathUri = new Uri(absolutePath);
            // The trailing separator makes the Uri a directory; without it MakeRelativeUri would
            // resolve against its parent. Example: "C:\a\b\c.txt" against "C:\a" becomes "C:\a\"
            // and gives "b\c.txt".
            if (!referentDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                referentDirectory += Path.DirectorySeparatorChar;
            }
            
            Uri referentDirectoryUri = new Uri(referentDirectory);
            // Uri escapes characters such as spaces as %20, so the result is unescaped after its
            // '/' separators are turned into the platform separator.
            return Uri.UnescapeDataString(referentDirectoryUri.MakeRelativeUri(absolutePathUri).ToString().Replace('/', Path.DirectorySeparatorChar));
        }

        public static string GetAbsolutePath(string relativePath, string referentDirectory)
        {
            if (Path.IsPathRooted(relativePath))
            {
                return relativePath;
            }

            // GetFullPath after Combine collapses segments such as "..", so "..\x" against
            // "C:\a\b" gives "C:\a\x".
            return Path.GetFullPath(Path.Combine(referentDirectory, relativePath));
        }
    }
}
