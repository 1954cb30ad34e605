namespace UIComponents.Properties {
    /// <summary>
    /// Resources of the panels. The refresh button art is missing, so its image is a blank
    /// placeholder: a transparent 16x16 bitmap.
    /// </summary>
    internal class Resources {
        internal static System.Drawing.Bitmap btn_refresh_green_16_16 {
            get { return new System.Drawing.Bitmap( 16, 16 ); }
        }
    }
}
