/*
 * Loads a job from its directory: the folder name becomes the job ID, the work items come from
 * workitems.xml, and the setting ID comes from settings.xml. Create fills in a freshly constructed
 * JobInfo and returns false at the first failure.
 */
using System;
using System.IO;
using System.Xml; 

namespace CloudUploaderBase
{
    #region Types Define

    public class JobInfo
    {
        #region Properties

        private string _id;
        public string ID
        {
            get {  return _id;}
            set {  _id = value;}
        }

        private string _settingId;
        public string SettingID
        {
            get { return _settingId; }
            set { _settingId = value; }
        }

        private WorkItems _uploadedItems;
        public WorkItems UploadedItems
        {
            get { return _uploadedItems; }
            set { _uploadedItems = value; }
        }
        #endregion


        #region Methods

        public JobInfo()
        {
            this.ID = "";
            this.SettingID = "";
            this.UploadedItems = new WorkItems();
        }

        public bool Create(string sJobDir)
        {
            // Path.GetFileName takes the last path segment, so "jobs/42" gives ID "42", and a
            // trailing separator gives an empty ID.
            this.ID = Path.GetFileName(sJobDir);

            string workfile = Path.Combine(sJobDir, "workitems.xml");

            //// 读取 WorkItem 列表
            if (! this.UploadedItems.Load(workfile))
            {
                // ID is already set when this returns, and SettingID keeps its previous value.
                return false;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load( Path.Combine(sJobDir, "settings.xml"));

                XmlNode node;

                node = doc.SelectSingleNode("Settings/Id");
                // If the Settings/Id node is missing, node is null, so InnerText throws and the
                // catch returns false.
                this.SettingID = node.InnerText;
                
            }
            catch (Exception e)
            {
                ServiceManager.GetLogger().WriteMessage(
                    String.Format("Failed to Load Job Data.({0}), Message{1} ", workfile, e.Message));
                return false;
            }

            return true;
        }
        #endregion
    }

    #endregion

}
