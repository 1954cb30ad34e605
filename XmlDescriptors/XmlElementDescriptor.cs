using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace XmlDescriptors
{
  #region XmlElementDescriptor: abstract class

  /// <summary>
  /// Base class for all serializable XML item objects
  /// </summary>
  [Serializable]
  public abstract class XmlElementDescriptor : IDisposable
  {
    /// <summary>
    /// indicates that the object is currently being disposed
    /// </summary>
    [XmlIgnore]
    protected bool IsDisposing = false;

    protected delegate void StructureOperationDelegate(XmlElementDescriptor targetobj);

    /// <summary>
    /// Performs a given operation on all references to
    /// <see cref="XmlElementDescriptor">XmlElementDescriptor</see>
    /// objects in a deep-style traverse through the object structure.
    /// </summary>
    /// <param name="dlg">delegate to call</param>
    /// <param name="applyToChildren">indicates whether the delegate should also be called on referenced child objects.</param>
    /// <param name="objectStack">a stack to keep track of objects that have already been called in the structure (prevents endless loops).</param>
    protected void StructureApplyOperation(
      StructureOperationDelegate dlg, 
      bool applyToChildren, 
      Stack<object> objectStack)
    {
      // A null delegate makes the walk a no-op. The delegate is never called on this object
      // itself, only on objects it references.
      if (dlg == null)
        return;

      // go through all fields using reflection
      foreach (FieldInfo fieldInfo in GetType().GetFields(
        BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
      {
        // get the value of the current field
        object value = fieldInfo.GetValue(this);

        // we're looking for objects that are derived from XmlElementDescriptor
        if (value != null)
        {
          // check if it's a reference to a XmlElementDescriptor...
          if (value is XmlElementDescriptor)
          {
            // ... and process the child reference first...
            if (applyToChildren && !objectStack.Contains(value))
            {
              // The stack holds only the current path, so an object reached again through a
              // different path is walked again. The starting object is never pushed, so a
              // reference back to it is followed once.
              objectStack.Push(value);
              ((XmlElementDescriptor)value).StructureApplyOperation(dlg, applyToChildren, objectStack);
              // Popping after the recursion keeps the stack equal to the current path.
              objectStack.Pop();
            }

            // ... then call the delegate for this object
            dlg((XmlElementDescriptor)value);
          }
                else if (value is List<XmlElementDescriptor>)
                {
                    // Only fields of exactly this list type match. Lists of derived types and
                    // arrays are not walked.
                    foreach (XmlElementDescriptor desc in (List<XmlElementDescriptor>)value)
                    {
                        // skip null entries in the list
                        if (desc != null)
                        {
                            if (applyToChildren && !objectStack.Contains(desc))
                            {
                                objectStack.Push(desc);
                                desc.StructureApplyOperation(dlg, applyToChildren, objectStack);
                                objectStack.Pop();
                            }
                            dlg(desc);
                        }                       
                    }
                }
        }
      }
    }


    /// <summary>
    /// Performs a deep-style traverse of the object structure tree and checks
    /// all fields (and child fields) that support the
    /// <see cref="IAttributeLink">IAttributeLink</see> interface against 
    /// the given <see cref="IValueContainerList">IValueContainerList</see>
    /// (and child lists).
    /// If the <see cref="IAttributeLink">IAttributeLink</see> object has a
    /// valid reference to an <see cref="IValueContainer">IValueContainer</see>
    /// object in the container list, the current field will be assigned to
    /// that object.
    /// </summary>
    /// <param name="paramList">container list to link to</param>
    /// <param name="applyToChildren">specifies if the process will be performed on all referenced subobjects as well</param>
    public void LinkToParameters(IValueContainerList paramList, bool applyToChildren)
    {
      StructureApplyOperation(delegate(XmlElementDescriptor desc)
      {
        if (desc is IAttributeLink)
          ((IAttributeLink)desc).LinkTo(paramList);
      }, applyToChildren, new Stack<object>());
    }

    /// <summary>
    /// This always walks all descendants. A null socket is assigned just like any other value.
    /// </summary>
    public void LinkToComInterface(drameNia.Data.IDataSocket dataSocket)
    {
        StructureApplyOperation(delegate(XmlElementDescriptor desc)
        {
            if (desc is IDataSocketLink)
                ((IDataSocketLink)desc).ComInterface = dataSocket;
        }, true, new Stack<object>());
    }


    #region IDisposable Members

    /// <summary>
    /// Releases all resources used by this object along with all child objects..
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      // After an explicit Dispose, the finalizer no longer runs.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases unused resources.
    /// </summary>
    /// <param name="disposing">Regular dispose operation or finalizer call.</param>
    protected virtual void Dispose(bool disposing)
    {
      // This guard makes OnBeforeDispose run at most once across repeated Dispose calls and the
      // finalizer.
      if (!IsDisposing)
      {
        // call OnBeforeDispose() first, then mark the object as disposing
        this.OnBeforeDispose();

        // The flag is set after the hook, so the hook still sees IsDisposing as false.
        this.IsDisposing = true;
      }
    }

    /// <summary>
    /// Will be called at the beginning of the dispose process when the element is being destroyed.
    /// </summary>
    protected virtual void OnBeforeDispose()
    { }

    /// <summary>
    /// Finalizer
    /// </summary>
    ~XmlElementDescriptor()
    {
      // The hook also runs on this path, with no indication that it came from the finalizer.
      Dispose(false);
    }

    #endregion
  }

  #endregion
}
