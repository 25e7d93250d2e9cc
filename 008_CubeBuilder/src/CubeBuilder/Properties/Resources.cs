/*
 * Lazily creates one ResourceManager for the base name CubeBuilder.Properties.Resources in this
 * assembly and reads the NewTableFromSQL image through it, cast to Bitmap; GetObject yields null
 * when the resource is absent.
 */
namespace CubeBuilder.Properties
{
    //typed access to Properties/Resources.resx
    internal static class Resources
    {
        private static System.Resources.ResourceManager s_resourceManager;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (s_resourceManager == null)
                    s_resourceManager = new System.Resources.ResourceManager("CubeBuilder.Properties.Resources", typeof(Resources).Assembly);
                return s_resourceManager;
            }
        }

        internal static System.Drawing.Bitmap NewTableFromSQL
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NewTableFromSQL"); }
        }
    }
}
