// The add-in's images (Resources.resx: blank placeholders), read by name like a designer-generated resource class.
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace EldaRex.Designer.Properties
{
    /// <summary>
    /// Gives typed access to the bitmaps stored under this resource base name. Each property looks
    /// up its image again, by name, on every read.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first use and reused for every later lookup.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("EldaRex.Designer.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// When null, GetObject uses the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        private static Bitmap Get(string name)
        {
            // A missing name returns null. A name mapped to something other than a Bitmap makes
            // the cast throw InvalidCastException.
            return (Bitmap)ResourceManager.GetObject(name, Culture);
        }

        /// <summary>
        /// Each name string must match its resource key exactly, including case, for example
        /// document_connection.
        /// </summary>
        internal static Bitmap Folder4 { get { return Get("Folder4"); } }
        internal static Bitmap ExcelIcon { get { return Get("ExcelIcon"); } }
        internal static Bitmap document_connection { get { return Get("document_connection"); } }
        internal static Bitmap CubeSmall2 { get { return Get("CubeSmall2"); } }
        internal static Bitmap CubeSmall { get { return Get("CubeSmall"); } }
        internal static Bitmap data { get { return Get("data"); } }
        internal static Bitmap delete2 { get { return Get("delete2"); } }
        internal static Bitmap delete3 { get { return Get("delete3"); } }
        internal static Bitmap Edit2 { get { return Get("Edit2"); } }
        internal static Bitmap gear { get { return Get("gear"); } }
        internal static Bitmap Group { get { return Get("Group"); } }
        internal static Bitmap key1 { get { return Get("key1"); } }
        internal static Bitmap refresh3 { get { return Get("refresh3"); } }
        internal static Bitmap environment_view { get { return Get("environment_view"); } }
    }
}
