/*
 * Reads the connector's icons from the assembly's BoxNetConnector.Properties.Resources table
 * through one shared ResourceManager.
 */
namespace BoxNetConnector.Properties
{
    /// <summary>
    /// The connector's icons, from BoxNetConnector.Properties.Resources.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("BoxNetConnector.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Icon icon
        {
            // Each read asks the manager again and casts the result; a missing entry comes back
            // null.
            get { return (System.Drawing.Icon)resourceMan.GetObject("icon"); }
        }

        internal static System.Drawing.Icon folder
        {
            get { return (System.Drawing.Icon)resourceMan.GetObject("folder"); }
        }
    }
}
