using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace qualeMex
{
    /// <summary>A folder or mailbox file shown in the main window's tree: its node and, for an
    /// opened data file, the folder it stands for.</summary>
    public class clsFolderList
    {
        public FolderInfo folderInfo { get; set; }

        public TreeNode TreeNode { get; set; }

        /// <summary>The messages loaded from the node's mailbox file or folder, and their headers.</summary>
        public List<Mime> MBOXMessageList { get; set; }

        public List<clsMessageHeader> MBOXMessageHeaderList { get; set; }
    }
}
