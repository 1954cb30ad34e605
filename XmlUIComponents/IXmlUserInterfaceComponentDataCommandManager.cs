using System;

namespace XmlUIComponents
{
    /// <summary>
    /// Handlers use the EventHandler signature so they can be attached directly to control events.
    /// </summary>
    public interface IXmlUserInterfaceComponentDataCommandManager
    {
        void Set(object sender, EventArgs e); //tells the current data value from the source(memory) to the target(io).
        void SetInitial(object sender, EventArgs e);
        void Query(object sender, EventArgs e);//Takes the data value from the source(io) and tells it to the target (memory).
        void Equal(object sender, EventArgs e);
        void Update(object sender, EventArgs e);
    }
}
