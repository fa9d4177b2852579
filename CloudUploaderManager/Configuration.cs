/*
 * Holds the settings exposed through CloudUploaderBase.IConfiguration: four directory paths, an
 * owner window, two product strings and a list of destination names. Each value can be read and
 * written freely, with no checks on what is assigned.
 */
namespace CloudUploaderManager
{
    public class Configuration : CloudUploaderBase.IConfiguration
    {
        string _appDir;
        string _destinationDir;
        string _jobsDir;
        string _pluginsDir;
        System.Windows.Forms.IWin32Window _parentWnd;

        System.Collections.Generic.List<string> _destinationNames;

        string _productKey;
        string _productCat;


        public Configuration()
        {
            // The list starts out empty rather than null, so AvailableDestinations can be read and
            // added to before anything is assigned to it.
            _destinationNames = new System.Collections.Generic.List<string>();
        }

        public string AppDir
        {
            get { return _appDir; }
            set { _appDir = value; }
        }

        public string DestinationDir
        {
            get { return _destinationDir; }
            set { _destinationDir = value; }
        }

        public string JobsDir
        {
            get { return _jobsDir; }
            set { _jobsDir = value; }
        }

        public string PluginsDir
        {
            get { return _pluginsDir; }
            set { _pluginsDir = value; }
        }

        public System.Windows.Forms.IWin32Window ParentWnd
        {
            get { return _parentWnd; }
            set { _parentWnd = value; }
        }

        public string ProductKey
        {
            get { return _productKey; }
            set { _productKey = value; }
        }

        public string ProductCatalog
        {
            get { return _productCat; }
            set { _productCat = value; }
        }

        public System.Collections.Generic.List<string> AvailableDestinations
        {
            get { return this._destinationNames; }
            // The setter swaps the reference and does not copy the items. A list taken earlier
            // from the getter is no longer the one this object returns, and assigning null brings
            // back the null that the constructor avoids.
            set { this._destinationNames = value; }
        }
    }
}
