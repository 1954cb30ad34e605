using System;
using System.Collections.Generic;
using System.Windows.Forms;


using XmlDescriptors;
using XmlDescriptors.XmlDefinitions.Enumerators;



namespace XmlUIComponents
{
    public static class UIComponentsMapping
    {
        #region NestedClasses

        /// <summary>
        /// Answers which descriptor type a component type is built from. Plain, UT and FT component
        /// variants each need their own entry, because lookups match exact types and inheritance is
        /// not considered.
        /// </summary>
        public static class XmlDescriptorCompatibility
        {
            /// <summary>
            /// Keys are component types and values are descriptor types. Several component kinds
            /// share one descriptor type (every control class maps to
            /// XmlElementDescriptor_Control), so the lookup only runs from component to descriptor.
            /// Panel_BlockLabel is paired with the input descriptor, not the block one.
            /// </summary>
            static KeyValuePair<Type, Type>[] kvpTable =
                {
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_BlockContainer), typeof(XmlElementDescriptor_BlockList)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Block), typeof(XmlElementDescriptor_Block)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Input), typeof(XmlElementDescriptor_Input)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_Button), typeof(XmlElementDescriptor_Control)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_ComboBox), typeof(XmlElementDescriptor_Control)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_CheckBox), typeof(XmlElementDescriptor_Control)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_TextBox), typeof(XmlElementDescriptor_Control)),

                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_BlockUT), typeof(XmlElementDescriptor_Block)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_InputUT), typeof(XmlElementDescriptor_Input)),
                    new KeyValuePair<Type, Type>(typeof(Panel_BlockLabel), typeof(XmlElementDescriptor_Input)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_ButtonUT), typeof(XmlElementDescriptor_Control)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_ComboBoxUT), typeof(XmlElementDescriptor_Control)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_CheckBoxUT), typeof(XmlElementDescriptor_Control)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_TextBoxUT), typeof(XmlElementDescriptor_Control)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_TrackBarUT), typeof(XmlElementDescriptor_Control)),
                    new KeyValuePair<Type, Type>(typeof(XmlUIComponent_Control_StatusListUT), typeof(XmlElementDescriptor_Control)),
                };
            /// <summary>
            /// This must stay below kvpTable: static field initializers run in textual order, so
            /// moving it above would build the mapping from a null array.
            /// </summary>
            public static drameNia.Utils.Mapping<Type, Type> MappingTable = new drameNia.Utils.Mapping<Type, Type>(kvpTable);

            /// <summary>
            /// Gets a xml element type of <see cref="XmlElementDescriptor"/> that is compatible with the specified generic UI Component type definition. If no compatible type exist, Null is returned.
            /// </summary>
            /// <param name="genericComponentType">The type of the generic component that the returned type will be compatible with.</param>
            /// <returns>A xml element type compatible with the specified generic UI Component type.</returns>
            public static Type GetCompatibleElementType(Type genericComponentType)
            {
                Type xmlElementType;
                // A component type with no entry falls through to null rather than throwing.
                if (MappingTable.TryGetValue(genericComponentType, out xmlElementType))
                    return xmlElementType;
                else
                    return null;
            }

            /// <summary>
            /// Verifies if the specified generic user component type definition is compatible with the specified xml element type.
            /// </summary>
            /// <param name="genericComponentType">The type of the generic component that will be verified if it is compatible with the xml element type.</param>
            /// <param name="xmlElementType">The type of the xml element that will be verified if it is compatible with the generic component type.</param>
            /// <returns>True, if the types are compatible, otherwise False.</returns>
            public static bool TypesAreCompatible(Type genericComponentType, Type xmlElementType)
            {
                // Compares exact types, so a subclass of a mapped descriptor type does not count
                // as compatible. An unmapped component type gives null, so this returns true when
                // xmlElementType is also null.
                return (GetCompatibleElementType(genericComponentType) == xmlElementType);
            }
        }



        /// <summary>
        /// Picks the plain control class for a control descriptor.
        /// </summary>
        public static class CompatibleUIComponent
        {
            /// <summary>
            /// Only the four basic control kinds are mapped here. TrackBar and StatusList
            /// descriptors give null from this table and only resolve through
            /// CompatibleUIComponentUT.
            /// </summary>
            static KeyValuePair<ControlType, Type>[] kvpTable =
                {
                    new KeyValuePair<ControlType, Type>(ControlType.Button, typeof(XmlUIComponent_Control_Button)),
                    new KeyValuePair<ControlType, Type>(ControlType.CheckBox, typeof(XmlUIComponent_Control_CheckBox)),
                    new KeyValuePair<ControlType, Type>(ControlType.ComboBox, typeof(XmlUIComponent_Control_ComboBox)),
                    new KeyValuePair<ControlType, Type>(ControlType.TextBox, typeof(XmlUIComponent_Control_TextBox))
                };
            public static drameNia.Utils.Mapping<ControlType, Type> MappingTable = new drameNia.Utils.Mapping<ControlType, Type>(kvpTable);

            /// <summary>
            /// Gets a UI Component as defined by the specified XML control descriptor.
            /// </summary>
            /// <param name="controlDescriptor">The XML definition of the UI COmponent being requested, as defined by the XML control descriptor.</param>
            /// <returns>A UI Component compatible (type) with the XML control descriptor.</returns>
            public static Type GetControlType(XmlElementDescriptor_Control controlDescriptor)
            {
                Type uiControlType;
                // Reads ControlType straight off the descriptor, so a null descriptor throws
                // before the lookup. An unmapped ControlType gives null, which callers must check
                // before creating a control.
                if (MappingTable.TryGetValue(controlDescriptor.ControlType, out uiControlType))
                    return uiControlType;
                else
                    return null;
            }
        }


        /// <summary>
        /// Picks the UT control class for a control descriptor. It covers more control kinds than
        /// CompatibleUIComponent.
        /// </summary>
        public static class CompatibleUIComponentUT
        {
            /// <summary>
            /// Same keys as CompatibleUIComponent plus TrackBar and StatusList. Each value is the
            /// UT variant, which must also appear in XmlDescriptorCompatibility for
            /// TypesAreCompatible to accept it.
            /// </summary>
            static KeyValuePair<ControlType, Type>[] kvpTable =
                {
                    new KeyValuePair<ControlType, Type>(ControlType.Button, typeof(XmlUIComponent_Control_ButtonUT)),
                    new KeyValuePair<ControlType, Type>(ControlType.CheckBox, typeof(XmlUIComponent_Control_CheckBoxUT)),
                    new KeyValuePair<ControlType, Type>(ControlType.ComboBox, typeof(XmlUIComponent_Control_ComboBoxUT)),
                    new KeyValuePair<ControlType, Type>(ControlType.TextBox, typeof(XmlUIComponent_Control_TextBoxUT)),
                    new KeyValuePair<ControlType, Type>(ControlType.TrackBar, typeof(XmlUIComponent_Control_TrackBarUT)),
                    new KeyValuePair<ControlType, Type>(ControlType.StatusLabel, typeof(XmlUIComponent_Control_StatusListUT))
                };
            public static drameNia.Utils.Mapping<ControlType, Type> MappingTable = new drameNia.Utils.Mapping<ControlType, Type>(kvpTable);

            /// <summary>
            /// Gets a UI Component as defined by the specified XML control descriptor.
            /// </summary>
            /// <param name="controlDescriptor">The XML definition of the UI COmponent being requested, as defined by the XML control descriptor.</param>
            /// <returns>A UI Component compatible (type) with the XML control descriptor.</returns>
            public static Type GetControlType(XmlElementDescriptor_Control controlDescriptor)
            {
                Type uiControlType;
                // A null descriptor throws here as well. Any ControlType missing from the table
                // returns null instead of throwing.
                if (MappingTable.TryGetValue(controlDescriptor.ControlType, out uiControlType))
                    return uiControlType;
                else
                    return null;
            }
        }
        #endregion
    }
}
