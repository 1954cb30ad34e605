/*
 * Loads an XML descriptor file in two passes over one stream. The first pass reads the root
 * element name to pick a descriptor class. The second rewinds the stream and deserializes it into
 * that class. Afterwards the process working directory becomes the file's folder, so later
 * relative paths resolve from there.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using System.IO;

namespace XmlDescriptors
{
    public class XmlParser
    {
        private Type fDescriptorType;
        private XmlRootDescriptor fDescriptor;

        public Type DescriptorType { get { return fDescriptorType; } }
        public XmlRootDescriptor Descriptor { get { return fDescriptor; } }

        public void LoadXmlFile(string filePath)
        {
            Stream xml = null;
            try
            {
                xml = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // An unknown root tag gives null, in which case nothing is deserialized and
                // Descriptor stays null on a new parser.
                fDescriptorType = GetDescriptorType(xml);
                Exception ex = null;

                if (fDescriptorType != null)
                {
                    // If deserialization then throws, this default instance remains as Descriptor.
                    fDescriptor = (XmlRootDescriptor)Activator.CreateInstance(fDescriptorType);

                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(fDescriptorType);
                        // The type probe read the stream to its end, so it must be rewound before
                        // deserializing.
                        xml.Position = 0;
                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.DtdProcessing = DtdProcessing.Parse;
                        // DTDs are parsed but with no resolver, so no external DTD or entity is
                        // fetched.
                        settings.XmlResolver = null;
                        fDescriptor = (XmlRootDescriptor)serializer.Deserialize(XmlReader.Create(xml, settings));
                    }
                    catch (Exception e)
                    {
                        // The error is held so the file is closed and the directory changed before
                        // it is rethrown.
                        ex = e;
                    }
                }

                xml.Close();

                string currentDir = Path.GetFullPath(filePath);
                currentDir = Path.GetDirectoryName(currentDir);
                // Changes the process-wide current directory, which affects every later relative
                // path.
                Directory.SetCurrentDirectory(currentDir);
                if (ex != null)
                    throw ex;
            }
            catch (Exception ex)
            {
                // Each failure, including the root-tag probe and a held deserialization error, is
                // wrapped with the file path.
                throw new Exception("Error in " + filePath, ex);
            }
            finally
            {
                // A file that cannot be parsed for its root tag is closed here too.
                if (xml != null)
                    xml.Close();
            }
        }

        private Type GetDescriptorType(Stream descriptor)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(descriptor);
            // Name is the qualified name, so a root tag with a namespace prefix matches no table
            // entry.
            return XmlRootTypeIdentifier.GetType(xmlDoc.DocumentElement.Name);
        }

        private Type GetDescriptorType(string path)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(path);
            return XmlRootTypeIdentifier.GetType(xmlDoc.DocumentElement.Name);
        }
    }
}
