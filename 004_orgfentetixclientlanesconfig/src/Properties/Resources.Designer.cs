namespace org.fentetix.client.lanesconfig.Properties
{
    /// <summary>The part's images (Resources.resx), looked up by name.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>The cached ResourceManager of Resources.resx.</summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("org.fentetix.client.lanesconfig.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap tools_32_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tools_32_hot"); }
        }

        internal static System.Drawing.Bitmap winclose_32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("winclose_32"); }
        }

        internal static System.Drawing.Bitmap winok_32_hot
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("winok_32_hot"); }
        }
    }
}
