using System;
using System.Collections.Generic;

namespace drameNia.Data
{
    /// <summary>
    /// Joins the snippets of several VarsEntry objects into one command or response string.
    /// </summary>
    public class VarsEntryGroup : IVarsEntry
    {
        #region Public Interface

        /// <summary>
        /// Get and set VarsEntryList object. VarsEntryList is a collection of VarsEntries. VarsEntry can be up to 4 elements long.
        /// </summary>
        public System.Collections.Generic.IList<VarsEntry> VarsEntryList = new List<VarsEntry>();

            #region Constructors

        /// <summary>
        /// Constructor accepting array of VarsEntries.
        /// </summary>
        /// <param name="vars">Array of the VarsEntry objects.</param>
        public VarsEntryGroup(VarsEntry[] vars) 
        {
            // The array is copied, so later changes to it are not seen. A null array throws
            // ArgumentNullException, while null elements are kept and skipped on output.
            VarsEntryList = new List<VarsEntry>(vars);
        }

        /// <summary>
        /// Constructor accepting 2 VarsEntry objects.
        /// </summary>
        /// <param name="var1">VarsEntry object.</param>
        /// <param name="var2">VarsEntry object.</param>
        public VarsEntryGroup(VarsEntry var1, VarsEntry var2)
        { 
            // Null arguments are stored and skipped when strings are built.
            VarsEntryList.Add(var1);
            VarsEntryList.Add(var2);
        }

        /// <summary>
        /// Constructor accepting 3 VarsEntry objects.
        /// </summary>
        /// <param name="var1">VarsEntry object.</param>
        /// <param name="var2">VarsEntry object.</param>
        /// <param name="var3">VarsEntry object.</param>
        public VarsEntryGroup(VarsEntry var1, VarsEntry var2, VarsEntry var3) 
        {
            VarsEntryList.Add(var1);
            VarsEntryList.Add(var2);
            VarsEntryList.Add(var3);
        }

        /// <summary>
        /// Constructor accepting 4 VarsEntry objects.
        /// </summary>
        /// <param name="var1">VarsEntry object.</param>
        /// <param name="var2">VarsEntry object.</param>
        /// <param name="var3">VarsEntry object.</param>
        /// <param name="var4">VarsEntry object.</param>
        public VarsEntryGroup(VarsEntry var1, VarsEntry var2, VarsEntry var3, VarsEntry var4) 
        {
            VarsEntryList.Add(var1);
            VarsEntryList.Add(var2);
            VarsEntryList.Add(var3);
            VarsEntryList.Add(var4);
        }
            #endregion // Constructors

                    /// <summary>
        /// Convert VarsEntryGroup to a single 'set' command-enabled string.
        /// </summary>
        /// <returns>Complete set command string in Dorvalin VS' format.</returns>
        public string ToSetString()
        {
            string output = string.Empty;
            // A null or empty list yields an empty string.
            if (VarsEntryList != null && VarsEntryList.Count > 0)
            {
                // Snippets are concatenated with no separator. For example, "1,5X" and "2,6Y" give
                // "1,5X2,6Y".
                foreach (VarsEntry var in VarsEntryList)
                {
                    if (var != null)
                        output += var.ToSetString();
                }
            }
            return output;
        }

        /// <summary>
        /// Convert VarsEntryGroup to a single 'query' command-enabled string.
        /// </summary>
        /// <returns>Complete query command string in Dorvalin VS' format.</returns>
        public string ToQueryString()
        {
            string output = string.Empty;
            if (VarsEntryList != null && VarsEntryList.Count > 0)
            {
                foreach (VarsEntry var in VarsEntryList)
                {
                    if (var != null)
                        output += var.ToQueryString();
                }
            }
            return output;
        }

        /// <summary>
        /// Convert VarsEntryGroup to a equivalent response string.
        /// </summary>
        /// <returns>Complete response string in Dorvalin VS' format.</returns>
        public string ToResponseString()
        {
            string output = string.Empty;
            if (VarsEntryList != null && VarsEntryList.Count > 0)
            {
                foreach (VarsEntry var in VarsEntryList)
                {
                    // Each response snippet ends in CRLF, so the group gives one line per entry.
                    if (var != null)
                        output += var.ToResponseString();
                }
            }
            return output;

        }
        #endregion // Public Interface
    }
}
