using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace drameNia.Xml
{
    /// <summary>
    /// A static generic class, so each T gets its own static fields, including its own
    /// CryptoService.
    /// </summary>
    public static class XMLSerDes<T> where T : class
    {
        #region Public Interface

        /// <summary>
        /// Shared by every encrypted load and save for this T.
        /// </summary>
        private static CryptoService Crypto = new CryptoService();

        #region Deserialization

        /// <summary>
        /// Deserialize XML document format (.cfg or .config configuration file) to object of type T.
        /// </summary>
        /// <param name="path">Full path of the configuration file.</param>
        /// <returns>Object of type T read from file.</returns>
        public static T Load(string path)
        {
            // Always reads XML document format.
            return LoadFromDocumentFormat(path);
        }

        /// <summary>
        /// Deserialize generic XML document (.xml) to object of type T with specified serialized format.
        /// </summary>
        /// <param name="path">Full path of XML file to be deserialized.</param>
        /// <param name="serializedFormat">Type of XML file.</param>
        /// <returns>Object of type T read from file.</returns>
        public static T Load(string path, XMLFileType serializedFormat)
        {
            switch (serializedFormat)
            {
                case XMLFileType.Document:
                    return LoadFromDocumentFormat(path);
                case XMLFileType.Binary:
                    return LoadFromBinaryFormat(path);
                case XMLFileType.Crypted:
                    return LoadFromCryptedDocument(path);
            }
            // Enum values not listed above fall back to document format.
            return LoadFromDocumentFormat(path);
        }

        /// <summary>
        /// Loads configuration from standard document (.xml formatted without any extra encryption).
        /// </summary>
        /// <param name="path">Full path to XML file.</param>
        /// <returns>Object of type T read from file.</returns>
        private static T LoadFromDocumentFormat(string path)
        {
            T returnObject = null;
            // StreamReader throws FileNotFoundException for a missing file.
            using (TextReader reader = CreateTextReader(path))
            {
                XmlSerializer xmlSerializer = CreateXmlSerializer();
                try
                {
                    // Uses as, so a root that deserializes to another type returns null instead of
                    // throwing.
                    returnObject = xmlSerializer.Deserialize(reader) as T;
                }
                catch (Exception ex)
                {
                    // Rethrowing with throw ex restarts the stack trace at this method.
                    throw ex;
                }
                finally
                {
                    // Closing here and disposing through using is harmless for streams. Close on
                    // an already closed stream does nothing.
                    reader.Close();
                }
            }
            return returnObject;
        }

        /// <summary>
        /// Deserializes object from file in binary format.
        /// </summary>
        /// <param name="path">Full path to XML file.</param>
        /// <returns>Object of type T read from file.</returns>
        private static T LoadFromBinaryFormat(string path)
        {
            T returnObject = null;
            // OpenOrCreate means loading a missing path creates an empty file, and deserializing
            // an empty stream throws SerializationException.
            using (FileStream fileStream = CreateFileStream(path))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                try
                {
                    // BinaryFormatter requires T and everything it references to be marked
                    // [Serializable].
                    returnObject = formatter.Deserialize(fileStream) as T;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    fileStream.Close();
                }
            }
            return returnObject;
        }

        /// <summary>
        /// Decrypts and deserializes object from file.
        /// </summary>
        /// <param name="path">Full path to XML file.</param>
        /// <returns>Object of type T read from file.</returns>
        private static T LoadFromCryptedDocument(string path)
        {
            T returnObject = null;
            using (FileStream fileStream = CreateFileStream(path))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Data is decrypted as the formatter reads it. The key material comes from
                // CryptoService.
                CryptoStream cryptoStream = new CryptoStream(fileStream, Crypto.Decryptor, CryptoStreamMode.Read);
                try
                {
                    returnObject = formatter.Deserialize(cryptoStream) as T;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closing the CryptoStream also closes the file stream beneath it, so the
                    // second Close has no effect.
                    cryptoStream.Close();
                    fileStream.Close();
                }
            }
            return returnObject;
        }
        #endregion // Deserialization

        #region Serialization

        /// <summary>
        /// Serializes generic to generic XML document (.xml) in standard document format.
        /// </summary>
        /// <param name="serializableObject">Serializable object to be saved to XML file.</param>
        /// <param name="path">Full path to XML file.</param>
        public static void Save(T serializableObject, string path)
        {
            // Always writes XML document format.
            SaveToDocumentFormat(serializableObject, path);
        }

        /// <summary>
        /// Serializes generic object to generic XML document (.xml) with specified serialization format.
        /// </summary>
        /// <param name="serializableObject">Serializable object to be saved to XML file.</param>
        /// <param name="path">Full path to XML file.</param>
        /// <param name="serializedFormat">Type of generic XML file.</param>
        public static void Save(T serializableObject, string path, XMLFileType serializedFormat)
        {
            switch (serializedFormat)
            {
                case XMLFileType.Document:
                    SaveToDocumentFormat(serializableObject, path);
                    return;
                case XMLFileType.Binary:
                    SaveToBinaryFormat(serializableObject, path);
                    return;
                case XMLFileType.Crypted:
                    SaveToCryptedDocument(serializableObject, path);
                    return;
            }
            // Enum values not listed above fall back to document format.
            SaveToDocumentFormat(serializableObject, path);
        }

        /// <summary>
        /// Serializes generic object to XML document (.xml).
        /// </summary>
        /// <param name="serializableObject">Serializable object to be saved to XML file.</param>
        /// <param name="path">Full path to XML file.</param>
        private static void SaveToDocumentFormat(T serializableObject, string path)
        {
            using (TextWriter writer = CreateTextWriter(path))
            {
                // XmlSerializer writes only public fields and properties, and T needs a public
                // parameterless constructor.
                XmlSerializer xmlSerializer = CreateXmlSerializer();
                try
                {
                    xmlSerializer.Serialize(writer, serializableObject);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Serializes generic object to generic binary formatted XML document (.xml). Not meant for strings format.
        /// </summary>
        /// <param name="serializableObject">Serializable object to be saved to XML file.</param>
        /// <param name="path">Full path to XML file.</param>
        private static void SaveToBinaryFormat(T serializableObject, string path)
        {
            // FileMode.Create truncates an existing file, so shorter output leaves no old bytes
            // behind.
            using (FileStream fileStream = CreateFileStream(path, FileMode.Create))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                try
                {
                    formatter.Serialize(fileStream, serializableObject);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Serializes and crypts generic object to generic binary formatted XML document (.dbc).
        /// </summary>
        /// <param name="serializableObject">Serializable object to be saved to XML file.</param>
        /// <param name="path">Full path to XML file.</param>
        private static void SaveToCryptedDocument(T serializableObject, string path)
        {
            using (FileStream fileStream = CreateFileStream(path, FileMode.Create))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                CryptoStream cryptoStream = new CryptoStream(fileStream, Crypto.Encryptor, CryptoStreamMode.Write);
                try
                {
                    formatter.Serialize(cryptoStream, serializableObject);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // The CryptoStream must close before the file stream. Closing it writes the
                    // final padded block, and without that the file cannot be decrypted.
                    cryptoStream.Close();
                    fileStream.Close();
                }
            }
        }
        #endregion // Serialization
        #endregion // Public Interface

        #region Helpers/Factories

        /// <summary>
        /// Helper function to create fileStream instance with streaming enabled.
        /// </summary>
        /// <param name="path">Full path to XML file.</param>
        /// <param name="mode">File open mode; saving creates the file anew.</param>
        /// <returns>Initialized filestream object.</returns>
        private static FileStream CreateFileStream(string path, FileMode mode = FileMode.OpenOrCreate)
        {
            // Defaults to OpenOrCreate for reading. Saves pass Create instead.
            return new FileStream(path, mode);
        }

        /// <summary>
        /// Factory function for StreamReader object instantiation.(Used for XML document serialization.)
        /// </summary>
        /// <param name="path">Full path of XML file to be serialized.</param>
        /// <returns>Initialized StreamReader object.</returns>
        private static TextReader CreateTextReader(string path)
        {
            // StreamReader detects the encoding from a byte order mark and otherwise assumes
            // UTF-8.
            return new StreamReader(path);
        }

        /// <summary>
        /// Factory function for StreamWriter object instantiation.(Used for XML document serialization.)
        /// </summary>
        /// <param name="path">Full path of desired XML file.</param>
        /// <returns>Initialized StreamWriter object.</returns>
        private static TextWriter CreateTextWriter(string path)
        {
            // StreamWriter overwrites any existing file and writes UTF-8 without a byte order
            // mark.
            return new StreamWriter(path);
        }

        /// <summary>
        /// Factory function to create XmlSerializer object used for XML serialization.
        /// </summary>
        /// <returns>Initialized XmlSerializer object.</returns>
        private static XmlSerializer CreateXmlSerializer()
        {
            // Created on every call. The framework caches the generated serializer for this
            // constructor form, so repeated calls do not regenerate it.
            return new XmlSerializer(typeof(T));
        }
        #endregion //Factories
    }
}
