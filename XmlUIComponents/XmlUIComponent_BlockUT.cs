namespace XmlUIComponents
{
    /// <summary>
    /// Block of a test or auxiliary block descriptor: the block header and layout of
    /// XmlUIComponent_Block with one XmlUIComponent_InputUT row per input.
    /// </summary>
    public class XmlUIComponent_BlockUT : XmlUIComponent_Block
    {
        protected override XmlUIComponent CreateInputComponent()
        {
            return new XmlUIComponent_InputUT();
        }
    }
}
