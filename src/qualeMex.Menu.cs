using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace qualeMex
{
    /// <summary>The main window's menu: the sources it adds to the tree and the dialogs it opens.</summary>
    public partial class qualeMex : Form
    {
        // The edition handed to the dialogs. This build is the demo edition, whose limits the
        // dialogs keep.
        private const string softwareAs = "Demo";

        private readonly List<clsFolderList> T4uEweDf4p = new List<clsFolderList>();

        private readonly Product pd = new Product { pd_title = "qualeMex" };

        private string sourceFolderPath = "";

        private void ClearSources()
        {
            this.A6ZZXEf4Gm.Nodes.Clear();
            this.T4uEweDf4p.Clear();
        }

        private void addFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.AddFolder(dialog.SelectedPath);
                }
            }
        }

        /// <summary>Shows a folder of message files as a tree: a root node holding the folder's
        /// full path, a ticked node per subfolder, each recorded in tree order.</summary>
        internal void AddFolder(string folderPath)
        {
            this.ClearSources();
            this.sourceFolderPath = folderPath;
            this.AddFolderNode(this.A6ZZXEf4Gm.Nodes, folderPath, folderPath);
            this.A6ZZXEf4Gm.ExpandAll();
        }

        private void AddFolderNode(TreeNodeCollection nodes, string text, string path)
        {
            TreeNode node = nodes.Add(text);
            node.Checked = true;
            this.T4uEweDf4p.Add(new clsFolderList { TreeNode = node });
            foreach (string subfolder in Directory.GetDirectories(path).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                this.AddFolderNode(node.Nodes, Path.GetFileName(subfolder), subfolder);
            }
        }

        private void addMboxFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.AddMboxFiles(dialog.FileNames);
                }
            }
        }

        /// <summary>Shows mailbox files as a tree: a root node holding their folder's full path and
        /// a ticked node per file, each recorded in order.</summary>
        internal void AddMboxFiles(string[] files)
        {
            this.ClearSources();
            this.sourceFolderPath = Path.GetDirectoryName(files[0]);
            TreeNode root = this.A6ZZXEf4Gm.Nodes.Add(this.sourceFolderPath);
            foreach (string file in files)
            {
                TreeNode node = root.Nodes.Add(Path.GetFileName(file));
                node.Checked = true;
                this.T4uEweDf4p.Add(new clsFolderList { TreeNode = node });
            }
            this.A6ZZXEf4Gm.ExpandAll();
        }

        /// <summary>A conversion dialog, handed what the main window holds: the tree, its folders,
        /// the source and the edition.</summary>
        internal T NewConversionDialog<T>() where T : Form, new()
        {
            dynamic dialog = new T();
            dialog.FolderList = this.T4uEweDf4p;
            dialog.SourceFolderPath = this.sourceFolderPath;
            dialog.DestinationStoreName = Path.GetFileName(this.sourceFolderPath.TrimEnd(Path.DirectorySeparatorChar));
            dialog.SoftwareAs = softwareAs;
            dialog.pd = this.pd;
            dialog.treeView = this.A6ZZXEf4Gm;
            dialog.tempPath = Path.GetTempPath();
            return (T)dialog;
        }

        private void ShowConversionDialog<T>() where T : Form, new()
        {
            using (T dialog = this.NewConversionDialog<T>())
            {
                dialog.ShowDialog(this);
            }
        }

        private void exportEmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowConversionDialog<ExportEMLData>();
        }

        private void exportMsgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowConversionDialog<ExportMSGOptions>();
        }

        private void exportMboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowConversionDialog<ExportMboxData>();
        }
    }
}
