using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Domino;

namespace qualeMex
{
    /// <summary>The main window's menu: the sources it adds to the tree and the dialogs it opens.</summary>
    public partial class qualeMex : Form
    {
        // The edition handed to the dialogs. This build is the demo edition, whose limits the
        // dialogs keep.
        private const string softwareAs = "Demo";

        private readonly List<clsFolderList> folderList = new List<clsFolderList>();

        private readonly Product pd = new Product { pd_title = "qualeMex" };

        private string sourceFolderPath = "";

        private NotesDatabase notesDatabase;

        private ListOfFolder defaultFolders = new ListOfFolder();

        private ListOfFolder systemFolders = new ListOfFolder();

        private ListOfFolder userFolders = new ListOfFolder();

        /// <summary>The dialogs' own temporary folder.</summary>
        private static string TempFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "qualeMex") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(path);
            return path;
        }

        private void ClearSources()
        {
            this.treeViewFolders.Nodes.Clear();
            this.folderList.Clear();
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
            this.AddFolderNode(this.treeViewFolders.Nodes, folderPath, folderPath);
            this.treeViewFolders.ExpandAll();
        }

        private void AddFolderNode(TreeNodeCollection nodes, string text, string path)
        {
            TreeNode node = nodes.Add(text);
            node.Checked = true;
            this.folderList.Add(new clsFolderList { TreeNode = node });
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
            TreeNode root = this.treeViewFolders.Nodes.Add(this.sourceFolderPath);
            foreach (string file in files)
            {
                TreeNode node = root.Nodes.Add(Path.GetFileName(file));
                node.Checked = true;
                this.folderList.Add(new clsFolderList { TreeNode = node });
            }
            this.treeViewFolders.ExpandAll();
        }

        private void openPstToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.OpenPst(dialog.FileName);
                }
            }
        }

        /// <summary>Lists a data file's folders in the tree; the reading runs off the UI thread.</summary>
        internal Thread OpenPst(string path)
        {
            this.ClearSources();
            Thread reader = new Thread(() => this.LoadPstFile(path)) { IsBackground = true };
            reader.Start();
            return reader;
        }

        private void openDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.OpenExchangeDatabase(dialog.FileName);
                }
            }
        }

        /// <summary>Shows an Exchange database's mailboxes and folders in the tree; the reading runs
        /// off the UI thread.</summary>
        internal Thread OpenExchangeDatabase(string path)
        {
            this.ClearSources();
            this.edbFilePath = path;
            Thread reader = new Thread(this.OpenDatabase) { IsBackground = true };
            reader.Start();
            return reader;
        }

        private void openNotesDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        this.OpenNotesDatabase(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, this.pd.pd_title);
                    }
                }
            }
        }

        /// <summary>Opens a Notes database and shows a ticked node per view, named by the view's
        /// path without separators and colons, as the export looks it up. Views go into the
        /// default list, folders whose name starts with "(" into the system list, and the other
        /// folders into the user list.</summary>
        internal void OpenNotesDatabase(string path)
        {
            NotesDatabase database = new NotesSession().GetDatabase("", path);
            this.ClearSources();
            this.notesDatabase = database;
            this.sourceFolderPath = path;
            this.defaultFolders = new ListOfFolder();
            this.systemFolders = new ListOfFolder();
            this.userFolders = new ListOfFolder();
            foreach (NotesView view in database.Views)
            {
                ListOfFolder list = !view.IsFolder ? this.defaultFolders : view.Name.StartsWith("(") ? this.systemFolders : this.userFolders;
                list.Add(new FolderList { folderpath = view.Name, foldername = view.Name });
                TreeNode node = this.treeViewFolders.Nodes.Add(view.Name.Replace("\\", "").Replace("/", "").Replace(":", ""));
                node.Checked = true;
            }
        }

        internal ExportNSFOptions NewExportNSFOptions()
        {
            ExportNSFOptions dialog = new ExportNSFOptions();
            dialog.database = this.notesDatabase;
            dialog.treeView = this.treeViewFolders;
            dialog.defolderlist = this.defaultFolders;
            dialog.sysdefolderlist = this.systemFolders;
            dialog.userdefolderlist = this.userFolders;
            dialog.tempPath = TempFolder();
            dialog.DestinationStoreName = Path.GetFileNameWithoutExtension(this.sourceFolderPath);
            dialog.pd = this.pd;
            dialog.SoftwareAs = softwareAs;
            return dialog;
        }

        private void exportNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ExportNSFOptions dialog = this.NewExportNSFOptions())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>The mailbox dialog, handed the opened database: its mailboxes, folders, tables,
        /// session, version and path.</summary>
        internal SaveMailbox NewSaveMailbox()
        {
            SaveMailbox dialog = new SaveMailbox();
            dialog.MailBoxRecovery = this;
            dialog.AllMailBoxDetails = this.AllMailBoxDetails;
            dialog.AllMailboxFolderTreeList = this.AllMailboxFolderTreeList;
            dialog.HashListOfTables = this.tableNames;
            dialog.ExVeddbInstance = this.instance;
            dialog.ExVeddbSessid = this.sessionId;
            dialog.session = this.sessionId;
            dialog.ExVeddbDbid = this.databaseId;
            dialog.ExVedsAppData = this.EDBTempPath;
            dialog.AttachmentTableName20032007 = "Attachment";
            dialog.exchangeVersion = this.exchangeVersion;
            dialog.EDBFilePath = this.edbFilePath;
            dialog.treeView = this.treeViewFolders;
            dialog.SoftwareAs = softwareAs;
            dialog.pd = this.pd;
            return dialog;
        }

        private void saveMailboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.databaseLoaded)
            {
                using (SaveMailbox dialog = this.NewSaveMailbox())
                {
                    dialog.ShowDialog(this);
                }
            }
        }

        /// <summary>A conversion dialog, handed what the main window holds: the tree, its folders,
        /// the source and the edition.</summary>
        internal T NewConversionDialog<T>() where T : Form, new()
        {
            dynamic dialog = new T();
            dialog.FolderList = this.folderList;
            dialog.SourceFolderPath = this.sourceFolderPath;
            dialog.DestinationStoreName = Path.GetFileName(this.sourceFolderPath.TrimEnd(Path.DirectorySeparatorChar));
            dialog.SoftwareAs = softwareAs;
            dialog.pd = this.pd;
            dialog.treeView = this.treeViewFolders;
            dialog.tempPath = TempFolder();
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
