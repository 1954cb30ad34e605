/*
 * Decodes a debugger script one line at a time by testing the line against an ordered list of
 * regex patterns and running the handler paired with the first pattern that matches. Directive
 * handlers change decoder state (timestep, status, the active debug offset) or show dialogs. Data
 * handlers parse the line into a VarsEntry, add the active debug offset and pass the result to
 * DataSocket. Offsets are kept per index in AddressDebugOffsets, and exactly one index is active
 * at a time. The returned flags tell the caller whether to wait a timestep or which answer the
 * user gave.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using drameNia.Data;

namespace DebuggerScript
{
  /// <summary>
  /// Contains functions to decode a script packet
  /// </summary>
  public class ScriptDecoder : IScriptDecoder
  {
    #region Internals

    /// <summary>
    /// Holds only non-zero offsets, because SetCurrentDebugOffset removes an index when its offset
    /// is set to 0.
    /// </summary>
    public System.Collections.Generic.IDictionary<uint, uint> AddressDebugOffsets { get; private set; }
    protected uint fCurrentDebugOffset;
    /// <summary>
    /// The setter also writes the value back into AddressDebugOffsets under the current index.
    /// </summary>
    public uint CurrentDebugOffset { get { return fCurrentDebugOffset; } set { SetCurrentDebugOffset(value); } }
    protected uint fCurrentDebugOffsetIndex;
    /// <summary>
    /// The setter also loads that index's stored offset into CurrentDebugOffset, or 0 if none is
    /// stored.
    /// </summary>
    public uint CurrentDebugOffsetIndex
    {
      get { return fCurrentDebugOffsetIndex; }
      set { SetCurrentDebugOffsetIndex(value); }
    }

    public uint Timestep { get; set; }

    public drameNia.Data.IDataSocket DataSocket { get; set; }

    public event ScriptParserDelegate OnStatusChange;

    /// <summary>
    /// Receives the text after the #CALL header; its return value is discarded.
    /// </summary>
    public ScriptParserDelegate ExternalFunctionCallDelegate;

    #endregion

    #region Parser regex

    /// <summary>
    /// The instance pattern fields are read only when the constructor builds FunctionMap, so
    /// changing them afterwards does not affect decoding.
    /// </summary>
    public string SCRIPT_DIRECTIVE_TIMESTEP = @"^#TIMESTEP\s+\d+";
    public string SCRIPT_DIRECTIVE_STATUS = @"^#STATUS\s+";
    public string SCRIPT_DIRECTIVE_USER_MESSAGE = @"^#USER_MESSAGE\s+";
    public string SCRIPT_DIRECTIVE_USER_MESSAGE_YES_NO = @"^#USER_MESSAGE_YES_NO\s+";
    public string SCRIPT_DIRECTIVE_ADDRESS_DEBUG_OFFSET_SET = @"^#ADDRESS_DEBUG_OFFSET\s+\d+=\d+$";
    public string SCRIPT_DIRECTIVE_ADDRESS_DEBUG_OFFSET_USE = @"^#ADDRESS_DEBUG_OFFSET\s+\d+$";

    public string SCRIPT_DIRECTIVE_CALL = @"^#CALL\s+.*$";

    public string SCRIPT_DIRECTIVE_COMMENT1 = @"^;";// full line comment
    public string SCRIPT_DIRECTIVE_COMMENT2 = @"^#;";// full line comment (MATLAB compatibility)
    public string SCRIPT_DIRECTIVE_COMMENT3 = @"^//";// full line comment (C/C++ compatibility)

    /// <summary>
    /// This pattern is unanchored, so it matches "@" after digits anywhere in the line. It sits
    /// before DATA_WRITE, whose character class also accepts '@', and so it wins for such lines.
    /// </summary>
    public string DEBUG_ADDRESS_WRITE = @"\d+@";
    public string DEBUG_DATA_INDEXED_WRITE = @"[\d\,]*SYdai";
    public string DEBUG_DATA_INDEXED_FIELD_SET = @"[\d\,]*SYori";
    public string DEBUG_DATA_INDEXED_FIELD_RESET = @"[\d\,]*SYani";

    /// <summary>
    /// "#{0}" matches zero '#' characters, so this pattern only requires the line to start with the
    /// listed characters.
    /// </summary>
    public string DATA_WRITE = @"^#{0}[\d\,]*[a-zA-Z*&$#@>?\+\-]+";// "0PtrS", "FconS *&$1ptrS"

    /// <summary>
    /// Static because the static CutHeader uses it; it matches leading '#'s, a word and the
    /// following whitespace.
    /// </summary>
    public static string HEADER_REG_EX = @"^#*\w+\s+";

    #endregion

    // directive name, directive instruction
    protected readonly List<KeyValuePair<string, ScriptParserDelegate>> FunctionMap = new List<KeyValuePair<string, ScriptParserDelegate>>();

    #region Interface

    /// <summary>
    /// Emits the system status that is resultant of decoding the script
    /// </summary>
    /// <param name="scriptLine"></param>
    /// <returns></returns>
    public ScriptDecoderResponseFlags DecodeLine(string scriptLine)
    {
      // Null or empty lines are skipped without consulting any pattern.
      if (string.IsNullOrEmpty(scriptLine))
      {
        return ScriptDecoderResponseFlags.None;
      }

      if (FunctionMap == null || FunctionMap.Count == 0)
      {
        throw new ArgumentNullException("Invalid function list");
      }

      // The first match wins, so list order decides precedence, and custom entries, added first,
      // override built-ins.
      foreach (var item in FunctionMap)
      {
        if (Regex.IsMatch(scriptLine, item.Key))
        {
          // Comment patterns carry a null handler, so those lines return None and do nothing else.
          return item.Value != null ? item.Value(scriptLine) :
                ScriptDecoderResponseFlags.None;
        }
      }

      // A non-empty line that matches no pattern stops decoding with an exception.
      throw new Exception("Invalid instruction: " + scriptLine);
    }

    #endregion

    protected static bool CutHeader(ref string s)
    {
      if (string.IsNullOrEmpty(s))
      {
        return false;
      }

      // For example, "#STATUS Running" becomes "Running", and "#ADDRESS_DEBUG_OFFSET 2=100"
      // becomes "2=100".
      Match match = Regex.Match(s, HEADER_REG_EX);
      if (match.Success)
      {
        // If the header is the whole string, the result is empty instead of a Substring at the
        // end.
        s = ((match.Index + match.Length) < s.Length) ?
              s.Substring(match.Index + match.Length) : string.Empty;

        return true;
      }

      return false;
    }

    #region Data send

    #region Utilities

    public void SendDebugAddress(VarsEntry debugAddress)
    {
      // With Value 10 and CurrentDebugOffset 100, the address sent is 110.
      debugAddress.Value = (UInt32)debugAddress.Value + CurrentDebugOffset;
      SendVar(debugAddress);
    }

    public void SendDebugDataIndexed(VarsEntry debugDataIndexed)
    {
      // Only the last index is shifted by the offset, so IndexList must hold at least one element.
      debugDataIndexed.IndexList[debugDataIndexed.IndexList.Count() - 1] += CurrentDebugOffset;
      SendVar(debugDataIndexed);
    }

    public void SendVar(VarsEntry var)
    {
      // Without a socket, the entry is silently dropped.
      if (DataSocket != null)
      {
        DataSocket.VarsSend(var);
      }
    }

    public void SendData(string data)
    {
      if (DataSocket != null)
      {
        DataSocket.DataSend(data);
      }
    }

    #endregion

    protected void SetCurrentDebugOffsetIndex(UInt32 index)
    {
      fCurrentDebugOffsetIndex = index;

      UInt32 offset;
      // Assigning through the property calls SetCurrentDebugOffset, which stores the loaded offset
      // back under the new index or removes the index when the offset is 0.
      CurrentDebugOffset = AddressDebugOffsets.TryGetValue(index, out offset) ?
                                  offset : 0;
    }

    protected void SetCurrentDebugOffset(UInt32 offset)
    {
      fCurrentDebugOffset = offset;

      // Works on fCurrentDebugOffsetIndex, so the index must be set before the offset.
      if (AddressDebugOffsets.ContainsKey(fCurrentDebugOffsetIndex))
      {
        if (offset != 0)
        {
          AddressDebugOffsets[fCurrentDebugOffsetIndex] = offset;
        }
        else
        {
          AddressDebugOffsets.Remove(fCurrentDebugOffsetIndex);
        }
      }
      else
      {
        if (offset != 0)// don't put the initial null offsets
        {
          AddressDebugOffsets.Add(fCurrentDebugOffsetIndex, offset);
        }
      }
    }

    protected virtual ScriptDecoderResponseFlags ScriptDirectiveSetTimestep(string scriptLine)
    {
      // The directive pattern guarantees a digit run, so "#TIMESTEP 50" yields 50. A value above
      // UInt32.MaxValue makes Parse throw.
      Match m = Regex.Match(scriptLine, @"\d+");
      string res = scriptLine.Substring(m.Index, m.Length);

      if (!string.IsNullOrEmpty(res))
      {
        Timestep = UInt32.Parse(res);
      }

      return ScriptDecoderResponseFlags.None;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDirectiveSetStatus(string scriptLine)
    {
      if (OnStatusChange != null)
      {
        // The header is cut only when a subscriber exists, since nothing else uses the text.
        CutHeader(ref scriptLine);
        OnStatusChange(scriptLine);
      }

      return ScriptDecoderResponseFlags.None;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDirectiveDisplayUserMessage(string scriptLine)
    {
      CutHeader(ref scriptLine);
      // Turns the two-character sequence backslash-n in the script into real line breaks.
      var s = scriptLine.Replace(@"\n", System.Environment.NewLine);

      // The hidden TopMost owner form keeps the box above other windows; it is disposed once the
      // box closes.
      var form = new System.Windows.Forms.Form
      {
        TopMost = true
      };
      MessageBox.Show(form, s, "Message", MessageBoxButtons.OK,
                      MessageBoxIcon.Asterisk);
      form.Dispose();

      return ScriptDecoderResponseFlags.ResultNeutral;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDirectiveDisplayUserQuestion(string scriptLine)
    {
      CutHeader(ref scriptLine);

      var s = scriptLine.Replace(@"\n", System.Environment.NewLine);

      System.Windows.Forms.DialogResult result;
      var form = new System.Windows.Forms.Form
      {
        TopMost = true
      };
      result = MessageBox.Show(form, s, "Question", MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question);
      form.Dispose();

      // Any answer other than Yes, including closing the box, counts as negative.
      return
          (result != System.Windows.Forms.DialogResult.Yes) ?
          ScriptDecoderResponseFlags.ResultNegative : ScriptDecoderResponseFlags.ResultPositive;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDirectiveSetAddressDebugOffset(string scriptLine)
    {
      CutHeader(ref scriptLine);

      var indexOfEq = scriptLine.IndexOf('=');
      // For "2=100", the index is 2 and the offset is 100; the directive pattern ensures both
      // sides are digits.
      var offsetIndex = UInt32.Parse(scriptLine.Substring(0, indexOfEq));
      var offset = UInt32.Parse(scriptLine.Substring(indexOfEq + 1));

      // The index goes first so that the offset is stored under the new index and not the previous
      // one.
      SetCurrentDebugOffsetIndex(offsetIndex);
      SetCurrentDebugOffset(offset);

      return ScriptDecoderResponseFlags.None;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDirectiveUseAddressDebugOffset(string scriptLine)
    {
      CutHeader(ref scriptLine);

      // Switches to this index's stored offset, or to 0 if none was set.
      var offsetIndex = UInt32.Parse(scriptLine);

      SetCurrentDebugOffsetIndex(offsetIndex);
      return ScriptDecoderResponseFlags.None;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDirectiveCallExternal(string scriptLine)
    {
      CutHeader(ref scriptLine);

      if (ExternalFunctionCallDelegate != null)
      {
        ExternalFunctionCallDelegate(scriptLine);
      }

      return ScriptDecoderResponseFlags.None;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDataSendDebugAddr(string scriptLine)
    {
      SendDebugAddress(VarsEntryParser.ParseData(scriptLine));
      // Only debug address writes ask the caller to wait a timestep before the next line.
      return ScriptDecoderResponseFlags.WaitTimestep;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDataSendDebugDataIndexed(string scriptLine)
    {
      SendDebugDataIndexed(VarsEntryParser.ParseData(scriptLine));
      return ScriptDecoderResponseFlags.None;
    }

    protected virtual ScriptDecoderResponseFlags ScriptDataSend(string scriptLine)
    {
      SendData(scriptLine);
      return ScriptDecoderResponseFlags.None;
    }

    #endregion

    public ScriptDecoder(System.Collections.Generic.IDictionary<string, ScriptParserDelegate> customFunctionTable)
    {
      AddressDebugOffsets = new Dictionary<uint, uint>();

      // Order matters: directives first, then comments, then the specific debug data patterns,
      // with the broad DATA_WRITE last as the catch-all.
      var builtInFunctions = new[]{
        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_TIMESTEP, ScriptDirectiveSetTimestep),
        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_STATUS, ScriptDirectiveSetStatus),
        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_USER_MESSAGE, ScriptDirectiveDisplayUserMessage),
        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_USER_MESSAGE_YES_NO, ScriptDirectiveDisplayUserQuestion),
        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_ADDRESS_DEBUG_OFFSET_SET, ScriptDirectiveSetAddressDebugOffset),
        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_ADDRESS_DEBUG_OFFSET_USE, ScriptDirectiveUseAddressDebugOffset),

        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_CALL, ScriptDirectiveCallExternal),

        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_COMMENT1, null),
        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_COMMENT2, null),
        new KeyValuePair<string,ScriptParserDelegate>(SCRIPT_DIRECTIVE_COMMENT3, null),

        new KeyValuePair<string,ScriptParserDelegate>(DEBUG_ADDRESS_WRITE, ScriptDataSendDebugAddr),
        new KeyValuePair<string,ScriptParserDelegate>(DEBUG_DATA_INDEXED_WRITE, ScriptDataSendDebugDataIndexed),
        new KeyValuePair<string,ScriptParserDelegate>(DEBUG_DATA_INDEXED_FIELD_SET, ScriptDataSendDebugDataIndexed),
        new KeyValuePair<string,ScriptParserDelegate>(DEBUG_DATA_INDEXED_FIELD_RESET, ScriptDataSendDebugDataIndexed),

        new KeyValuePair<string,ScriptParserDelegate>(DATA_WRITE, ScriptDataSend)
      };

      // custom function overloads
      if (customFunctionTable != null && customFunctionTable.Count() > 0)
      {
        // Custom entries come first so their patterns are tried before the built-in ones.
        FunctionMap.AddRange(customFunctionTable);
      }

      FunctionMap.AddRange(builtInFunctions);
    }

  }
}
