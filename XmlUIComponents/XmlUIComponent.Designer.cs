namespace XmlUIComponents
{
    partial class XmlUIComponent
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // XmlUIComponent
            // 
            this.Name = "XmlUIComponent";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
