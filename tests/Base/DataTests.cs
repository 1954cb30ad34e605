/*
 * Unit checks of data types with no UI: log text layout, a variable group's response string, timer
 * ticks past the int range, that Binary and Crypted XML saves replace a longer file, and that
 * TryToString uses a given format provider.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using drameNia.Data;
using drameNia.Time;
using drameNia.Utils;
using drameNia.Xml;
using Xunit;

namespace Tests.Base
{
    public class DataTests
    {
        [Fact]
        public void EventLogTextHasOneLinePerEntry()
        {
            var first = new EventLogEntry("first", EventLogEntry.EntryLevel.Information);
            var second = new EventLogEntry("second", EventLogEntry.EntryLevel.Error);
            var log = new EventLogFile { EntryList = { first, second } };

            // ToText writes each entry's own text followed by CRLF, in list order.
            Assert.Equal(first + "\r\n" + second + "\r\n", log.ToText());
        }

        [Fact]
        public void GroupResponseStringCarriesTheValues()
        {
            var group = new VarsEntryGroup(new VarsEntry("SYdai", new uint[] { 1, 2 }, 5u), new VarsEntry("NAME", null, "hi"));

            // Each entry gives its name, then indexes and value joined by commas, then CRLF; a
            // string value is quoted.
            Assert.Equal("SYdai1,2,5\r\nNAME\"hi\"\r\n", group.ToResponseString());
        }

        [Fact]
        public void TimerTicksKeepCountingPastTheIntRange()
        {
            var timer = new UniversalTimer();
            // Moves the start back 300 s, which is 3,000,000,000 ticks, above int.MaxValue of
            // 2,147,483,647, so Ticks must not wrap.
            typeof(UniversalTimer).GetField("startTime", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(timer, DateTime.Now.Ticks - TimeSpan.FromSeconds(300).Ticks);

            Assert.InRange(timer.Ticks, TimeSpan.FromSeconds(300).Ticks, TimeSpan.FromSeconds(310).Ticks);
        }

        [Fact]
        public void BinaryAndCryptedSavesReplaceALongerFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                foreach (XMLFileType format in new[] { XMLFileType.Binary, XMLFileType.Crypted })
                {
                    XMLSerDes<List<string>>.Save(new List<string> { "one" }, path, format);
                    long length = new FileInfo(path).Length;
                    // Saving the long list and then the short one again must leave exactly the
                    // short file's length, with no tail of the longer content left behind.
                    XMLSerDes<List<string>>.Save(new List<string> { "one", "two", "three", "four", "five" }, path, format);
                    XMLSerDes<List<string>>.Save(new List<string> { "one" }, path, format);
                    Assert.Equal(length, new FileInfo(path).Length);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CryptedFileLoadsAfterAnEarlierSave()
        {
            string path = Path.GetTempFileName();
            try
            {
                XMLSerDes<List<string>>.Save(new List<string> { "first" }, path, XMLFileType.Crypted);
                // The second save overwrites the first and must still load back as written.
                XMLSerDes<List<string>>.Save(new List<string> { "second" }, path, XMLFileType.Crypted);
                Assert.Equal(new List<string> { "second" }, XMLSerDes<List<string>>.Load(path, XMLFileType.Crypted));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TryToStringTakesAFormatProvider()
        {
            var culture = CultureInfo.GetCultureInfo("de-DE");
            string text;

            // The culture travels in the argument array, and the text must equal double.ToString
            // with that culture.
            Assert.True(UniversalParser.TryToString(1234.5, new object[] { culture }, out text));
            Assert.Equal(1234.5.ToString(culture), text);
        }
    }
}
