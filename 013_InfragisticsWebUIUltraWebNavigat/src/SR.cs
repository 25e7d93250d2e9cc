/*
 * Looks up strings by key in a resource table in the assembly that holds SR, through one shared
 * instance created on first use. Every GetString overload passes through to the
 * culture-and-arguments form.
 */
namespace Infragistics.WebUI.UltraWebNavigator {
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Globalization;
    using System.Threading;

    internal sealed class SR {

		static SR loader = null;
		ResourceManager resources = null;

        SR() {
			String resPath = "Infragistics.WebUI.UltraWebNavigator.Strings";
 			resources = new ResourceManager(resPath, GetType().Assembly);
        }

        /// <summary>
        /// The lock on the SR type plus the inner null test keeps two threads that both saw null
        /// from building two loaders.
        /// </summary>
        private static SR GetLoader() {
            if (loader == null) {
                Type type = typeof(SR);
			    Monitor.Enter(type);
                try {
                    if (loader == null) {
                        loader = new SR();
                    }		
                }
                finally {
                    Monitor.Exit(type);
                }
            }
            return loader;
        }

		public static string GetString(string name) {
			return GetString(null, name);
		}

		public static string GetString(string name, params object[] args) {
			return GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name) {
			return GetString(culture, name, null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args) {
			SR sys = GetLoader();
			if (sys == null)
				return null;

			String s = sys.resources.GetString(name, culture);
			// Formatting runs only when a string was found and at least one argument was given; a
			// missing key returns the key itself, so GetString("X", 1) yields "X" when no resource
			// X exists.
			if (args != null && args.Length > 0 && s != null)
				return String.Format(s, args);
			else if(s == null)
				return name;
			return s;
		}
    }
}
