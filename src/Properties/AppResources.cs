/*
 * Gives typed access to a resource set embedded in the assembly: the ResourceManager is built on
 * first use and kept in a static field, and Culture sets the culture used for lookups.
 */
namespace App
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class AppResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal AppResources()
        {
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("DataMatch.Properties.Resources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// A null culture makes lookups use the current UI culture.
        /// </summary>
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static byte[] EmptyDatabase
        {
            get
            {
                // Returns null when the resource is missing; a value that is not a byte array
                // makes the cast throw.
                object obj = ResourceManager.GetObject(Localizer.C("DM_DFN_BASIC"), resourceCulture);
                return (byte[]) obj;
            }
        }
    }
}
