/*
 * Extension methods that flatten an exception and its InnerException chain into one string, outer
 * message first, recursing until an exception has no inner one.
 */
using System;

namespace drameNia.Utils
{
    public static class DebugUtils
    {
        public static string GetEntireExceptionMessage(this Exception ex)
        {
            if (ex.InnerException == null)
            {
                return ex.Message;
            }
            else
            {
                return (ex.Message + ":\r\n" + GetEntireExceptionMessage(ex.InnerException));
            }
        }

        /// <summary>
        /// With a header, each deeper level gets one more copy of it in front, and the private
        /// overload carries the growing prefix. Example with '&gt;' and messages A, B, C:
        /// "A\r\n&gt;B:\r\n&gt;&gt;C"; the first break has no colon.
        /// </summary>
        public static string GetEntireExceptionMessage(this Exception ex, char levelHeader)
        {
            if (ex.InnerException == null)
            {
                return ex.Message;
            }
            else
            {
                return (ex.Message + "\r\n" + levelHeader + GetEntireExceptionMessage(ex.InnerException, levelHeader.ToString(), levelHeader));
            }
        }

        private static string GetEntireExceptionMessage(this Exception ex, string levelPrefix, char levelHeader)
        {
            if (levelPrefix == null)
            {
                levelPrefix = string.Empty;
            }

            levelPrefix += levelHeader;
            if (ex.InnerException == null)
            {
                return ex.Message;
            }
            else
            {
                return (ex.Message + ":\r\n" + levelPrefix + GetEntireExceptionMessage(ex.InnerException, levelPrefix, levelHeader));
            }
        }
    }
}
