/*
 * Feeds script lines to ScriptDecoder through a socket that records what is sent, then checks
 * VarsEntryParser on the set, address and response forms.
 */
using System;
using System.Collections.Generic;
using DebuggerScript;
using drameNia.Data;
using Xunit;

namespace Tests.Base
{
    public class ScriptTests
    {
        class Socket : IDataSocket
        {
            /// <summary>
            /// Every send, set and query is recorded in order as the string the socket would send.
            /// </summary>
            public List<string> Sent = new List<string>();
            public event DataReceiveHandler OnDataReceive;
            public event VarsReceiveHandler OnVarReceive;
            public void DataSend(string data) { Sent.Add(data); }
            public void VarsSend(IVarsEntry var) { Sent.Add(var.ToSetString()); }
            public void VarsQuery(IVarsEntry var) { Sent.Add(var.ToQueryString()); }
            public void DataReceive(string data) { }
        }

        [Fact]
        public void DecodeLineRunsDirectivesAndSendsData()
        {
            var socket = new Socket();
            var decoder = new ScriptDecoder(null) { DataSocket = socket };

            Assert.Equal(ScriptDecoderResponseFlags.None, decoder.DecodeLine("#TIMESTEP 50"));
            Assert.Equal(50u, decoder.Timestep);

            // Stores 256 under offset 3 and makes it the current offset.
            decoder.DecodeLine("#ADDRESS_DEBUG_OFFSET 3=256");
            Assert.Equal(256u, decoder.CurrentDebugOffset);
            // An address line is shifted by the current offset, 16 + 256 = 272, and asks the
            // caller to wait one timestep.
            Assert.Equal(ScriptDecoderResponseFlags.WaitTimestep, decoder.DecodeLine("16@"));
            // The second index is shifted, 2 + 256 = 258, while 0PtrS below goes out unchanged and
            // the comment line sends nothing.
            decoder.DecodeLine("1,2,5SYdai");
            decoder.DecodeLine("0PtrS");
            decoder.DecodeLine("; a comment");

            // Selecting offset 4, never given a value, makes the current offset 0; selecting 3
            // again brings back 256.
            decoder.DecodeLine("#ADDRESS_DEBUG_OFFSET 4");
            Assert.Equal(0u, decoder.CurrentDebugOffset);
            decoder.DecodeLine("#ADDRESS_DEBUG_OFFSET 3");
            Assert.Equal(256u, decoder.CurrentDebugOffset);

            Assert.Equal(new[] { "272@", "1,258,5SYdai", "0PtrS" }, socket.Sent);
            var ex = Assert.Throws<Exception>(() => decoder.DecodeLine("!!!"));
            Assert.Contains("Invalid instruction", ex.Message);
        }

        [Fact]
        public void ParseDataReadsSetAndResponseForms()
        {
            // In the set form the indexes and value come before the name.
            var set = VarsEntryParser.ParseData("1,2,5SYdai");
            Assert.Equal("SYdai", set.Name);
            Assert.Equal(new uint[] { 1, 2 }, set.IndexList);
            Assert.Equal(5u, (UInt32)set.Value);

            var address = VarsEntryParser.ParseData("16@");
            Assert.Equal("@", address.Name);
            Assert.Null(address.IndexList);
            Assert.Equal(16u, (UInt32)address.Value);

            // In the response form the name comes first, and a trailing CRLF is accepted.
            var response = VarsEntryParser.ParseData("SYdai1,2,5\r\n");
            Assert.Equal("SYdai", response.Name);
            Assert.Equal(new uint[] { 1, 2 }, response.IndexList);
            Assert.Equal(5u, (UInt32)response.Value);
            Assert.Equal(255u, (UInt32)VarsEntryParser.ParseData("DDBG255").Value);

            var text = VarsEntryParser.ParseData(new VarsEntry("NAME", null, "hello").ToResponseString());
            Assert.Equal("NAME", text.Name);
            Assert.Equal("hello", text.Value);

            // Text in neither form, a name with no value and empty text all give null.
            Assert.Null(VarsEntryParser.ParseData("hello world"));
            Assert.Null(VarsEntryParser.ParseData("ADBG"));
            Assert.Null(VarsEntryParser.ParseData(""));
        }
    }
}
