using System;
using System.Text;
using System.Text.RegularExpressions;

using drameNia.Data;

namespace dorriLia
{
    /// <summary>
    /// State of one application-server client: the parser that frames its text.
    /// </summary>
    public class ClientHandler : IDisposable
    {
        public readonly ClientDataParser Parser;

        public ClientHandler(String pattern, DataReceiveHandler dataOutHandler)
        {
            Parser = new ClientDataParser(pattern, dataOutHandler);
        }

        public void Dispose()
        {
            Parser.Clear();
        }
    }

    /// <summary>
    /// Collects a client's text and hands each complete message, a match of the pattern, to the
    /// out handler; text after the last match waits for more data.
    /// </summary>
    public class ClientDataParser
    {
        private readonly Regex fPattern;
        private readonly DataReceiveHandler fDataOutHandler;
        private readonly StringBuilder fBuffer = new StringBuilder();

        public ClientDataParser(String pattern, DataReceiveHandler dataOutHandler)
        {
            fPattern = new Regex(pattern);
            fDataOutHandler = dataOutHandler;
        }

        public void AddData(String data)
        {
            lock (fBuffer)
            {
                fBuffer.Append(data);
                int consumed = 0;
                foreach (Match message in fPattern.Matches(fBuffer.ToString()))
                {
                    if (fDataOutHandler != null)
                        fDataOutHandler(message.Value);
                    consumed = message.Index + message.Length;
                }
                fBuffer.Remove(0, consumed);
            }
        }

        public void Clear()
        {
            lock (fBuffer)
                fBuffer.Clear();
        }
    }
}
