using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace drameNia.Data
{
    #region EventLogEntry
    /// <summary>
    /// Needed for BinaryFormatter. XmlSerializer relies on the Xml attributes instead.
    /// </summary>
    [Serializable]
    public class EventLogEntry
    {   
        #region Properties
        /// <summary>
        /// Entry importance level.
        /// </summary>
        public enum EntryLevel
        {
            /// <summary>
            /// The XML text comes from the XmlEnum strings, so files stay readable as long as these
            /// strings are kept, even if members are renamed.
            /// </summary>
            [XmlEnum("Information")]        Information = 0,
            [XmlEnum("Warning")]            Warning     = 1,
            [XmlEnum("Error")]              Error       = 2,
            [XmlEnum("Debug")]              Debug       = 3,
        };

        /// <summary>
        /// Stamp the time of the last modification.
        /// </summary>
        [XmlIgnore]
        public DateTime Timestamp = DateTime.Now;
        /// <summary>
        /// Used for serializer. Adapted DateTime object into XML serializable Time string.
        /// </summary>
        [XmlAttribute("timestamp")]
        public string Time
        {
            // Formatted with the current culture's default DateTime pattern. A file written under
            // another culture may parse to a different date or fail to parse.
            get { return Timestamp.ToString(); }
            set 
            {
                DateTime timestamp;
                // An unparsable value leaves Timestamp at its previous value, which is
                // construction time during deserialization, and nothing is thrown.
                if ( DateTime.TryParse(value, out timestamp ) )
                    Timestamp = timestamp;
            }
        }

        /// <summary>
        /// Entry importance.
        /// </summary>
        [XmlAttribute("level")]
        public EntryLevel Level;

        /// <summary>
        /// Entry message text.
        /// </summary>
        [XmlElement("message")]
        public string Message
        {
            get; set;
        }

        #endregion // Properties

        #region Methods

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public EventLogEntry()
        {
        }
        /// <summary>
        /// Constructor overload allowing to specify message while instantiating.
        /// </summary>
        /// <param name="message">Set message string upon construction.</param>
        public EventLogEntry(string message) : this()
        {
            this.Timestamp = DateTime.Now;
            this.Message = message;
        }
        /// <summary>
        /// Constructor overload allowing to specify level and set message while instantiating.
        /// </summary>
        /// <param name="message">Set message string upon construction.</param>
        /// <param name="level">Set level upon construction</param>
        public EventLogEntry(string message, EntryLevel level) : this(message)
        {
            this.Level = level;
        }
        #endregion //Constructors

        public override string ToString()
        {
            // ToLongTimeString drops the date, so entries from different days show only the time
            // of day.
            return "[" + Timestamp.ToLongTimeString() + "] " + Level.ToString() + ": " + Message;
        }
        #endregion // Methods
    }
    #endregion // EventLogEntry

    #region EventLogFile
    public class EventLogFile
    {
        /// <summary>
        /// Each entry is written as a repeated event element directly under the root, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("event")]
        public List<EventLogEntry> EntryList = new List<EventLogEntry>();

        /// <summary>
        /// Converts EventLogFile into formatted text file.
        /// </summary>
        /// <returns>Full log file contents as a string.</returns>
        public string ToText()
        {
            StringBuilder text = new StringBuilder();
            foreach (EventLogEntry entry in EntryList)
            {
                text.Append(entry.ToString() + "\r\n");
            }
            return text.ToString();
        }

        /// <summary>
        /// Converts EventLogFile into a CSV-like file format.
        /// </summary>
        /// <returns>Full log file contents as a string.</returns>
        public string ToCsv()
        {
            StringBuilder text = new StringBuilder();
            foreach (EventLogEntry entry in EntryList)
            {
                text.Append(EntryToCsvLine(entry));
            }
            return text.ToString();
        }

        private string EntryToCsvLine(EventLogEntry entry)
        {
            // Comma-separated, unlike the semicolons in DataLogEntry. Time uses the
            // culture-dependent Time property. Only the message has its quotes doubled, and a null
            // message becomes an empty field.
            return  "\"" + entry.Time + "\",\"" + entry.Level.ToString() + "\",\"" + (entry.Message ?? string.Empty).Replace("\"", "\"\"") + "\"\r\n";
        }

    }
    #endregion // EventLogFile
}
