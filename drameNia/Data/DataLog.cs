using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using drameNia.Time;

namespace drameNia.Data
{
    /// <summary>
    /// Holds a data string stamped with the milliseconds elapsed on one timer that all instances
    /// share, so entries can be ordered against each other.
    /// </summary>
    public class DataEntry
    {
        #region Properties
        public long Time
        {
            get; set;
        }
        public string Data
        {
            get; set;
        }
        #endregion // Properties

        private static UniversalTimer fTimer;
        /// <summary>
        /// Only the first timer takes effect. Once a timer is set here or created by the
        /// constructor, later calls are ignored and all entries keep one time base.
        /// </summary>
        public static void SetTimer(UniversalTimer timer)
        {
            if (fTimer == null) fTimer = timer;
        }
        public DataEntry(string data)
        {
            // If no timer was set beforehand, the first entry creates the shared timer, so times
            // count from roughly that entry.
            if (fTimer == null) fTimer = new UniversalTimer();

            // Milliseconds is an int widened to long here. The range is still limited by the
            // timer's int result.
            this.Time = fTimer.Milliseconds;
            this.Data = data;
        }

    }
    #region DataLogEntry

    /// <summary>
    /// Class containing DataGridView compatible Transmit-Response objects.
    /// </summary>
    public class DataLogEntry : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Time of communication. (In miliseconds - will overrun eventually.)
        /// </summary>
        [XmlAttribute("Time")]
        public Int32 Time { get; set; }
        /// <summary>
        /// Data to be sent.
        /// </summary>
        [XmlAttribute("Tx")]
        public string Tx { get; set; }
        /// <summary>
        /// Data received.
        /// </summary>
        [XmlAttribute("Rx")]
        public string Rx { get; set; }
        /// <summary>
        /// Hover text.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Hover { get; set; }

              /// <summary>
        /// Property changed event.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region "Constructors"
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataLogEntry()
        {
            // Environment.TickCount is milliseconds since system start as Int32. It wraps to
            // negative after about 24.9 days of uptime.
            Time = System.Environment.TickCount;
            Tx = "";
            Rx = "";
        }
        /// <summary>
        /// Constructor requiring parameters.
        /// </summary>
        /// <param name="time">Time of communication.</param>
        /// <param name="tx">Data transmitted.</param>
        /// <param name="rx">Data received.</param>
        public DataLogEntry(Int32 time, string tx, string rx)
        {
            Time = time;
            Tx = tx;
            Rx = rx;
        }
        #endregion

        /// <summary>
        /// Exports DataLogEntry object into standard DataLog file format.
        /// </summary>
        /// <returns>DataLogEntry data in string format.</returns>
        public string ToText()
        {
            // Fields are joined as-is with tabs and end in CRLF. For example, Time 1500, Tx "A"
            // and Rx "B" give "1500\tA\tB\r\n".
            return Time.ToString() + "\t" + Tx + "\t" + Rx + "\r\n";
        }
        /// <summary>
        /// Exports DataLogEntry into CSV-like file format.
        /// </summary>
        /// <returns>DataLogEntry data in string format.</returns>
        public string ToCsvLine()
        {
            // Every field is quoted, fields are separated by semicolons, embedded quotes are
            // doubled, and a null Tx or Rx becomes an empty field. For example, Tx say "hi" is
            // written as "say ""hi""".
            return "\"" + Time.ToString() + "\";\"" + (Tx ?? string.Empty).Replace("\"", "\"\"") + "\";\"" + (Rx ?? string.Empty).Replace("\"", "\"\"") + "\"\r\n";
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="name">Name of the changed property.</param>
        private void NotifyPropertyChanged(String name)
        {
            // Without the null check, raising the event with no subscribers would throw
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }


        
    }
    #endregion

    #region DataLogFile
    public class DataLogFile
    {
        /// <summary>
        /// Each entry is written as a repeated LogEntry element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("LogEntry")]
        public System.Collections.Generic.List<DataLogEntry> EntryList = new System.Collections.Generic.List<DataLogEntry>();

        /// <summary>
        /// Converts DataLogFile into standard DataLog text file (tab delimited.)
        /// </summary>
        /// <returns>Full log file contents as a string.</returns>
        public string ToText()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (DataLogEntry entry in EntryList)
            {
                text.Append(entry.ToText());
            }
            return text.ToString();
        }

        /// <summary>
        /// Converts DataLogFile into a CSV-like file format.
        /// </summary>
        /// <returns>Full log file contents as a string.</returns>
        public string ToCsv()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (DataLogEntry entry in EntryList)
            {
                text.Append(entry.ToCsvLine());
            }
            return text.ToString();
        }
    }
    #endregion
}
