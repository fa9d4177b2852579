/*
 * Holds a connector's id, name, description, generic flag and icon as one plain record;
 * Entry.GetConnectorTypes fills one per available connector, so callers can list connector types
 * without holding the connector objects.
 */
using System.Drawing;

namespace CloudUploaderManager
{
    public class ConnectorTpype
    {
        private string _id;

        private string _name;

        private string _description;

        private bool _generic;

        private Icon _icon;

        /// <summary>
        /// Stores the arguments as given, with no checks; any value, null included, is accepted and
        /// can be replaced later through the setters.
        /// </summary>
        public ConnectorTpype(string id, string name, string description, bool generic, Icon icon)
        {
            _name = name;
            _id = id;
            _description = description;
            _icon = icon;
            _generic = generic;
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public bool Generic
        {
            get { return _generic; }
            set { _generic = value; }
        }

        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
    }

}
