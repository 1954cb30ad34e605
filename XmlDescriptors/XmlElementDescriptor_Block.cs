/*
 * Describes one block read from XML: its name, label, prefix, suffix and repetition index, its
 * input, argument and parameter lists, and an optional sequence control. Initialize first links
 * the block's own structure, then attaches the communication interface, and only then queries the
 * inputs. A sequencer drives the block through IItemControl: Select locks or unlocks it, while
 * Initialize and ExecuteActions run the sequence control's behaviors under a lock on the instance.
 * Lock changes are passed on to the input list and reported through OnLockStateChange.
 * IAccessibleElements exposes the lists as filtered array snapshots, or null when a list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using drameNia;
using drameNia.Data;
using drameNia.SequenceControl;

namespace XmlDescriptors
{

    /// <summary>
    /// This object represents BLOCK instance. 
    /// It inherits XmlElementDescriptor and implements IItemControl.
    /// It wraps all predictable actions such as values exchange with other objects.
    /// </summary>
    [Serializable()]
    public class XmlElementDescriptor_Block : XmlElementDescriptor, IItemControl, ILockControl, IAccessibleElements
    {
        [XmlAttribute("name")]
        public string Name = string.Empty;

        [XmlAttribute("userLabel")]
        public string Label = string.Empty;

        [XmlAttribute("repetitionIndex")]
        public uint RepeatIndex = 0;

        /// <summary>
        /// The serializer reads and writes the prefix through PrefixValueDescription, while code
        /// uses Prefix, which maps to the attribute's Value.
        /// </summary>
        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<string> PrefixAttr = new XmlElementDescriptor_GenericAttribute<string>();

        [XmlAttribute("prefix")]
        public string PrefixValueDescription
        {
            get { return PrefixAttr.ValueDescription; }
            set { PrefixAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public string Prefix
        {
            get { return PrefixAttr.Value; }
            set { PrefixAttr.Value = value; }
        }

        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<string> SuffixAttr = new XmlElementDescriptor_GenericAttribute<string>();    

        [XmlAttribute("suffix")]
        public string SuffixValueDescription
        {
            get { return SuffixAttr.ValueDescription; }
            set { SuffixAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public string Suffix
        {
            get { return SuffixAttr.Value; }
            set { SuffixAttr.Value = value; }
        }

        [XmlElement("input_list", typeof(XmlElementDescriptor_InputList), IsNullable = false)]
        public XmlElementDescriptor_InputList InputList = new XmlElementDescriptor_InputList();        
        
        [XmlElement("arg_list", typeof(XmlElementDescriptor_ArgumentList), IsNullable = false)]
        public XmlElementDescriptor_ArgumentList ArgumentsList = new XmlElementDescriptor_ArgumentList();

        [XmlElement("param_list", typeof(XmlElementDescriptor_ParameterList), IsNullable = false)]
        public XmlElementDescriptor_ParameterList ParametersList = new XmlElementDescriptor_ParameterList();

        /// <summary>
        /// Not serialized; it must be assigned before IAccessibleElements.SystemVariables is read,
        /// because that getter dereferences it without a null check.
        /// </summary>
        [XmlIgnore]
        public IValueContainerList SystemVariablesList { get; set; }

        [XmlAttribute("isTest")]
        public bool IsTestBlock = false;

        [XmlAttribute("isAuxiliary")]
        public bool IsAuxiliaryBlock = false;

        /// <summary>
        /// When false, Initialize skips the input query.
        /// </summary>
        [XmlIgnore]
        public bool AutoRefresh = true;

        /// <summary>
        /// Set by LinkBlockStructure, for test blocks only, to the first input whose control list
        /// holds a StatusLabel control; otherwise it is left unchanged.
        /// </summary>
        [XmlIgnore]
        public XmlElementDescriptor FeedbackInput;

        [XmlIgnore]
        private bool fLocked = false;

        [XmlIgnore]
        public bool Locked
        {
            get { return fLocked; }
            // Assigning through SetLockState keeps the input list and OnLockStateChange
            // subscribers in step with the new state.
            set { this.SetLockState(value); }
        }

        /// <summary>
        /// Null when the element is absent; LinkBlockStructure checks for that, but
        /// IItemControl.Initialize and ExecuteActions dereference it directly.
        /// </summary>
        [XmlElement("sequence_control", typeof(XmlElementDescriptor_SequenceControl))]
        public XmlElementDescriptor_SequenceControl SequenceControl = null;

        public event drameNia.Data.StateChangeHandler OnLockStateChange;

        /// <summary>Block instance naming optimized for extensive views
        /// of block informations with reported observation.
        /// </summary>
        public override string ToString()
        {
            // The repetition index is shown one-based and omitted when 0. Example: Prefix "P",
            // Name "N", Suffix "S", RepeatIndex 2 gives "P_N_S[3]" for a test block and "PN_S[3]"
            // otherwise.
            return (string.IsNullOrEmpty(this.Prefix) ? "" : this.IsTestBlock ? this.Prefix + "_" : this.Prefix)
            + this.Name + (string.IsNullOrEmpty(this.Suffix) ? "" : "_" + this.Suffix) 
            + (this.RepeatIndex == 0 ? "" : "[" + (this.RepeatIndex + 1).ToString() + "]");
        }

        public void Initialize(IDataSocket comInterface)
        {
            // The structure is linked first, so inputs are already initialized when the query
            // below runs.
            LinkBlockStructure();

            this.LinkToComInterface(comInterface);

            // Test blocks and blocks with AutoRefresh turned off never query their inputs here.
            if (this.IsTestBlock == false && this.AutoRefresh)
            {
                this.InputList.Query();
            }
        }

        public void LinkBlockStructure()
        {
            // Arguments and parameters are each linked and then refreshed with UpdateAll,
            // arguments first.
            this.LinkToParameters(this.ArgumentsList, true);
            this.ArgumentsList.UpdateAll();

            this.LinkToParameters(this.ParametersList, true);
            this.ParametersList.UpdateAll();

            if (this.SequenceControl != null)
            {
                // The block passes itself, so the sequence control can reach the inputs,
                // parameters, arguments and system variables through IAccessibleElements.
                this.SequenceControl.SetAccessibleElements(this);
            }

            if (this.InputList != null)
            {
                this.InputList.InitializeInputs();

                // Only test blocks that have at least one input search for a feedback input.
                if (this.IsTestBlock == true && this.InputList.Items.Any())
                {
                    foreach (XmlElementDescriptor_Input input in this.InputList.Items)
                    {
                        if (input.ControlList != null)
                        {
                            // Find returns the first StatusLabel control, or null if there is
                            // none; the cast throws if a list item is not a control descriptor.
                            XmlElementDescriptor statusControl = input.ControlList.Items.Find
                            (
                                delegate(XmlElementDescriptor ctrl)
                                {
                                    return ((XmlElementDescriptor_Control)ctrl).ControlType == XmlDefinitions.Enumerators.ControlType.StatusLabel;
                                }
                            );

                            if (statusControl != null)
                            {
                                FeedbackInput = input;

                                // InitValue is copied into Value only when it is not null.
                                if (input.InitValue != null)
                                {
                                    input.Value = input.InitValue;
                                }

                                // The search stops at the first match, so at most one input
                                // becomes the feedback input.
                                break;
                            }
                        }
                    }
                }
            }
        }        

        private void SetLockState(bool enable)
        {
            // Setting the state it already has does nothing and raises no event.
            if (this.fLocked != enable)
            {
                this.fLocked = enable;

                // The input list is locked before the event fires, so handlers see the inputs
                // already in the new state.
                this.InputList.Locked = enable;

                if (this.OnLockStateChange != null)
                {
                    this.OnLockStateChange(enable);
                }
            }
        }

        #region IItemControl Members

        string IItemControl.ItemName
        {
            get { return this.ToString(); }
        }

        ItemExecutionMode IItemControl.ExecutionMode
        {
            // Blocks always report FreeRun mode: their actions repeat every timestep.
            get { return ItemExecutionMode.FreeRun; }
        }

        void IItemControl.Select(bool enable)
        {
            // Locking on the instance serializes Select, Initialize, Complete and ExecuteActions
            // on the same block.
            lock (this)
            {
                // Selecting unlocks the block; deselecting locks it.
                this.SetLockState(!enable);
            }
        }

        bool IItemControl.Enabled
        {
            get
            {
                // A selected block is unlocked and so enabled; the setter ignores the value.
                return !fLocked;
            }
            // The value is ignored, because Enabled is derived from the lock state.
            set
            {

            }
        }

        void IItemControl.Initialize()
        {
            lock (this)
            {
                // This throws NullReferenceException when the block has no sequence control.
                SequenceControl.InitBehavior.Execute();
            }
        }

        void IItemControl.Complete()
        {
          lock(this)
          {
             
          }
        }

        void IItemControl.ExecuteActions()
        {
            lock (this)
            {
                // Behaviors run one by one in list order.
                if (this.SequenceControl.Behavior.Any())
                {
                    foreach (XmlElementDescriptor_Behavior behavior in this.SequenceControl.Behavior)
                    {
                        behavior.Execute();                        
                    }
                }
            }
        }

        #endregion

        #region IAccessibleElements Members

        IEnumerable<IValueControl> IAccessibleElements.Inputs
        {
            get
            {
                // When the list has items but none implement IValueControl, the result is an empty
                // array; when the list itself is empty, the result is null.
                if (this.InputList.Items.Any())
                {
                    return this.InputList.Items
                    .Where(x => x is IValueControl)
                    .Select(x => (IValueControl)x).ToArray();
                }

                return null;
            }
        }

        IEnumerable<IValueContainer> IAccessibleElements.SystemVariables
        {
            get
            {
                // Null entries are dropped from the snapshot.
                if(this.SystemVariablesList.Items.Any())
                {
                    return this.SystemVariablesList.Items
                    .Where(x => x != null).ToArray();
                }

                return null;
            }
        }

        IEnumerable<IValueContainer> IAccessibleElements.Parameters
        {
            get
            {
                if (this.ParametersList.Items.Any())
                {
                    // This follows the same pattern as Inputs: only items that implement
                    // IValueContainer are kept, and an empty list gives null.
                    return this.ParametersList.Items
                    .Where(x => x is IValueContainer)
                    .Select(x => (IValueContainer)x).ToArray();
                }

                return null;
            }
        }

        IEnumerable<IValueContainer> IAccessibleElements.Arguments
        {
            get
            {
                if (this.ArgumentsList.Items.Any())
                {
                    return this.ArgumentsList.Items
                    .Where(x => x is IValueContainer)
                    .Select(x => (IValueContainer)x).ToArray();
                }

                return null;
            }
        }
        #endregion
    }
}
