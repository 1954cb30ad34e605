using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace drameNia.Data
{
	/// <summary>
	/// Parses variable text into VarsEntry objects.
	/// </summary>
	public static class VarsEntryParser
	{
		// 'set' form, as VarsEntry.ToSetString writes it: "1,2,5SYdai", "16@", "\"text\"Name"
		private static readonly Regex SetForm = new Regex(@"^((?:\d+,)*)(\d+|""[^""]*"")([^\d,""\s]+)$");

		// 'response' form, as VarsEntry.ToResponseString writes it: "SYdai1,2,5", "ADBG16", "Name\"text\""
		private static readonly Regex ResponseForm = new Regex(@"^([^\d,""\s]+)((?:\d+,)*)(\d+|""[^""]*"")$");

		/// <summary>
		/// Parse a variable in set or response form.
		/// </summary>
		/// <param name="data">variable text, line end allowed</param>
		/// <returns>variable with UInt32 or string value, or null if the text is no variable</returns>
		public static VarsEntry ParseData(string data)
		{
			if (data == null)
			{
				return null;
			}
			data = data.Trim();

			Match m = SetForm.Match(data);
			if (m.Success)
			{
				return CreateEntry(m.Groups[3].Value, m.Groups[1].Value, m.Groups[2].Value);
			}

			m = ResponseForm.Match(data);
			if (m.Success)
			{
				return CreateEntry(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
			}

			return null;
		}

		private static VarsEntry CreateEntry(string name, string indexes, string value)
		{
			UInt32[] indexList = null;
			if (indexes.Length > 0)
			{
				indexList = indexes.TrimEnd(',').Split(',').Select(UInt32.Parse).ToArray();
			}

			UInt32 number;
			if (value.StartsWith("\""))
			{
				return new VarsEntry(name, indexList, value.Trim('"'));
			}
			if (!UInt32.TryParse(value, out number))
			{
				return null;
			}
			return new VarsEntry(name, indexList, number);
		}
	}
}
