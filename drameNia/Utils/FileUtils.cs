/*
 * Reports whether a string resolves to a path naming a file, optionally with an exact extension,
 * returning false instead of throwing.
 */
using System;
using System.IO;

namespace drameNia.Utils
{
	public static class FileUtils
	{
		public static bool IsFilePath(string str)
		{
			if (string.IsNullOrEmpty(str)) {
				return false;
			}
			try {
				// A trailing separator yields an empty file name, so "dir/" fails.
				return !String.IsNullOrEmpty(Path.GetFileName(Path.GetFullPath(str)));
			} catch {}
			return false;
		}
		
		public static bool IsFilePath(string str, string extension)
		{
			if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(extension)) {
				return false;
			}
			try {
				// Case-sensitive; extension needs its dot, e.g. ".txt".
				return !String.IsNullOrEmpty(Path.GetFileName(Path.GetFullPath(str))) && Path.GetExtension(str) == extension;
			} catch {}
			return false;
		}
	}
}
