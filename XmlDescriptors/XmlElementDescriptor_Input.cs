/*
 * Describes one input loaded from XML: its name, access mode, typed bounds, step, initial value,
 * confirmed value and user value, plus attached action and control lists. Each typed value lives
 * in a type-variant attribute, and setting the type attribute pushes one type to all of them.
 * Initialize must run after loading; it links the actions into the transfer chain, forwards
 * attribute change events to the public events and gives controls this input as their value
 * access. Requests leave through OnValueSetRequest and OnValueQuery and come back through
 * ValueResponse, gated by the lock flag and access mode.
 */
using System.Linq;
using System.Xml.Serialization;
using XmlDescriptors.XmlDefinitions;
using XmlDescriptors.XmlDefinitions.Enumerators;

namespace XmlDescriptors
{
    [System.Serializable()]
    public class XmlElementDescriptor_Input : XmlElementDescriptor, IDataTransferChain, IValueControl, ILockControl, IInputControl
    {
        //----------------------------------------------------------------------

        [XmlIgnore]
        private bool fLocked = false;

        /// <summary>
        /// Each private attribute keeps a value together with its textual XML form; the public
        /// ...ValueDescription properties expose that text to the serializer and the matching
        /// object properties expose the typed value.
        /// </summary>
        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<string> NameAttr = new XmlElementDescriptor_GenericAttribute<string>();

        [XmlIgnore]
        private XmlElementDescriptor_TypeVariantAttribute MaxValueAttr = new XmlElementDescriptor_TypeVariantAttribute();

        [XmlIgnore]
        private XmlElementDescriptor_TypeVariantAttribute MinValueAttr = new XmlElementDescriptor_TypeVariantAttribute();

        [XmlIgnore]
        private XmlElementDescriptor_TypeVariantAttribute IncStepAttr = new XmlElementDescriptor_TypeVariantAttribute();

        [XmlIgnore]
        private XmlElementDescriptor_TypeVariantAttribute InitValueAttr = new XmlElementDescriptor_TypeVariantAttribute();

        /// <summary>
        /// Holds the confirmed value, written only through ValueResponse or the Value property; its
        /// change event is forwarded to OnValueResponse once Initialize has run.
        /// </summary>
        [XmlIgnore]
        private XmlElementDescriptor_TypeVariantAttribute ValueAttr = new XmlElementDescriptor_TypeVariantAttribute();

        /// <summary>
        /// Holds the value requested locally; it is written before a set request goes out and its
        /// change event is forwarded to OnUserValueChange.
        /// </summary>
        [XmlIgnore]
        private XmlElementDescriptor_TypeVariantAttribute UserValueAttr = new XmlElementDescriptor_TypeVariantAttribute();

        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<string> UpdateBlockNameAttr = new XmlElementDescriptor_GenericAttribute<string>();

        //----------------------------------------------------------------------

        [XmlElement("action_list",typeof(XmlDescriptors.XmlElementDescriptor_ActionList))]
        public XmlElementDescriptor_ActionList ActionList = new XmlElementDescriptor_ActionList();

        [XmlElement("control_list", typeof(XmlDescriptors.XmlElementDescriptor_ControlList))]
        public XmlElementDescriptor_ControlList ControlList = new XmlElementDescriptor_ControlList();

        //----------------------------------------------------------------------

        [XmlAttribute("name")]
        public string NameValueDescription
        {
            get { return NameAttr.ValueDescription; }
            set { NameAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public string Name
        {
            get { return NameAttr.Value; }
            set { NameAttr.Value = value; }
        }

        [XmlIgnore]
        public string OwnerName
        {
            get { return Name; }
        }

        //----------------------------------------------------------------------

        [XmlAttribute("access")]
        public InputAccessType AccessType { get; set; }

        //----------------------------------------------------------------------

        [XmlAttribute("max")]
        public string MaxValueValueDescription
        {
            get { return MaxValueAttr.ValueDescription; }
            set { MaxValueAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public System.Type MaxValueValueType
        {
            get { return MaxValueAttr.ValueType; }
        }

        [XmlIgnore]
        public object MaxValue
        {
            get { return MaxValueAttr.Value; }
            set { MaxValueAttr.Value = value; }
        }

        //----------------------------------------------------------------------

        [XmlAttribute("min")]
        public string MinValueValueDescription
        {
            get { return MinValueAttr.ValueDescription; }
            set { MinValueAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public System.Type MinValueValueType
        {
            get { return MinValueAttr.ValueType; }
        }

        [XmlIgnore]
        public object MinValue
        {
            get { return MinValueAttr.Value; }
            set { MinValueAttr.Value = value; }
        }

        //----------------------------------------------------------------------

        [XmlAttribute("step")]
        public string IncStepValueDescription
        {
            get { return IncStepAttr.ValueDescription; }
            set { IncStepAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public System.Type IncStepValueType
        {
            get { return IncStepAttr.ValueType; }
        }

        [XmlIgnore]
        public object IncStep
        {
            get { return IncStepAttr.Value; }
            set { IncStepAttr.Value = value; }
        }

        //----------------------------------------------------------------------

        [XmlAttribute("init")]
        public string InitValueValueDescription
        {
            get { return InitValueAttr.ValueDescription; }
            set { InitValueAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public object InitValue
        {
            get { return InitValueAttr.Value; }
            set { InitValueAttr.Value = value; }
        }

        //----------------------------------------------------------------------

        [XmlAttribute("value")]
        public string ValueValueDescription
        {
            get { return ValueAttr.ValueDescription; }
            set { ValueAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public object Value
        {
            get { return ValueAttr.Value; }
            set { ValueAttr.Value = value; }
        }

        //----------------------------------------------------------------------

        [XmlAttribute("userValue")]
        public string UserValueValueDescription
        {
            get { return UserValueAttr.ValueDescription; }
            set { UserValueAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public object UserValue
        {
            get { return UserValueAttr.Value; }
            set { UserValueAttr.Value = value; }
        }

        //----------------------------------------------------------------------

        [XmlAttribute("type")]
        public ValueTypeDescription ValueTypeDescription
        {
            // Converts between the serialized enumerator and a System.Type; the setter goes
            // through the private ValueType setter so every typed attribute ends up with the same
            // type.
            get { return XmlDataTypeMapping.GetByType(ValueType); }
            set { ValueType = XmlDataTypeMapping.GetByEnumerator(value); }
        }

        [XmlIgnore]
        public System.Type ValueType
        {
            get { return ValueAttr.ValueType; }
            // Keeps value, init, min, max, step, user value and TransmissionDataType on one type,
            // so a single type attribute in XML governs how all six typed values are held.
            private set
            {
                ValueAttr.ValueType = value;
                InitValueAttr.ValueType = value;
                MinValueAttr.ValueType = value;
                MaxValueAttr.ValueType = value;
                IncStepAttr.ValueType = value;
                UserValueAttr.ValueType = value;
                TransmissionDataType = value;
            }
        }

        //----------------------------------------------------------------------

        [XmlAttribute("update")]
        public string UpdateBlockNameValueDescription
        {
            get { return UpdateBlockNameAttr.ValueDescription; }
            set { UpdateBlockNameAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public string UpdateBlockName
        {
            get { return UpdateBlockNameAttr.Value; }
            set { UpdateBlockNameAttr.Value = value; }
        }

        //----------------------------------------------------------------------

        [XmlIgnore]
        public bool Locked
        {
            get { return fLocked;  }
            // Assignment always goes through SetLockState, so listeners are notified even when the
            // new state equals the old one.
            set { SetLockState(value);  }
        }

        /// <summary>
        /// Set by the ValueType setter and again by CreateDataTransferLink, so the most recent of
        /// the two wins.
        /// </summary>
        [XmlIgnore]
        public System.Type TransmissionDataType { get; private set; }

        //----------------------------------------------------------------------

        public event drameNia.Data.ValueChangeHandler OnValueSetRequest;

        public event drameNia.Data.ValueChangeHandler OnValueResponse;
        
        public event drameNia.Data.ValueRequestHandler OnValueQuery;

        public event drameNia.Data.ValueChangeHandler OnUserValueChange;

        public event drameNia.Data.StateChangeHandler OnLockStateChange;

        /// <summary>
        /// Call after deserialization, once the type and lists are loaded. The forwarding handlers
        /// are added with +=, so a second call subscribes them again and each change is then
        /// reported twice.
        /// </summary>
        public void Initialize()
        {
            CreateDataTransferLink(ValueType);
            LinkValueAccessInterface();
        }

        private void SetLockState(bool value)
        {
            // The flag is stored before notifying, so handlers that read Locked already see the
            // new state.
            fLocked = value;

            if (OnLockStateChange != null)
                OnLockStateChange(value);
        }

        /// <summary>
        /// A locked input or access None drops the request. ReadOnly turns it into a query, so the
        /// current value is fetched instead of written. Otherwise UserValue is recorded and
        /// subscribers are asked to apply the value.
        /// </summary>
        public void ValueSetRequest(object value)
        {
            //Module Locked - no communication
            if (fLocked) return;
            //No Access - no communication
            if (AccessType == InputAccessType.None) return;

            if (AccessType == InputAccessType.ReadOnly)
            {
                ValueQuery();
                return; //Value Ready request denied - Module working in ReadOnly mode
            }

            UserValue = value;

            if (OnValueSetRequest != null)
                OnValueSetRequest(value);
            
            // The value is echoed straight back as Value when nobody is subscribed or the mode is
            // WriteOnly. In every other mode Value changes only when ValueResponse is called
            // later.
            if ((OnValueSetRequest == null) || (AccessType == InputAccessType.WriteOnly))
                ValueResponse(value);
        }

        public void ValueResponse(object value)
        {
            // Assigning Value raises the attribute's change event, which LinkValueAccessInterface
            // forwards to OnValueResponse.
            Value = value;
        }

        public void ValueQuery()
        {
            //Module Locked - no communication
            if (fLocked) return;
            //No Access - no communication
            if (AccessType == InputAccessType.None) return;

            // A WriteOnly input cannot be read back, so the query is answered locally with the
            // last UserValue, or left unanswered if none is set. Other modes pass the query to
            // OnValueQuery subscribers.
            if (AccessType == InputAccessType.WriteOnly)
            {
                if (UserValue != null)
                    ValueResponse(UserValue);
                
                return; //Value Request denied - Module working in WriteOnly mode
            }

            if (OnValueQuery != null)
                OnValueQuery();
        }

        public void ValueSetInitial()
        {
            if (fLocked) return;
            if (AccessType == InputAccessType.None) return;

            // Only resets the local user value to the configured init value; nothing is sent until
            // Validate or ValueSetRequest runs.
            UserValue = InitValue;
        }

        public void ValueEqualize()
        {
            if (fLocked) return;
            if (AccessType == InputAccessType.None) return;

            // Copies the confirmed value into UserValue, discarding any user value not yet sent.
            UserValue = Value;
        }

        public void ValueUpdate()
        {
            if (fLocked) return;
        }

        private void LinkValueAccessInterface()
        {
            // The attribute objects raise their own events, so lambdas re-raise them under this
            // class's public event names.
            ValueAttr.OnValueChange += new drameNia.Data.ValueChangeHandler((value) =>
            {
                if (this.OnValueResponse != null)
                    this.OnValueResponse(value);
            });

            UserValueAttr.OnValueChange += new drameNia.Data.ValueChangeHandler((value) =>
            {
                if (this.OnUserValueChange != null)
                    this.OnUserValueChange(value);
            });

            // Controls receive this input as their value access; the Any check only skips an empty
            // list.
            if ((ControlList != null) && ControlList.Items.Any())
                foreach (XmlElementDescriptor_Control control in ControlList.Items)
                    control.ValueAccess = this;
        }

        /// <summary>
        /// Records the type, then for each action calls DescriptorUtils.ValueTransferChainLinkNodes
        /// with the action and this input, and has the action build its own link with the same
        /// type.
        /// </summary>
        public void CreateDataTransferLink(System.Type dataType)
        {
            TransmissionDataType = dataType;

            if (ActionList != null && ActionList.Items.Count > 0)
                foreach (XmlElementDescriptor_Action action in ActionList.Items)
                {
                    DescriptorUtils.ValueTransferChainLinkNodes(action, this);
                    action.CreateDataTransferLink(dataType);
                }
        }

        //----------------------------------------------------------------------

        public void Validate()
        {
            // Resends the current UserValue, so it is subject to the same lock and access checks
            // as any set request.
            ValueSetRequest(UserValue);
        }

        public void Query()
        {
            // Goes through ValueQuery, so the lock and access-mode rules apply here as well.
            ValueQuery();
        }
    }
}
