/*
 * Holds one status entry: a result flag, an execution phase and display text, and maps the flag to
 * a display color through a static lookup table. GetColorCode looks up the first table entry whose
 * result equals Flag and falls back to gray when none matches. ColorCode recomputes the color on
 * every read, so changing Flag changes the color at once. ToString returns only Text, so anything
 * that formats the item as a string shows just that text.
 */
namespace XmlDescriptors
{
    using System.Collections.Generic;
    using System.Drawing;

    public class StatusLabelItem
    {
        // fields

        public XmlDefinitions.Enumerators.ExecutionResultType Flag;
        public XmlDefinitions.Enumerators.ExecutionPhase ExecutionState;
        public string Text;

        // properties

        public Color ColorCode => this.GetColorCode();

        // static

        private static List<FlagProperty> FlagProperties = new List<FlagProperty>
        {
            new FlagProperty(XmlDefinitions.Enumerators.ExecutionResultType.Ok, Color.LimeGreen),
            new FlagProperty(XmlDefinitions.Enumerators.ExecutionResultType.NotOk, Color.Red),
            new FlagProperty(XmlDefinitions.Enumerators.ExecutionResultType.Abort, Color.Red),
            new FlagProperty(XmlDefinitions.Enumerators.ExecutionResultType.Information, Color.LightGray),
            new FlagProperty(XmlDefinitions.Enumerators.ExecutionResultType.Incompatible, Color.LightGray),
            new FlagProperty(XmlDefinitions.Enumerators.ExecutionResultType.Warning, Color.Coral)
        };

        /// <summary>
        /// Undefined and NotImplemented are static, non-readonly fields holding mutable instances
        /// shared by every caller, so changing their fields changes them for all users.
        /// </summary>
        public static StatusLabelItem Undefined = new StatusLabelItem(XmlDefinitions.Enumerators.ExecutionResultType.NotOk, XmlDefinitions.Enumerators.ExecutionPhase.Transition, "Undefined state");
        public static StatusLabelItem NotImplemented = new StatusLabelItem(XmlDefinitions.Enumerators.ExecutionResultType.Information, XmlDefinitions.Enumerators.ExecutionPhase.Final, "Not implemented");

        // constructor

        public StatusLabelItem()
        {
            // The parameterless defaults pick Incompatible, which the table maps to LightGray.
            this.Flag = XmlDefinitions.Enumerators.ExecutionResultType.Incompatible;
            this.ExecutionState = XmlDefinitions.Enumerators.ExecutionPhase.Final;
            this.Text = "NotImplemented";
        }

        public StatusLabelItem(XmlDefinitions.Enumerators.ExecutionResultType flag, XmlDefinitions.Enumerators.ExecutionPhase executionState, string text)
        {
            this.Flag = flag;
            this.ExecutionState = executionState;
            this.Text = text;
        }

        // methods

        public override string ToString()
        {
            return this.Text;
        }

        public Color GetColorCode()
        {
            // Find returns the first match or null, and each flag appears once in the table, so
            // entry order does not matter; a flag missing from the table gets gray.
            FlagProperty property = FlagProperties.Find(x => x.Result == this.Flag);
            if (property == null)
            {
                return Color.Gray;
            }
            return property.ColorCode;
        }

        // types

        private class FlagProperty
        {
            // fields

            public readonly XmlDefinitions.Enumerators.ExecutionResultType Result;
            /// <summary>
            /// FlagProperty is a class, so Find yields null on no match, which is what triggers the
            /// gray fallback.
            /// </summary>
            public readonly System.Drawing.Color ColorCode;

            // constructor

            public FlagProperty(XmlDefinitions.Enumerators.ExecutionResultType result, System.Drawing.Color colorCode)
            {
                this.Result = result;
                this.ColorCode = colorCode;
            }
        }
    }
}
