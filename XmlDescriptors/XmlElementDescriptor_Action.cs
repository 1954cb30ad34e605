/*
 * Describes one XML action element that reads or writes a device value through a communication
 * socket, as a register (address plus mask and shift), an indexed register, or a named variable.
 * The string attributes are stored in generic attribute holders that also expose typed values.
 * CreateDataTransferLink wires OnValueQuery and OnValueSetRequest to the handlers for ActionType;
 * ValueQuery and ValueSetRequest then send entries through ComInterface. Inbound entries reach
 * OnVarsReceive, hooked in the constructor, which filters by name, address or index list, extracts
 * bits and raises OnValueResponse. Handler lists are kept so that assigning a new ComInterface
 * moves every hook over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using drameNia.Data;
using XmlDefinitions = XmlDescriptors.XmlDefinitions;

namespace XmlDescriptors
{
    [Serializable]
    public class XmlElementDescriptor_Action : XmlElementDescriptor, IDataSocketLink, IDataTransferChain
    {
        // public properties
		
        [XmlAttribute("address")]
        public string RegisterAddressValueDescription
        {
            // The serializer reads and writes this string; the typed RegisterAddress reads the
            // same holder.
            get { return this.RegisterAddressAttr.ValueDescription; }
            set { this.RegisterAddressAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public uint RegisterAddress
        {
            get { return this.RegisterAddressAttr.Value; }
            set { this.RegisterAddressAttr.Value = value; }
        }

        [XmlAttribute("mask")]
        public string BitMaskValueDescription
        {
            get { return this.BitMaskAttr.ValueDescription; }
            set { this.BitMaskAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public uint BitMask
        {
            get { return this.BitMaskAttr.Value; }
            set { this.BitMaskAttr.Value = value; }
        }

        [XmlAttribute("shift")]
        public string BitShiftValueDescription
        {
            get { return this.BitShiftAttr.ValueDescription; }
            set { this.BitShiftAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public int BitShift
        {
            get { return this.BitShiftAttr.Value; }
            set { this.BitShiftAttr.Value = value; }
        }

        [XmlAttribute("write")]
        public string RequestStringValueDescription
        {
            get { return this.RequestStringAttr.ValueDescription; }
            set { this.RequestStringAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public string RequestString
        {
            get { return this.RequestStringAttr.Value; }
            set { this.RequestStringAttr.Value = value; }
        }
		
		[XmlAttribute("read")]
        public string ResponseStringValueDescription
        {
            get { return this.ResponseStringAttr.ValueDescription; }
            set { this.ResponseStringAttr.ValueDescription = value; }
        }

        [XmlIgnore]
        public string ResponseString
        {
            get { return this.ResponseStringAttr.Value; }
            set { this.ResponseStringAttr.Value = value; }
        }

		/// <summary>
		/// ActionType selects the handler set used by CreateDataTransferLink and OnVarsReceive; any
		/// other value links nothing and ignores inbound data.
		/// </summary>
		[XmlAttribute("class")]
		public XmlDefinitions.Enumerators.ActionType ActionType;
		
		/// <summary>
		/// When true, register writes send a reset-mask entry and a set-data entry instead of a
		/// single plain data entry.
		/// </summary>
		[XmlAttribute("flushbits")]
        public bool FlushBits;

        // private fields

        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<uint> RegisterAddressAttr =
            new XmlElementDescriptor_GenericAttribute<uint>();
        /// <summary>
        /// Only the mask holder is created with the HexFormat option.
        /// </summary>
        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<uint> BitMaskAttr =
            new XmlElementDescriptor_GenericAttribute<uint>(XmlDefinitions.Enumerators.AttributeOptions.HexFormat);
        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<int> BitShiftAttr =
            new XmlElementDescriptor_GenericAttribute<int>();
        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<string> RequestStringAttr =
            new XmlElementDescriptor_GenericAttribute<string>();
        [XmlIgnore]
        private XmlElementDescriptor_GenericAttribute<string> ResponseStringAttr =
            new XmlElementDescriptor_GenericAttribute<string>();
        /// <summary>
        /// GetIndexList on this element is sent with indexed and variable entries and compared with
        /// the index list of inbound entries.
        /// </summary>
        [XmlElement("index_list", typeof(XmlElementDescriptor_IndexList), IsNullable = false)]
        public XmlElementDescriptor_IndexList IndexList = new XmlElementDescriptor_IndexList();
        /// <summary>
        /// Sends cast this to IVarsCom without a check, so it must implement IVarsCom; hooks cast
        /// to IDataCom or IVarsCom inside try blocks that swallow a failed cast.
        /// </summary>
        [XmlIgnore]
        protected IDataSocket fComInterface;
        /// <summary>
        /// Set by an address entry and compared on the next data entry, so a reply is matched only
        /// when its address entry arrives before the data.
        /// </summary>
        [XmlIgnore]
        private uint fLastReceivedAddress;

        /// <summary>
        /// The lists record every hooked handler even while no interface is set, so SetComInterface
        /// can hook all of them again later.
        /// </summary>
        [XmlIgnore]
        private List<DataReceiveHandler> fDataHandlersList = new List<DataReceiveHandler>();
        [XmlIgnore]
        private List<VarsReceiveHandler> fVarsHandlersList = new List<VarsReceiveHandler>();

        // class constructors
		
        public XmlElementDescriptor_Action() : base()
        {
            // A mask of 0 means no mask in the shift arithmetic of the receive and set methods.
            this.BitMask = 0;
            this.BitShift = 0;
            // OnVarsReceive is recorded before any interface exists and is attached when
            // ComInterface is first set.
            this.HookVarsHandler(this.OnVarsReceive);
        }

        // private methods

        private void SetComInterface(IDataSocket comInterface)
        {
            // Copies are taken because UnhookAllHandlers clears both lists; an empty list yields
            // null and nothing is hooked again.
            List<VarsReceiveHandler> varsHandlersList = (fVarsHandlersList.Count > 0 ? fVarsHandlersList.ToList() : null);
            List<DataReceiveHandler> dataHandlersList = (fDataHandlersList.Count > 0 ? fDataHandlersList.ToList() : null);
            this.UnhookAllHandlers();

            this.fComInterface = comInterface;
            // With a null interface the handlers are only recorded again, so a later interface
            // gets all of them, including OnVarsReceive.
            if (dataHandlersList != null)
                foreach (DataReceiveHandler handler in dataHandlersList)
                    this.HookDataHandler(handler);
            if (varsHandlersList != null)
                foreach (VarsReceiveHandler handler in varsHandlersList)
                    this.HookVarsHandler(handler);
        }

        // handling inbound data methods

        public void HookDataHandler(DataReceiveHandler dataHandler)
        {
            // Delegates compare equal by target and method, so hooking the same method of the same
            // instance twice is ignored.
            if (fDataHandlersList.Contains(dataHandler) == false)
            {
                fDataHandlersList.Add(dataHandler);
                // The event gets a new delegate over handler.Invoke; UnhookAllHandlers builds an
                // equal one from the same stored handler, so the removal matches.
                if (this.fComInterface != null)
                    try { ((IDataCom)fComInterface).OnDataReceive += dataHandler.Invoke; } catch { }
            }
        }

        // handling inbound vars methods

        public void HookVarsHandler(VarsReceiveHandler varsHandler)
        {
            if (fVarsHandlersList.Contains(varsHandler) == false)
            {
                fVarsHandlersList.Add(varsHandler);
                if (this.fComInterface != null)
                    try { ((IVarsCom)fComInterface).OnVarReceive += varsHandler.Invoke; } catch { }
            }
        }

        // events

        public event ValueChangeHandler OnValueSetRequest;
        public event ValueChangeHandler OnValueResponse;
        public event ValueRequestHandler OnValueQuery;

        // property methods

        [XmlIgnore]
        public IDataSocket ComInterface
        {
            get { return this.fComInterface; }
            set { this.SetComInterface(value); }
        }

        [XmlIgnore]
        public System.Type TransmissionDataType { get; private set; }

        // link creation methods

        public void CreateDataTransferLink(System.Type dataType)
        {
            // Must be uint or string, or OnVarsReceive drops every inbound entry.
            this.TransmissionDataType = dataType;
			// Handlers are added with +=, so each call adds another copy and each query or set
			// would then send once per copy; call this once per instance.
			switch (this.ActionType)
			{
				case XmlDefinitions.Enumerators.ActionType.Register: { this.OnValueQuery += ActionQueryRegister; this.OnValueSetRequest += ActionSetRegister; break; }
				case XmlDefinitions.Enumerators.ActionType.IndexedRegister: { this.OnValueQuery += ActionQueryIndexedRegister; this.OnValueSetRequest += ActionSetIndexedRegister; break; }
				case XmlDefinitions.Enumerators.ActionType.Variable: { this.OnValueQuery += ActionQueryVariable; this.OnValueSetRequest += ActionSetVariable; break; }
				default: { break; }
			}
        }

        // action methods

		public void ValueSetRequest(object value)
		{
			// Until CreateDataTransferLink has run, these three methods do nothing.
			if (this.OnValueSetRequest != null)
				this.OnValueSetRequest(value);
		}
        public void ValueResponse(object value)
        {
            if (this.OnValueResponse != null)
                this.OnValueResponse(value);
        }
        public void ValueQuery()
        {
            if (this.OnValueQuery != null)
                this.OnValueQuery();
        }

		// data handling methods

        private void OnVarsReceive(VarsEntry entry)
        {
            // Nothing flows in before CreateDataTransferLink sets TransmissionDataType to uint or
            // string.
            if (this.TransmissionDataType != typeof(uint) && this.TransmissionDataType != typeof(string))
                return;

			switch (this.ActionType)
			{
				case XmlDefinitions.Enumerators.ActionType.Register: { ActionReceiveRegister(entry); break; }
				case XmlDefinitions.Enumerators.ActionType.IndexedRegister: { ActionReceiveIndexedRegister(entry); break; }
				case XmlDefinitions.Enumerators.ActionType.Variable: { ActionReceiveVariable(entry); break; }
				default: { break; }
			}
        }
		private void ActionReceiveRegister(VarsEntry entry)
		{
			if (entry.Value == null)
				return;

			// Address and data arrive as separate entries; the address is remembered so a later
			// data entry is passed on only if it belongs to RegisterAddress. Value must be a boxed
			// uint, since the unboxing cast throws otherwise.
			if (entry.Name == XmlDefinitions.General.DebugAddressRxStr)
                this.fLastReceivedAddress = (uint)entry.Value;
			
            else if (entry.Name == XmlDefinitions.General.DebugDataRxStr)
            {
                if (this.fLastReceivedAddress != this.RegisterAddress)
                    return;
                // Example: value 0xABCD, mask 0xF0, shift 4 gives (0xABCD & 0xF0) >> 4 = 0xC; with
                // mask 0 it gives 0xABCD >> 4 = 0xABC.
                this.ValueResponse(this.BitMask == 0 ? (((uint)entry.Value) >> this.BitShift) : (((uint)entry.Value & this.BitMask) >> this.BitShift));
            }
		}
		private void ActionReceiveIndexedRegister(VarsEntry entry)
		{
            if (entry.Value == null)
				return;
			if (entry.Name != XmlDefinitions.General.DebugDataStrIndexed)
				return;

            uint[] requestIndexList = this.IndexList.GetIndexList();
            // Exactly one side having an index list rejects the entry, both null accept it, and
            // two lists must match element by element in order.
            if ((requestIndexList == null) ^ (entry.IndexList == null))
                return;
            else if (entry.IndexList != null && requestIndexList != null && !entry.IndexList.SequenceEqual(requestIndexList))
                return;

            this.ValueResponse(this.BitMask == 0 ? (((uint)entry.Value) >> this.BitShift) : (((uint)entry.Value & this.BitMask) >> this.BitShift));
		}
        private void ActionReceiveVariable(VarsEntry entry)
        {
            if (entry.Value == null)
                return;
            // Inbound variables are matched on ResponseString (the read attribute), while sends
            // and queries use RequestString.
            if (entry.Name != this.ResponseString)
                return;

            uint[] requestIndexList = this.IndexList.GetIndexList();
            if ((requestIndexList == null) ^ (entry.IndexList == null))
                return;
            else if (entry.IndexList != null && requestIndexList != null && !entry.IndexList.SequenceEqual(requestIndexList))
                return;

            // Variable values are passed on unchanged, with no mask or shift.
            this.ValueResponse(entry.Value);
        }

		private void ActionSetRegister(object value)
        {
            // value must not be null; only uint and string are acted on and any other type is
            // ignored.
            if (value.GetType() == typeof(uint))
            {
                if (this.FlushBits == true)
                {
                    VarsEntry addrEntry = new VarsEntry(XmlDefinitions.General.DebugAddressTxStr, null, this.RegisterAddress);
                    VarsEntry maskEntry = new VarsEntry(XmlDefinitions.General.BitFieldReset, null, 0);
                    VarsEntry dataEntry = new VarsEntry(XmlDefinitions.General.BitFieldSet, null, 0);
                    // Example: shift 4 gives -1 << 4 = 0xFFFFFFF0 as the mask; with BitMask 0xF0
                    // it becomes 0xFFFFFFF0 & 0xF0 = 0xF0.
                    maskEntry.Value = (uint)(this.BitMask == 0 ? -1 << this.BitShift : (-1 << this.BitShift) & this.BitMask);
                    // Example: value 3, shift 4, mask 0xF0 gives 0x30; value 0x1F gives 0x1F0 &
                    // 0xF0 = 0xF0, so bits outside the mask are dropped.
                    dataEntry.Value = this.BitMask == 0 ? (uint)value << this.BitShift : ((uint)value << this.BitShift) & this.BitMask;
                    if (this.fComInterface != null)
                        ((IVarsCom)this.fComInterface).VarsSend(new VarsEntryGroup(addrEntry, maskEntry, dataEntry));
                }
                else
                {
                    // Without FlushBits the address and shifted data go out together in one group.
                    VarsEntry addrEntry = new VarsEntry(XmlDefinitions.General.DebugAddressTxStr, null, this.RegisterAddress);
                    VarsEntry dataEntry = new VarsEntry(XmlDefinitions.General.DebugDataTxStr, null, 0);
                    dataEntry.Value = this.BitMask == 0 ? (uint)value << this.BitShift : ((uint)value << this.BitShift) & this.BitMask;
                    if (this.fComInterface != null)
                        ((IVarsCom)this.fComInterface).VarsSend(new VarsEntryGroup(addrEntry, dataEntry));
                }
            }
            else if(value.GetType() == typeof(string))
            {
                // Each character is sent as its UTF-16 code in its own group with the address,
                // then a closing 0; a null or empty string sends only the 0. No mask or shift is
                // applied.
                if (this.fComInterface != null)
                {
                    VarsEntry addrEntry = new VarsEntry(XmlDefinitions.General.DebugAddressTxStr, null, this.RegisterAddress);
                    VarsEntry dataEntry = new VarsEntry(XmlDefinitions.General.DebugDataTxStr, null, 0);
                    if(!string.IsNullOrEmpty((string)value))
                        foreach (char chr in (string)value)
                        {
                            dataEntry.Value = (uint)chr;
                            ((IVarsCom)this.fComInterface).VarsSend(new VarsEntryGroup(addrEntry, dataEntry));
                        }
                    dataEntry.Value = 0;
                    ((IVarsCom)this.fComInterface).VarsSend(new VarsEntryGroup(addrEntry, dataEntry));
                }
            }
        }
		private void ActionSetIndexedRegister(object value)
        {
            if (value.GetType() == typeof(uint))
            {
                if (this.FlushBits == true)
                {
                    // Same mask and data arithmetic as ActionSetRegister, but there is no address
                    // entry; each entry carries the index list, and reset and set go out as two
                    // separate sends.
                    uint mask = (uint)(this.BitMask == 0 ? -1 << this.BitShift : (-1 << this.BitShift) & this.BitMask);
                    uint data = this.BitMask == 0 ? (uint)value << this.BitShift : ((uint)value << this.BitShift) & this.BitMask;

                    if( this.fComInterface != null )
                    {
                        ((IVarsCom)this.fComInterface).VarsSend(new VarsEntry(XmlDefinitions.General.BitFieldResetIndexed, this.IndexList.GetIndexList(), mask));
                        ((IVarsCom)this.fComInterface).VarsSend(new VarsEntry(XmlDefinitions.General.BitFieldSetIndexed, this.IndexList.GetIndexList(), data));
                    }
                }
                else
                {
                    uint data = this.BitMask == 0 ? (uint)value << this.BitShift : ((uint)value << this.BitShift) & this.BitMask;

                    if (this.fComInterface != null)
                        ((IVarsCom)this.fComInterface).VarsSend(new VarsEntry(XmlDefinitions.General.DebugDataStrIndexed, this.IndexList.GetIndexList(), data ));
                }
            }
            else if (value.GetType() == typeof(string))
            {
                if (this.fComInterface != null)
                {
                    // Same per-character sending with a closing 0 as the register case, each entry
                    // tagged with the index list instead of an address.
                    if(!string.IsNullOrEmpty((string)value)) 
                        foreach (char chr in (string)value)
                            ((IVarsCom)this.fComInterface).VarsSend(new VarsEntry(XmlDefinitions.General.DebugDataStrIndexed, this.IndexList.GetIndexList(),  (uint)chr ));
                    ((IVarsCom)this.fComInterface).VarsSend(new VarsEntry(XmlDefinitions.General.DebugDataStrIndexed, this.IndexList.GetIndexList(), 0)); 
                }
            }
        }
        private void ActionSetVariable(object value)
        {
            // Both branches send the value unchanged under RequestString with the index list;
            // other types are dropped.
            if (value.GetType() == typeof(uint))
            {
                if (this.fComInterface != null)
                    ((IVarsCom)this.fComInterface).VarsSend(new VarsEntry(this.RequestString, this.IndexList.GetIndexList(), value));
            }
            else if (value.GetType() == typeof(string))
            {
                if (this.fComInterface != null)
                    ((IVarsCom)this.fComInterface).VarsSend(new VarsEntry(this.RequestString, this.IndexList.GetIndexList(), value));
            } 
        }

		/// <summary>
		/// A register query sends the address under the query name with VarsSend; the reply comes
		/// back through ActionReceiveRegister.
		/// </summary>
		private void ActionQueryRegister()
        {
            if (this.fComInterface != null)
				((IVarsCom)this.fComInterface).VarsSend(new VarsEntry(XmlDefinitions.General.DebugAddressTxStrQuery, null, this.RegisterAddress));
        }
        /// <summary>
        /// Indexed and variable queries use VarsQuery with a value of 0; replies are matched by
        /// index list in OnVarsReceive.
        /// </summary>
        private void ActionQueryIndexedRegister()
        {
            if (this.fComInterface != null)
				((IVarsCom)this.fComInterface).VarsQuery(new VarsEntry(XmlDefinitions.General.DebugDataStrIndexed, this.IndexList.GetIndexList(), 0));
        }
        private void ActionQueryVariable()
        {
            if (this.fComInterface != null)
				((IVarsCom)this.fComInterface).VarsQuery(new VarsEntry(this.RequestString, this.IndexList.GetIndexList(), 0));
        }

        // overridden methods

        protected override void OnBeforeDispose()
        {
            base.OnBeforeDispose();
            // Going through the property runs SetComInterface with null, which unhooks every
            // handler from the interface.
            this.ComInterface = null;
        }

        /// <summary>
        /// Detaches from the current interface if there is one, then clears both lists in any case;
        /// after a direct call even OnVarsReceive is no longer recorded, so inbound data stops
        /// until it is hooked again.
        /// </summary>
        protected void UnhookAllHandlers()
        {
            if (this.fComInterface != null)
            {
                if (fDataHandlersList.Count > 0)
                    foreach (DataReceiveHandler handler in fDataHandlersList)
                        try { ((IDataCom)fComInterface).OnDataReceive -= handler.Invoke; } catch { }
                if (fVarsHandlersList.Count > 0)
                    foreach (VarsReceiveHandler handler in fVarsHandlersList)
                        try { ((IVarsCom)fComInterface).OnVarReceive -= handler.Invoke; } catch { }
            }
            fVarsHandlersList.Clear();
            fDataHandlersList.Clear();
        }
    }

    /// <summary>
    /// Collects action elements: each XML action element deserializes as
    /// XmlElementDescriptor_Action into the base-typed Items list.
    /// </summary>
    [Serializable]
    public class XmlElementDescriptor_ActionList : XmlElementDescriptor
    {
        // fields

        [XmlElement("action", typeof(XmlElementDescriptor_Action), IsNullable = false)]
        public List<XmlElementDescriptor> Items = new List<XmlElementDescriptor>();

        // constructor

        public XmlElementDescriptor_ActionList() : base()
        {
        }
    }
}
