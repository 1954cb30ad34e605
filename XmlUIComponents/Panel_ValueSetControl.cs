namespace XmlUIComponents
{
    /// <summary>
    /// Placeholder of the block list's value panel; the container keeps it hidden.
    /// </summary>
    public class Panel_ValueSetControl : XmlUIComponent
    {
    }
}
