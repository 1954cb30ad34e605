/*
 * Defines the version 0.29 vocabulary for descriptor XML: string constants for attribute and
 * element names, and enumerations whose XmlEnum attributes fix the text each value takes when
 * XmlSerializer reads or writes it. Attribute names are grouped in nested static classes, one per
 * kind of element, while root and element tag names sit in two flat classes. All labels are const,
 * so other assemblies that use them keep the old text until they are rebuilt. The enum members
 * have no explicit numbers, so matching against XML text depends on the XmlEnum strings and not on
 * member order.
 */
#region Version [0.29]

#region Tag and Attribute Labels

namespace XmlDescriptors.XmlDefinitions {
    /// <summary>
    /// Attribute names nest under the element kind they belong to, so the same text, such as "name"
    /// or "value", can appear in several groups without clashing.
    /// </summary>
    public static class AttributeLabels {
        public static class Action {
            /// <summary>
            /// Action.ActionType and Control.ControlType both use "class"; they are separate
            /// constants, so changing one does not change the other.
            /// </summary>
            public const string ActionType = "class";
            public const string RegisterAddress = "address";
            public const string BitMask = "mask";
            public const string BitShift = "shift";
            public const string FlushBits = "flushbits";
            public const string RequestString = "write";
            public const string ResponseString = "read";
        }

        public static class LogicalExpression {
            public const string ComparisonOperator = "comparisonOperator";
            public const string LogicalOperator = "logicalOperator";
            public const string ArgumentLeft = "argLeft";
            public const string ArgumentRight = "argRight";
            public const string ArgumentsType = "argsType";
        }

        public static class ArithmeticExpression {
            public const string ArgumentValue = "value";
            public const string ArgumentValueType = "type";
            public const string Operator = "operator";
        }

        public static class ScriptCommand {
            public const string CommandType = "commandType";
            public const string Target = "target";
            public const string Value = "value";
            public const string ValueType = "valueType";
        }

        public static class File {
            public const string Name = "name";
            public const string Content = "data";
        }

        public static class ChildDescriptors {
            public const string FilePath = "file";
        }

        public static class ValueContainers {
            public const string Name = "name";
            public const string Value = "value";
            public const string ValueType = "type";
        }

        public static class Index {
            public const string Value = "value";
        }

        public static class Block {
            public const string Name = "name";
            public const string Label = "userLabel";
            public const string Prefix = "prefix";
            public const string Suffix = "suffix";
            public const string Description = "desc";
            public const string IsTestBlock = "isTest";
            public const string IsAuxiliaryBlock = "isAuxiliary";
            /// <summary>
            /// Holds the attribute name for a block's repetition index; the attribute text is
            /// "repetitionIndex", not "repeatIndex".
            /// </summary>
            public const string RepeatIndex = "repetitionIndex";
            public const string LockState = "locked";
        }

        public static class Input {
            public const string Name = "name";
            public const string AccessType = "access";
            public const string ValueType = "type";
            public const string InitValue = "init";
            public const string MinValue = "min";
            public const string MaxValue = "max";
            public const string IncStep = "step";
            public const string Value = "value";
            public const string UserValue = "userValue";
            public const string UpdateBlockName = "update";
        }

        public static class Control {
            public const string ControlType = "class";
            public const string Label = "label";
            public const string Hint = "hint";
        }

        public static class Item {
            public const string Name = "name";
            public const string Value = "value";
            public const string Type = "type";
            public const string State = "state";
        }

        public static class BoardRoot {
            public const string Name = "name";
        }

        public static class ComponentRoot {
            public const string Name = "name";
        }

        public static class DeviceRoot {
            public const string Name = "name";
        }

    }

    /// <summary>
    /// Root element names; Board and Component have the same text as TagLabels.Board and
    /// TagLabels.Component, but each class keeps its own copy.
    /// </summary>
    public static class RootLabels {
        public const string Device = "device";
        public const string Board = "board";
        public const string Component = "component";
    }

    /// <summary>
    /// Several distinct labels share the same text: Block_TreeStruct and Block_Description are both
    /// "block", and Command and ScriptCommand are both "command". Editing one of a pair leaves the
    /// other unchanged.
    /// </summary>
    public static class TagLabels {
        public const string Board = "board";
        public const string Component = "component";
        public const string File = "file";
        public const string FileList = "file_list";
        public const string Argument = "arg";
        public const string ArgumentList = "arg_list";
        public const string Parameter = "param";
        public const string ParameterList = "param_list";
        public const string SystemVariable = "sys_var";
        public const string SystemVariableList = "sys_var_list";

        public const string Block_TreeStruct = "block";
        public const string BlockList_TreeStruct = "block_list";

        public const string Block_Description = "block";
        /// <summary>
        /// The list element for block descriptions is named "block_description", while the
        /// tree-structure list is "block_list".
        /// </summary>
        public const string BlockList_Description = "block_description";

        public const string Input = "input";
        public const string InputList = "input_list";

        public const string Control = "control";
        public const string ControlList = "control_list";

        public const string Action = "action";
        public const string ActionList = "action_list";

        public const string Uses = "uses";
        public const string UsesList = "uses_list";

        public const string Index = "index";
        public const string IndexList = "index_list";

        public const string Command = "command";
        public const string CommandList = "command_list";

        public const string Item = "item";
        public const string ItemList = "item_list";

        public const string SequenceControl = "sequence_control";
        public const string InitBehavior = "init";
        public const string Behavior = "behavior";
        public const string BehaviorElse = "else";

        public const string LogicalExpression = "condition";
        public const string ArithmeticExpression = "value_expression";

        /// <summary>
        /// ScriptCommand and ScriptCommandList repeat the values of Command and CommandList.
        /// </summary>
        public const string ScriptCommand = "command";
        public const string ScriptCommandList = "command_list";
    }
}

#endregion

#region Enumerators

namespace XmlDescriptors.XmlDefinitions.Enumerators {
    using System.Xml.Serialization;

    /// <summary>
    /// Flags enum: each option must use its own bit so that combinations can be told apart. For
    /// example, None | HexFormat equals HexFormat (0x1), and a further option would take 0x2.
    /// </summary>
    [System.Flags]
    public enum AttributeOptions {
        None = 0x00000000,
        HexFormat = 0x00000001
    }

    /// <summary>
    /// Declares the value types that XML names as "uint" or "string"; XmlSerializer matches this
    /// text exactly and by case.
    /// </summary>
    public enum ValueTypeDescription {
        [XmlEnum("uint")]
        UnsignedInteger,
        [XmlEnum("string")]
        String
    }

    public enum ExecutionPhase {
        [XmlEnum("INITIAL")]
        Initial,
        [XmlEnum("TRANSITION")]
        Transition,
        [XmlEnum("FINAL")]
        Final
    }

    /// <summary>
    /// The XML text is upper case, for example "NOK" maps to NotOk. XmlSerializer rejects text that
    /// matches no XmlEnum string, such as "ok", and throws InvalidOperationException.
    /// </summary>
    public enum ExecutionResultType {
        [XmlEnum("OK")]
        Ok,
        [XmlEnum("NOK")]
        NotOk,
        [XmlEnum("ABORT")]
        Abort,
        [XmlEnum("INFO")]
        Information,
        [XmlEnum("INCOMPATIBLE")]
        Incompatible,
        [XmlEnum("WARNING")]
        Warning
    }

    /// <summary>
    /// The operators are written as symbols in XML, so equality is "=" and inequality is "!=". A
    /// document using "==" would not deserialize.
    /// </summary>
    public enum ComparisonOperator {
        [XmlEnum("")]
        None,
        [XmlEnum("=")]
        Equals,
        [XmlEnum("!=")]
        Different,
        [XmlEnum(">")]
        GreaterThan,
        [XmlEnum(">=")]
        GreaterThanOrEqual,
        [XmlEnum("<")]
        LessThan,
        [XmlEnum("<=")]
        LessThanOrEqual
    }

    /// <summary>
    /// Logical combiners are lower-case words in XML, "and" and "or".
    /// </summary>
    public enum LogicalOperator {
        [XmlEnum("")]
        None,
        [XmlEnum("and")]
        And,
        [XmlEnum("or")]
        Or
    }

    /// <summary>
    /// Only addition and subtraction are defined; the member spelled Substract maps to "-".
    /// </summary>
    public enum ArithmeticOperator {
        [XmlEnum("+")]
        Add,
        [XmlEnum("-")]
        Substract
    }

    /// <summary>
    /// Command type text is camelCase, for example "inputSetRequest" maps to InputSetRequest.
    /// </summary>
    public enum ScriptCommandTypes {
        [XmlEnum("setValue")]
        SetValue,
        [XmlEnum("inputSetRequest")]
        InputSetRequest,
        [XmlEnum("inputQuery")]
        InputQuery,
        [XmlEnum("inputUpdateRequest")]
        InputUpdateRequest
    }

    /// <summary>
    /// Access types are lower-case words without separators, for example "readwrite" maps to
    /// ReadWrite.
    /// </summary>
    public enum InputAccessType {
        [XmlEnum("readonly")]
        ReadOnly,
        [XmlEnum("writeonly")]
        WriteOnly,
        [XmlEnum("readwrite")]
        ReadWrite,
        [XmlEnum("none")]
        None
    }

    /// <summary>
    /// The XML names describe the kind of control, while the members are named after UI widgets.
    /// For example, "edit" maps to TextBox, "list" to ComboBox and "slider" to TrackBar.
    /// </summary>
    public enum ControlType {
        [XmlEnum("edit")]
        TextBox,
        [XmlEnum("check")]
        CheckBox,
        [XmlEnum("button")]
        Button,
        [XmlEnum("list")]
        ComboBox,
        [XmlEnum("slider")]
        TrackBar,
        [XmlEnum("listStatus")]
        StatusLabel
    }

    /// <summary>
    /// The XML text for IndexedRegister contains an underscore, "indexed_register", unlike the
    /// camelCase used by ScriptCommandTypes.
    /// </summary>
    public enum ActionType {
        [XmlEnum("register")]
        Register,
        [XmlEnum("indexed_register")]
        IndexedRegister,
        [XmlEnum("variable")]
        Variable
    }
}

#endregion

#endregion
