/*
 * Exception that gathers several others, skipping null ones, and reports them all through its
 * Message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace drameNia.Utils
{
    public class MultipleExceptionList : Exception
    {
        private List<Exception> fInnerExceptions = new List<Exception>();

        public override string Message
        {
            get
            {
                return GetMessage();
            }
        }

        public MultipleExceptionList (string message) : base(message)
        {
        }

        public MultipleExceptionList(string message, IList<Exception> innerExceptions) : base(message)
        {
            if (innerExceptions != null && innerExceptions.Any())
            {
                fInnerExceptions.AddRange(innerExceptions);
            }
        }

        public void AddInnerException (Exception ex)
        {
            if (ex != null)
            {
                fInnerExceptions.Add(ex);
            }
        }

        private string GetMessage()
        {
            // Message is rebuilt on each read: the base message and a colon line, then each inner
            // exception's chain with '>' level markers, each ending in a line break. Example: base
            // "Load" with one inner "X" gives "Load:\r\nX\r\n".
            var message = base.Message + ":\r\n";
            if (fInnerExceptions.Any())
            {
                foreach (var innerException in fInnerExceptions)
                {
                    message += innerException.GetEntireExceptionMessage('>') + "\r\n";
                }
            }

            return message;
        }
    }
}
