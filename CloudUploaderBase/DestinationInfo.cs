/*
 * Reads and writes a destination's name, ID and connector ID as string values in the General
 * section of a ScriptIO file.
 */
using System;

namespace CloudUploaderBase
{
    public class DestinationInfo
    {
        private String _name;
        public String Name 
        {
            get { return _name; }
            set { _name = value; }
        }
        private String _id;
        public String ID
        {
            get { return _id; }
            set { _id = value; }
        }
        private String _connectorId;
        public String ConnectorID
        {
            get { return _connectorId; }
            set { _connectorId = value; }
        }

        /// <summary>
        /// Returns false only when ScriptIO cannot load the file; the Type and Version values that
        /// Save writes are not read back here.
        /// </summary>
        public bool Load(String filePath)
        {
            ScriptIO io = new ScriptIO();
            if (io.Load(filePath) == false) return false;
            io.SetDefaultSection("General");
            Name = io.GetStringValue("Name");
            ID = io.GetStringValue("destination_id");
            ConnectorID = io.GetStringValue("connector_id");
            return true;
        }
        public bool Save(String filePath)
        {
            ScriptIO io = new ScriptIO();
            io.SetDefaultSection("General");
            io.SetIntValue("Type", 10); 
            io.SetIntValue("Version", 1);
            io.SetStringValue("Name", Name);
            io.SetStringValue("destination_id", ID);
            io.SetStringValue("connector_id", ConnectorID);
            // The result is whatever ScriptIO reports for writing the file.
            return io.Save(filePath);

        }

    }
}
