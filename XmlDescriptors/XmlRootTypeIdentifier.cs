/*
 * Maps an XML root tag name to the descriptor class that deserializes it, using a fixed table of
 * device, board and component labels. XmlParser calls it to choose the type before deserializing.
 */
using System;
using System.Collections.Generic;

namespace XmlDescriptors {
    public static class XmlRootTypeIdentifier {
        private static readonly List<XmlTagType> fXmlTagTypes = new List<XmlTagType>(new XmlTagType[] {
            new XmlTagType(XmlDefinitions.RootLabels.Device,    typeof(XmlRootDescriptor_DeviceRoot)),
            new XmlTagType(XmlDefinitions.RootLabels.Board,     typeof(XmlRootDescriptor_BoardRoot)),
            new XmlTagType(XmlDefinitions.RootLabels.Component, typeof(XmlRootDescriptor_ComponentRoot))
            });

        private struct XmlTagType {
            public string XmlRootTag;
            public Type XmlDocType;
            public XmlTagType(string tag, Type type) { XmlRootTag = tag; XmlDocType = type; }
        }

        /// <summary>
        /// Compares exactly and case-sensitively, returning the first match in table order. An
        /// unknown tag returns null, which XmlParser takes as no descriptor.
        /// </summary>
        public static Type GetType(string tagLabel) {
            foreach(XmlTagType tagType in fXmlTagTypes) {
                if(tagType.XmlRootTag == tagLabel) return tagType.XmlDocType;
            }
            return null;
        }
    }
}
