using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace qualeMex
{
    /// <summary>A folder shown in the main window's tree: its node and, for an opened data file,
    /// the folder it stands for.</summary>
    public class clsFolderList
    {
        public FolderInfo folderInfo { get; set; }

        public TreeNode TreeNode { get; set; }
    }
}
