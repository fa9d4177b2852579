/*
 * Loads upload connectors from .stc assemblies in the subfolders of a root folder, and keeps each
 * one that initializes in a shared static list. FindConnectors clears the list, then scans each
 * subfolder through FindConnector, which passes each matching file to AddConnector.
 * GetConnectorById searches that list and ClosePlugins disposes and empties it. Failures while
 * listing folders or loading files are swallowed, so a bad folder or file just adds nothing.
 */
namespace CloudUploaderManager
{
    using System.IO;
    using System.Reflection;
    using System.Collections.Generic;

    public class ConnectorManager
    {
        public static List<CloudUploaderBase.IConnector> AvailableConnectors;

        static ConnectorManager()
        {
            AvailableConnectors = new List<CloudUploaderBase.IConnector>();
        }

        /// <summary>
        /// Loads every connector file directly inside one folder. A file that fails to load is
        /// skipped silently, and the files after it are still loaded.
        /// </summary>
        public static void FindConnector(string folderPath)
        {
            try
            {
                // A three-letter pattern extension also matches longer extensions such as .stcx.
                // The case-sensitive check below keeps only names ending exactly in ".stc".
                string[] fileNames = Directory.GetFiles(folderPath, "*.stc");

                FileInfo fileInfo;
                foreach (string fileName in fileNames)
                {
                    fileInfo = new System.IO.FileInfo(fileName);
                    if (fileInfo.Extension.Equals(".stc"))
                    {
                        try
                        {
                            ConnectorManager.AddConnector(fileName);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public static void FindConnectors(string Path)
        {
            try
            {
                ConnectorManager.AvailableConnectors.Clear();
                // Only the immediate subfolders are searched, so files lying directly in Path are
                // never loaded.
                string[] directories = Directory.GetDirectories(Path);
                foreach (string str in directories)
                {
                    ConnectorManager.FindConnector(str);
                }
            }
            catch
            {
            }
        }

        public static CloudUploaderBase.IConnector GetConnectorById(string id)
        {
            foreach (CloudUploaderBase.IConnector connector in AvailableConnectors)
            {
                // The comparison ignores case. If several connectors share an Id, the first one
                // loaded wins, and null is returned when none match.
                if (string.Compare(id, connector.Id, true) == 0)
                {
                    return connector;
                }
            }
            return null;
        }

        public static void ClosePlugins()
        {
            foreach (CloudUploaderBase.IConnector connector in AvailableConnectors)
            {
                connector.Dispose();
            }
            AvailableConnectors.Clear();
        }

        private static void AddConnector(string sFileName)
        {
            Assembly assembly = Assembly.LoadFrom(sFileName);

            foreach (System.Type type in assembly.GetTypes())
            {
                if (type.IsPublic && !type.IsInterface && !type.IsAbstract)
                {
                    System.Type @interface = type.GetInterface("CloudUploaderBase.IConnector", true);

                    if (@interface != null)
                    {
                        // A type that throws here ends the loop for the rest of that assembly, and
                        // FindConnector's catch swallows the exception. A connector whose
                        // Initialize returns false is not added.
                        CloudUploaderBase.IConnector connector = (CloudUploaderBase.IConnector)System.Activator.CreateInstance(assembly.GetType(type.ToString()));
                        if (connector != null && connector.Initialize())
                        {
                            CloudUploaderBase.ServiceManager.GetLogger().WriteMessage(string.Format("Add Connector. Id:{0}. Name:{1}", connector.Id, connector.Name));
                            ConnectorManager.AvailableConnectors.Add(connector);
                        }
                    }
                }
            }
        }
    }
}
