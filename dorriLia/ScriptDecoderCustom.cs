using System;
using System.Collections.Generic;
using DebuggerScript;
using drameNia.SequenceControl;

namespace dorriLia
{
    /// <summary>
    /// 
    /// </summary>
    public class ScriptDecoderCustom : DebuggerScript.ScriptDecoder
    {
        /// <summary>
        /// 
        /// </summary>
        public ISequenceController SequenceController;

        #region Sequencer
        /// <summary>Regular expression for sequence start control.</summary>
        public string SCRIPT_DIRECTIVE_SEQUENCE_PLAY = "^#PLAY$";
        /// <summary>Regular expression for sequence stop control.</summary>
        public string SCRIPT_DIRECTIVE_SEQUENCE_STOP = "^#STOP$";
        /// <summary>Regular expression for sequence pause control.</summary>
        public string SCRIPT_DIRECTIVE_SEQUENCE_PAUSE = "^#PAUSE$";
        /// <summary>Regular expression for sequence unpause control.</summary>
        public string SCRIPT_DIRECTIVE_SEQUENCE_RESUME = "^#RESUME$";
        /// <summary>Regular expression for sequence next control.</summary>
        public string SCRIPT_DIRECTIVE_SEQUENCE_NEXT = "^#NEXT\\s*.*$";
        /// <summary>Regular expression for sequence previous control.</summary>
        public string SCRIPT_DIRECTIVE_SEQUENCE_PREVIOUS = "^#PREVIOUS$";
        /// <summary>Regular expression for sequence reset control.</summary>
        public string SCRIPT_DIRECTIVE_SEQUENCE_RESET = "^#RESET$";
        #endregion

        /// <summary>
        /// 
        /// </summary>
        public ScriptDecoderCustom()
            :base( null )
        {
            // The patterns are anchored. #NEXT accepts trailing text after optional whitespace,
            // while the others must match the whole line exactly. The pairs copy the strings now,
            // so reassigning the public pattern fields after construction changes nothing.
            KeyValuePair<string, ScriptParserDelegate>[] CustomScriptDirectiveList = new KeyValuePair<string, ScriptParserDelegate>[] { 
                //-------------------------------------------------------------
                // Sequencer
                //-------------------------------------------------------------
                new KeyValuePair<string, ScriptParserDelegate>( SCRIPT_DIRECTIVE_SEQUENCE_PLAY, ScriptDirectiveSequencePlay ),
                new KeyValuePair<string, ScriptParserDelegate>( SCRIPT_DIRECTIVE_SEQUENCE_STOP, ScriptDirectiveSequenceStop ),
                new KeyValuePair<string, ScriptParserDelegate>( SCRIPT_DIRECTIVE_SEQUENCE_PAUSE, ScriptDirectiveSequencePause ),
                new KeyValuePair<string, ScriptParserDelegate>( SCRIPT_DIRECTIVE_SEQUENCE_RESUME, ScriptDirectiveSequenceResume ),
                new KeyValuePair<string, ScriptParserDelegate>( SCRIPT_DIRECTIVE_SEQUENCE_NEXT, ScriptDirectiveSequenceNext ),
                new KeyValuePair<string, ScriptParserDelegate>( SCRIPT_DIRECTIVE_SEQUENCE_PREVIOUS, ScriptDirectiveSequencePrevious),
                new KeyValuePair<string, ScriptParserDelegate>( SCRIPT_DIRECTIVE_SEQUENCE_RESET, ScriptDirectiveSequenceReset),
            };

            // The pairs are inserted at index 0 rather than appended, so they sit in FunctionMap
            // ahead of the entries the base constructor registered.
            FunctionMap.InsertRange(0, CustomScriptDirectiveList);
        }

        #region ScriptDecoder native and common methods callbacks

        protected override ScriptDecoderResponseFlags ScriptDirectiveSetTimestep(String scriptLine)
        {
            // The base parses the line first, so the Timestep forwarded below is the new value.
            base.ScriptDirectiveSetTimestep(scriptLine);

            if (SequenceController != null)
            {
                SequenceController.Timestep = Timestep;
            }
                        
            // Whatever flags the base produced are discarded; this always returns None.
            return ScriptDecoderResponseFlags.None;
        }
        protected override ScriptDecoderResponseFlags ScriptDirectiveSetStatus(String scriptLine)
        {
            // The base result is discarded here too; this always returns None.
            base.ScriptDirectiveSetStatus(scriptLine);

            return ScriptDecoderResponseFlags.None;
        }

        #endregion
        #region Sequencer
        /// <summary>
        /// Start the pocessing of the programmed actions.
        /// </summary>
        /// <param name="scriptLine">-</param>
        /// <returns>Always None.</returns>
        private ScriptDecoderResponseFlags ScriptDirectiveSequencePlay(String scriptLine)
        {
            // Without a controller, each sequencer directive does nothing but still returns its
            // usual flag.
            if (SequenceController != null)
            {
                SequenceController.Start();
            }
            return ScriptDecoderResponseFlags.None;
        }
        /// <summary>
        /// Stop the processing of the programmed actions.
        /// </summary>
        /// <param name="scriptLine">-</param>
        /// <returns>Always StopWait.</returns>
        private ScriptDecoderResponseFlags ScriptDirectiveSequenceStop(String scriptLine)
        {
            if (SequenceController != null)
            {
                SequenceController.Stop();
            }
            // StopWait is returned even when no controller is set.
            return ScriptDecoderResponseFlags.StopWait;
        }
        /// <summary>
        /// Pause the pocessing of the programmed actions.
        /// </summary>
        /// <param name="scriptLine">-</param>
        /// <returns>Always None.</returns>
        private ScriptDecoderResponseFlags ScriptDirectiveSequencePause(String scriptLine)
        {
            if (SequenceController != null)
            {
                // Pause and Resume share one method, told apart by the flag: true pauses and false
                // resumes.
                SequenceController.Pause(true);
            }
            return ScriptDecoderResponseFlags.None;
        }
        /// <summary>
        /// Resume the pocessing of the programmed actions.
        /// </summary>
        /// <param name="scriptLine">-</param>
        /// <returns>Always None.</returns>
        private ScriptDecoderResponseFlags ScriptDirectiveSequenceResume(String scriptLine)
        {
            if (SequenceController != null)
            {
                SequenceController.Pause(false);
            }
            return ScriptDecoderResponseFlags.None;
        }
        /// <summary>
        /// Process the next element of the programmed actions.
        /// </summary>
        /// <param name="scriptLine">-</param>
        /// <returns>Always None.</returns>
        private ScriptDecoderResponseFlags ScriptDirectiveSequenceNext(String scriptLine)
        {
            if (SequenceController != null)
            {
                // When CutHeader returns true, scriptLine as left by it is compared to each item's
                // ToString().
                if (CutHeader(ref scriptLine))
                {
                    // The null test must come before Count. An empty or missing list means nothing
                    // happens.
                    if (SequenceController.ItemList != null && SequenceController.ItemList.Count > 0)
                    {
                        foreach (IItemControl item in SequenceController.ItemList)
                        {
                            // Every matching item gets a Next call, not only the first, so
                            // duplicate names give several calls. No match means no call and no
                            // fallback to plain Next.
                            if (item.ToString() == scriptLine)
                            {
                                SequenceController.Next(item);
                            }
                        }
                    }
                }
                else
                {
                    // A bare #NEXT advances by one.
                    SequenceController.Next();
                }
            }
            return ScriptDecoderResponseFlags.None;
        }
        /// <summary>
        /// Process the previous element of the programmed actions.
        /// </summary>
        /// <param name="scriptLine">-</param>
        /// <returns>Always None.</returns>
        private ScriptDecoderResponseFlags ScriptDirectiveSequencePrevious(String scriptLine)
        {
            if (SequenceController != null)
            {
                SequenceController.Previous();
            }
            return ScriptDecoderResponseFlags.None;
        }
        /// <summary>
        /// Reset the pocessing of the programmed actions.
        /// </summary>
        /// <param name="scriptLine">-</param>
        /// <returns>Always None.</returns>
        private ScriptDecoderResponseFlags ScriptDirectiveSequenceReset(String scriptLine)
        {
            if (SequenceController != null)
            {
                SequenceController.Reset();
            }
            return ScriptDecoderResponseFlags.None;
        }
        #endregion        
    }    
}
