using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace BoxNetConnector
{
    /// <summary>
    /// One item of the Box folder tree as the folder dialog draws it: a folder, or a file shown
    /// inside its folder.
    /// </summary>
    public class BoxNetFolder
    {
        public string Id = "";
        public string Text = "";
        public bool IsFolder;
        public BoxNetFolder ParentFolder;
        public List<BoxNetFolder> ChildrenFolders = new List<BoxNetFolder>();
        /// <summary>The placeholder child node shown until the real children are drawn.</summary>
        public TreeNode VirtualNode;
        /// <summary>Set once the item's node is in the tree.</summary>
        public bool IsDrawing;

        /// <summary>
        /// Builds the item for a "folder" or "file" element (attributes id and name) and, for a
        /// folder, its children, under parent.
        /// </summary>
        public static BoxNetFolder ConstructFoldersTree(XmlNode node, ref BoxNetFolder parent)
        {
            BoxNetFolder folder = new BoxNetFolder();
            folder.Id = node.Attributes["id"].Value;
            folder.Text = node.Attributes["name"].Value;
            folder.IsFolder = node.Name == "folder";
            folder.ParentFolder = parent;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                    folder.ChildrenFolders.Add(ConstructFoldersTree(child, ref folder));
            }
            return folder;
        }
    }
}
