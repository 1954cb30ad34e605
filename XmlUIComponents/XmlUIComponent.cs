/*
 * A Windows Forms base control that binds to an XML element descriptor and, when that descriptor
 * implements IControlValueHandler, follows its value, user value and lock state. AddContent stores
 * the descriptor, subscribes to its value-access events and pushes the current values into the
 * overridable OnValueReceive, OnUserValueChange and OnLockStateChange hooks. ClearContent undoes
 * that wiring and tears down child components recursively. Events raised off the UI thread reach
 * the hooks through BeginInvoke. The protected Value* helpers send requests back to the
 * descriptor's value access and do nothing when no handler is bound.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using drameNia.Data;
using XmlDescriptors;
namespace XmlUIComponents
{
    public partial class XmlUIComponent : UserControl, IXmlUIComponentControl
    {
        /// <summary>
        /// Shared by all instances; while it is null, SetHint does nothing and GetHint returns an
        /// empty string.
        /// </summary>
        public static ToolTip ControlsToolTip;

        protected bool fMinimized;
        protected bool fHighlight;
        protected bool fSelected;
        /// <summary>
        /// fSelected is true only while fSelectable is true; SetSelectedState and
        /// SetSelectableState keep this rule.
        /// </summary>
        protected bool fSelectable;

        public delegate void ControlOnMinimizeMaximize(bool minimized);
        /// <summary>
        /// Called with the new minimized flag after every child in ChildControlsList has been
        /// updated.
        /// </summary>
        public ControlOnMinimizeMaximize OnMinimizeMaximize;
        public delegate void ControlOnSelect(bool state);
        /// <summary>
        /// Called only when the stored selection actually changes.
        /// </summary>
        public ControlOnSelect OnSelect;

        public XmlElementDescriptor ElementDescriptor { get; protected set; }
        /// <summary>
        /// Null unless the current ElementDescriptor implements IControlValueHandler, so the Value*
        /// helpers below do nothing for other descriptors or after ClearContent.
        /// </summary>
        protected IControlValueHandler ValueControlInterface
        {
            get
            {
                if (!(ElementDescriptor is IControlValueHandler))
                    return null;

                return (IControlValueHandler)ElementDescriptor;
            }
        }
        
        public bool Minimized
        {
            get { return fMinimized; }
            set
            { SetMinimizeState(value); }
        }     
        public bool Highlight
        {
            get { return fHighlight; }
            set
            { SetHighlightState(value); }
        }
        public bool Selected
        {
            get { return fSelected; }
            set
            { SetSelectedState(value); }
        }
        public bool Selectable
        {
            get { return fSelectable; }
            set
            { SetSelectableState(value); }
        }
        public virtual string Caption { get; set; }
        public virtual string Hint
        {
            get { return GetHint(); }
            set
            {
                SetHint(value);
            }
        }
        /// <summary>
        /// Filled by AddControl; SetMinimizeState cascades over it, and ClearContent removes,
        /// clears and disposes each entry.
        /// </summary>
        public List<XmlUIComponent> ChildControlsList = new List<XmlUIComponent>();

        private IXmlUserInterfaceComponentDataCommandPanel fDataControlPanel;
        public IXmlUserInterfaceComponentDataCommandPanel DataControlPanel
        {
            get { return fDataControlPanel; }
            set { SetDataCommandPanel(value); }
        }

        public XmlUIComponent()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Notifies even when the flag is unchanged; each child's Minimized setter recurses into
        /// its own children before this control raises OnMinimizeMaximize.
        /// </summary>
        protected virtual void SetMinimizeState(bool minimized)
        {
            fMinimized = minimized;

            foreach (XmlUIComponent child in ChildControlsList)
                child.Minimized = fMinimized;

            if (OnMinimizeMaximize != null)
                OnMinimizeMaximize(fMinimized);
        }
        /// <summary>
        /// The stored value is value AND fSelectable, e.g. Selected = true on a non-selectable
        /// control computes false, equals the current false and returns without raising OnSelect.
        /// </summary>
        protected virtual void SetSelectedState(bool value)
        {
            if (fSelected == (value && fSelectable))
                return;

            fSelected = value && fSelectable;

            if (OnSelect != null)
                OnSelect(value);
        }
        /// <summary>
        /// Turning selectability off deselects through the Selected setter, which raises
        /// OnSelect(false) only if the control was selected.
        /// </summary>
        protected virtual void SetSelectableState(bool value)
        {
            fSelectable = value;

            if (!fSelectable)
                Selected = false;
        }
        protected virtual void SetHighlightState(bool enable)
        {
            fHighlight = enable;
        }
        public virtual void AddContent(XmlElementDescriptor content)
        {
            ElementDescriptor = content;

            // Other descriptors are only stored; no events are attached and no hooks are called
            // for them.
            if (content is IControlValueHandler)
            {
                // The *Invoke wrappers are subscribed rather than the hooks, so events raised on
                // another thread are moved to the UI thread first.
                ValueControlInterface.ValueAccess.OnValueResponse += OnValueReceiveInvoke;
                ValueControlInterface.ValueAccess.OnUserValueChange += OnUserValueChangeInvoke;

                ValueControlInterface.ValueAccess.OnLockStateChange += OnLockStateChangeInvoke;

                //Initialization...

                OnValueReceive(((IControlValueHandler)content).ValueAccess.Value);
                OnUserValueChange(((IControlValueHandler)content).ValueAccess.UserValue);
                OnLockStateChange(((IControlValueHandler)content).ValueAccess.Locked);

            }
        }        
        /// <summary>
        /// The control is hidden during teardown and shown again at the end; the handlers removed
        /// here are the same wrappers AddContent attached.
        /// </summary>
        public virtual void ClearContent()
        {
            Hide();

            //Detach interface

            if ((ElementDescriptor != null) && (ValueControlInterface != null))
            {
                ValueControlInterface.ValueAccess.OnValueResponse -= OnValueReceiveInvoke;
                ValueControlInterface.ValueAccess.OnUserValueChange -= OnUserValueChangeInvoke;

                ValueControlInterface.ValueAccess.OnLockStateChange -= OnLockStateChangeInvoke;
            }

            //Remove and dispose the child controls

            if (ChildControlsList.Count > 0)
                foreach (XmlUIComponent c in ChildControlsList)
                {
                    // Each child is removed from Controls, cleared recursively (detaching its own
                    // handlers and children), then disposed; the list is emptied only after the
                    // loop, since it cannot change during foreach.
                    this.Controls.Remove(c);
                    c.ClearContent();
                    c.Dispose();
                }

            ChildControlsList.Clear();

            ElementDescriptor = null;

            Show();
        }

        /// <summary>
        /// Searches in a static mapping correspondence table using this object runtime data type and the element type
        /// as inputs to check if a given pair is compatible.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected bool IsElementDescriptorCompatible(XmlElementDescriptor element)
        {
            // A null element throws here, because GetType is called on it.
            return UIComponentsMapping.XmlDescriptorCompatibility.TypesAreCompatible(this.GetType(), element.GetType());
        }
        protected virtual void AddControl(XmlUIComponent control)
        {
            // Only records the child in ChildControlsList; it is not added to Controls here.
            if (control == null)
                throw new NullReferenceException(this.ToString() + @".AddControl called with a null reference parameter.");

            ChildControlsList.Add(control);
        }
        /// <summary>
        /// Null becomes an empty string; the hint is applied to this control, to each direct child,
        /// and to the children of a direct child whose class derives directly from Panel.
        /// </summary>
        protected virtual void SetHint(string value)
        {
            if (ControlsToolTip == null)
                return;

            if (value == null)
                value = string.Empty;

            ControlsToolTip.SetToolTip(this, value);

            //Sets hints for the all the controls hosted in this container

            if (this.Controls.Count > 0)
                foreach (Control c in this.Controls)
                {
                    ControlsToolTip.SetToolTip(c, value);

                    // BaseType is the immediate base, so a plain Panel (base ScrollableControl)
                    // does not match, and controls nested deeper get no hint.
                    if (c.GetType().BaseType == typeof(Panel))
                        if (c.Controls.Count > 0)
                            foreach (Control cc in c.Controls)
                            {
                                ControlsToolTip.SetToolTip(cc, value);
                            }
                }
        }
        /// <summary>
        /// Reads only the tooltip set on this control itself.
        /// </summary>
        protected virtual string GetHint()
        {
            if (ControlsToolTip == null)
                return string.Empty;

            return ControlsToolTip.GetToolTip(this);
        }
        /// <summary>
        /// When this control implements IXmlUserInterfaceComponentDataCommandManager, it is
        /// detached from the old panel before the field changes and attached to the new one;
        /// assigning null only detaches.
        /// </summary>
        protected virtual void SetDataCommandPanel(IXmlUserInterfaceComponentDataCommandPanel value)
        {
            if((fDataControlPanel != null) && (this is IXmlUserInterfaceComponentDataCommandManager))
                 fDataControlPanel.DetachInterface((IXmlUserInterfaceComponentDataCommandManager)this);

            fDataControlPanel = value;

            if ((fDataControlPanel != null) && (this is IXmlUserInterfaceComponentDataCommandManager))
                fDataControlPanel.AttachInterface((IXmlUserInterfaceComponentDataCommandManager)this);
        }
        /// <summary>
        /// BeginInvoke queues the call without waiting, so from another thread the hook runs later
        /// on the UI thread.
        /// </summary>
        private void OnValueReceiveInvoke(object value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ValueChangeHandler(OnValueReceive), new object[] { value });

                return;
            }

            OnValueReceive(value);
        }
        protected virtual void OnValueReceive(object value)
        {
        }
        private void OnUserValueChangeInvoke(object value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ValueChangeHandler(OnUserValueChange), new object[] { value });

                return;
            }

            OnUserValueChange(value);
        }
        protected virtual void OnUserValueChange(object value)
        {
        }
        private void OnLockStateChangeInvoke(bool value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StateChangeHandler(OnLockStateChange), new object[] { value });

                return;
            }

            OnLockStateChange(value);
        }
        /// <summary>
        /// Default behaviour: a locked value disables the whole control and its children.
        /// </summary>
        protected virtual void OnLockStateChange(bool state)
        {
            Enabled = !state;

            return;
        }
        
        protected virtual void ValueQuery()
        {
            if (ValueControlInterface != null)
                ValueControlInterface.ValueAccess.ValueQuery();
        }
        /// <summary>
        /// Goes through ValueSetRequest on the value access, while UserValueSet below assigns
        /// UserValue directly.
        /// </summary>
        protected virtual void ValueSet(object value)
        {
            if (ValueControlInterface != null)
                ValueControlInterface.ValueAccess.ValueSetRequest(value);
        }
        protected virtual void UserValueSet(object value)
        {
            if (ValueControlInterface != null)
                ValueControlInterface.ValueAccess.UserValue = value;
        }
        protected virtual void ValueEqualize()
        {
            if (ValueControlInterface != null)
                ValueControlInterface.ValueAccess.ValueEqualize();
        }
        protected virtual void ValueSetInitial()
        {
            if (ValueControlInterface != null)
                ValueControlInterface.ValueAccess.ValueSetInitial();
        }
        protected virtual void ValueUpdate()
        {
            if (ValueControlInterface != null)
                ValueControlInterface.ValueAccess.ValueUpdate();
        }
        
    }
}
