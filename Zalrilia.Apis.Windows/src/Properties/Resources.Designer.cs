namespace Zalrilia.Apis.Properties
{
    /// <summary>
    /// Strongly typed access to Properties\Resources.resx (manifest name Zalrilia.Apis.Properties.Resources).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Zalrilia.Apis.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>A blank 16x16 placeholder image.</summary>
        internal static global::System.Drawing.Bitmap Blank
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Blank", Culture); }
        }
    }
}
