/*
 * Gives Lua scripts a fixed set of host functions: console output and input, logging at three
 * levels, passing a command to the host, sleeping, and modal user prompts. The host assigns the
 * public delegates, and each wrapper forwards its argument to the matching delegate, or does
 * nothing when that delegate is null. ConsoleRead is the only wrapper that returns a value from a
 * delegate, and it falls back to an empty string. Sleep and the two prompt methods block the
 * calling thread until they finish.
 */
using System;
using System.Windows.Forms;

namespace dorriLia.LuaIntegration
{
    /// <summary>
    /// 
    /// </summary>
    public class LuaPlatform_awTools_Environment
    {
        #region Callbacks
        /// <summary>
        /// 
        /// </summary>
        public Action<string> ActionConsoleWrite;
        /// <summary>
        /// 
        /// </summary>
        public Func<string, string> ActionConsoleRead;
        /// <summary>
        /// 
        /// </summary>
        public Action<string> ActionCall;
        /// <summary>
        /// 
        /// </summary>
        public Action<string> ActionLogMessageInfo;
        /// <summary>
        /// 
        /// </summary>
        public Action<string> ActionLogMessageWarning;
        /// <summary>
        /// 
        /// </summary>
        public Action<string> ActionLogMessageError;
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public void ConsoleWrite(string text)
        {
            // The null check lets scripts call this before the host has wired the console, in
            // which case the output is dropped.
            if (ActionConsoleWrite != null)
            {
                ActionConsoleWrite(text);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public void ConsoleWriteLine(string text)
        {
            if (ActionConsoleWrite != null)
            {
                // A carriage return and line feed are appended, so "ok" reaches the delegate as
                // "ok\r\n".
                ActionConsoleWrite(text +"\r\n");
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string ConsoleRead(string text)
        {
            if (ActionConsoleRead != null)
            {
                // The text is passed to the delegate, and whatever the delegate returns is handed
                // back to the script unchanged.
                return ActionConsoleRead(text);
            }
            // With no reader assigned, the script gets an empty string rather than null.
            return string.Empty;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ms"></param>
        public void Sleep(UInt32 ms)
        {
            // The cast is unchecked, so a value above int.MaxValue wraps around: 4294967295
            // becomes -1, which Thread.Sleep treats as infinite, and other wrapped values are
            // negative, which Thread.Sleep rejects with an exception.
            System.Threading.Thread.Sleep((int)ms);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="command"></param>
        public void Call(string command)
        {
            if (ActionCall != null)
            {
                // The command string is forwarded as it is, and what it means is left to the
                // host's delegate.
                ActionCall(command);
            }    
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        public void LogMessageInfo(string message)
        {
            if (ActionLogMessageInfo != null)
            {
                // Info, warning and error logging differ only in the delegate they call, and each
                // one is skipped independently when its delegate is null.
                ActionLogMessageInfo(message);
            } 
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        public void LogMessageWarning(string message)
        {
            if (ActionLogMessageWarning != null)
            {
                ActionLogMessageWarning(message);
            } 
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        public void LogMessageError(string message)
        {
            if (ActionLogMessageError != null)
            {
                ActionLogMessageError(message);
            } 
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public void UserMessage(string text)
        {
            // Set TopMost to the message box.
            Form TopForm = new Form();
            // The owner form is never shown; it exists only so that its TopMost flag keeps the
            // message box above other windows.
            TopForm.TopMost = true;
            
            // MessageBox.Show is modal and returns only after the user presses OK.
            MessageBox.Show(TopForm, text, "Message",
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk
            );
            // The temporary owner is disposed once the modal box has closed.
            TopForm.Dispose();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public string UserQuestion(string text)
        {
            // Set TopMost to the message box.
            Form TopForm = new Form();
            TopForm.TopMost = true;

            // Only Yes and No buttons are offered, so the result is one of those two.
            DialogResult DiagResult = MessageBox.Show(TopForm, text, "Question",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );
            TopForm.Dispose();
            // The result becomes a lowercase string for the script, and anything other than Yes
            // maps to "no".
            return ( DiagResult == DialogResult.Yes ) ? "yes" : "no";
        }
    }
}
