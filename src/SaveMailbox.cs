/*
 * Writes recovered mailbox content into a PST file through Aspose.Email from a WinForms dialog,
 * with the caller supplying the ESENT session, database and table state through the public
 * properties. CreatePSTFile opens or creates the store in pstStore, and AddFolderPST and
 * AddStrucuterPST then walk a separator-delimited path under its root, reusing child folders whose
 * display name matches and adding the missing ones, so the store must be opened first.
 * ClosePstFile disposes the store. Attachment table names are resolved by GetReplaceTableName,
 * which looks up one computed name in HashListOfTables and falls back to the wider search in
 * CreateTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Management;
using System.Runtime.CompilerServices;
using Microsoft.Isam.Esent.Interop;
using Microsoft.Isam.Esent.Interop.Windows7;
using Microsoft.Isam.Esent.Interop.Server2003;
using Microsoft.Isam.Esent.Interop.Vista;
using Microsoft.Isam.Esent;
using System.Security.Cryptography;
using System.Globalization;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Aspose.Email;
using System.Xml.Linq;
namespace qualeMex
{
    public partial class SaveMailbox : Form
    {
        #region "Field Declaration"
        /// <summary>
        /// Backed by PosRbVaFsq; the load handler appends this value to the label text, so it must
        /// be set before the form is shown.
        /// </summary>
        public string SoftwareAs
        {
            get { return PosRbVaFsq; }
            set { PosRbVaFsq = value; }
        }
       
        public  List<string> LstSpecialCharaters
        {
            get { return specialCharacters; }
            set { specialCharacters = value; }
        }
        public string AttachmentTableName20032007
        {
            get { return attachmentTableName20032007; }
            set { attachmentTableName20032007 = value; }
        }
        public  List<ExMailBoxDetailsClass> AllMailBoxDetails
        {
            get { return allMailBoxDetails; }
            set { allMailBoxDetails = value; }
        }
        public  List<ExMailBoxFolderTreeClass> AllMailboxFolderTreeList
        {
            get { return allMailboxFolderTreeList; }
            set { allMailboxFolderTreeList = value; }
        }
        public  List<ExMailBoxTableList> AllTableList
        {
            get { return allTableList; }
            set { allTableList = value; }
        }
        public  object ExVeddbSession
        {
            get { return exVeddbSession; }
            set { exVeddbSession = value; }
        }
        public  JET_SESID ExVeddbSessid
        {
            get { return exVeddbSessid; }
            set { exVeddbSessid = value; }
        }
        public  object ExVeddbInstance
        {
            get { return exVeddbInstance; }
            set { exVeddbInstance = value; }
        }
        public  JET_DBID ExVeddbDbid
        {
            get { return exVeddbDbid; }
            set { exVeddbDbid = value; }
        }
        public  string ExVedsAppData
        {
            get { return exVedsAppData; }
            set { exVedsAppData = value; }
        }
        public  JET_SESID session
        {
            get { return jetSession; }
            set { jetSession = value; }
        }
        /// <summary>
        /// GetReplaceTableName indexes this with a lowercased name, so that lookup only hits
        /// entries stored under lowercase keys; CreateTable instead enumerates every key and
        /// compares the values' text.
        /// </summary>
        public Hashtable HashListOfTables
        {
            get { return hashListOfTables; }
            set { hashListOfTables = value; }
        }
        public qualeMex MailBoxRecovery
        {
            get { return mailBoxRecovery; }
            set { mailBoxRecovery = value; }
        }
        public bool ispubdb
        {
            get { return isPublicDatabase; }
            set { isPublicDatabase = value; }
        }
        #endregion
        #region "Functions"
        /// <summary>
        /// Output path, header list and string fields are initialised before InitializeComponent
        /// runs, so designer-wired code never sees them null.
        /// </summary>
        public SaveMailbox()
        {
            this.pstFolderPath = "";
            messageHeaderCol = new List<ExMailHeaderClass>();
            MS1RPsYAKj = new string[] {
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25022),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25050),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25076),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25096),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25116),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25148),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25172),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25188),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25216),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25254),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25296),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25324),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25354),
	N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(25366) };
            HRkRry8PKa = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158);
            GHnRiDRPRh = string.Empty;
            mv5RTI3e6q = string.Empty;
            sZ5Ryy6i1o = string.Empty;
            WSlRa2tH7K = string.Empty;
            eKdR8jIRhA = string.Empty;
            CLrRXw6719 = string.Empty;

            InitializeComponent();
        }
        #region "Events"
        /// <summary>
        /// Clears the interrupt flag for a new run. FindString returns -1 when no entry matches,
        /// and assigning -1 leaves the combo box with no selection instead of throwing.
        /// </summary>
        private void frmSavePSTLoad(object sender, System.EventArgs e)
        {
            this._isinterupt = false;
            int vIndex = this.cmbFileType.FindString(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2664));
            this.cmbFileType.SelectedIndex = vIndex;
            // Appends the SoftwareAs value, wrapped in two strings from oIp2h2Krio, to whatever
            // label text the designer set.
            this.SdpRAWGPcD.Text = this.SdpRAWGPcD.Text + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728) + this.SoftwareAs + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2878);
        }
        private void btnCloseClick(object sender, System.EventArgs e)
        {

            // When the button shows this particular caption it acts as a stop control: it only
            // raises _isinterupt and leaves the form open. Any other caption closes the form.
            if (this.btnClose.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3074))
            {
                this._isinterupt = true;
                return;
            }
            this.Close();

        }
        /// <summary>
        /// Leaves pstStore open for the folder methods. A missing file is created in Unicode
        /// format; an existing file is opened, and if opening throws for any reason the file is
        /// deleted and recreated empty, so its previous contents are lost.
        /// </summary>
        private void CreatePSTFile(string FilePath, string RootFolderName)
        {
            if (!File.Exists(FilePath))
            {
                pstStore = Aspose.Email.Storage.Pst.PersonalStorage.Create(FilePath,Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);

            }
            else
            {
                try
                {
                    pstStore = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(FilePath, true);

                }
                catch
                {
                    File.Delete(FilePath);
                    pstStore = Aspose.Email.Storage.Pst.PersonalStorage.Create(FilePath, Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
                }
            }
            // Only a non-empty root name triggers renaming the store and creating the standard
            // folders. Failures while creating them, for example when they already exist in a
            // reopened file, are ignored, so later folders may still be created.
            if (RootFolderName != "")
            {
                pstStore.Store.ChangeDisplayName(RootFolderName);
                try
                {
                    pstStore.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(802), Aspose.Email.Storage.Pst.StandardIpmFolder.Notes);
                    pstStore.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(822), Aspose.Email.Storage.Pst.StandardIpmFolder.Journal);
                    pstStore.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(842), Aspose.Email.Storage.Pst.StandardIpmFolder.Drafts);
                    pstStore.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(860), Aspose.Email.Storage.Pst.StandardIpmFolder.Inbox);
                    pstStore.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(874), Aspose.Email.Storage.Pst.StandardIpmFolder.Contacts);
                    pstStore.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(890), Aspose.Email.Storage.Pst.StandardIpmFolder.Tasks);
                    pstStore.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(914), Aspose.Email.Storage.Pst.StandardIpmFolder.DeletedItems);
                }
                catch { }
            }
        }
        /// <summary>
        /// Write-only: the dialog can receive a folder tree but never hands it back.
        /// </summary>
        public System.Windows.Forms.TreeView treeView
        {
            set {
                this.folderTreeView = value; 
            }
        }
        /// <summary>
        /// Any exception from disposal is swallowed, including the one raised when pstStore was
        /// never assigned.
        /// </summary>
        private void ClosePstFile()
        {
            try
            {
                pstStore.Dispose();
            }
            catch 
            { }
        }
       
        
        /// <summary>
        /// Counts checked leaf nodes recursively. A node with children is never counted itself,
        /// only its checked leaves, so a checked parent with two unchecked children adds 0. Null
        /// input returns 0.
        /// </summary>
        private int CheckCheckedItems(TreeNodeCollection tn)
        {
            int count = 0;
            if (tn != null)
            {
                foreach (TreeNode nc in tn)
                {
                    if (nc.Nodes.Count == 0 && nc.Checked)
                    {
                        count = count + 1;
                    }
                    else if (nc.Nodes.Count > 0)
                    {
                        count = count + CheckCheckedItems(nc.Nodes);
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Splits on the platform directory separator, so "Inbox\Sub" on Windows yields Inbox and
        /// then Sub, each found or created under the previous one. Empty segments from a leading or
        /// doubled separator are treated as folder names too.
        /// </summary>
        private string AddFolderPST(string Path)
        {
            try
            {
                string[] folderstructure = Path.Split(System.IO.Path.DirectorySeparatorChar);
                Aspose.Email.Storage.Pst.FolderInfo fd = pstStore.RootFolder;
                foreach (string folder in folderstructure)
                {
                    if(pstStore !=null)
                    {
                        try
                        {
                            var folds = fd.EnumerateFolders();
                            bool isExists = false;
                            foreach (FolderInfo item in folds)
                            {
                                // No break: with duplicate display names, the last matching child
                                // is the one descended into.
                                if (item.DisplayName == folder)
                                {
                                    isExists = true;
                                    fd = item;
                                }
                            }
                            // A failure inside a single segment is swallowed and fd stays at the
                            // last folder reached, so the remaining segments are attached beneath
                            // that folder.
                            if (isExists == false)
                            {
                                fd = fd.AddSubFolder(folder);
                            }
                        }
                        catch { }
                    }
                }
                // Assigned only when the walk finishes. If the outer try fails, the earlier value
                // of currentPstFolder is what gets returned below.
                currentPstFolder = fd;
            }
            catch { }

            return currentPstFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Builds the same kind of path as AddFolderPST, but gives each new folder a container
        /// class. Unlike AddFolderPST it returns the root's path rather than the deepest folder's
        /// and leaves currentPstFolder unchanged.
        /// </summary>
        private string AddStrucuterPST(string Path, string Types)
        {
            string[] folderstructure = Path.Split(System.IO.Path.DirectorySeparatorChar);
            
            // Normalises the caller's type into one of five class strings. The branches are tested
            // in order and the first match wins; lowercase containment tests only match if the
            // compared string is itself lowercase. A null Types throws here before any folder is
            // touched.
            if (Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(930) || Types.ToLower().Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(956)) || Types.ToLower().Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(236950)))
            { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(976); }
            else if (Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1010) || Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1030) || Types.ToLower().Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1030)) || Types.ToLower().Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(250792)))
            { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1048); }
            else if (Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1076) || Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1088) || Types.ToLower().Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1088)))
            { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1100); }
            else if (Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1120) || Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1134) || Types.ToLower().Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(250812)))
            { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1146); }
            else if (Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1178) || Types == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1196) || Types.ToLower().Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1196)))
            { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1214); }
            // Dereferences pstStore immediately, so CreatePSTFile must have run first.
            FolderInfo fd = pstStore.RootFolder;
            foreach (string folder in folderstructure)
            {

                if(pstStore !=null)
                {
                    try
            {
                        var folds = fd.EnumerateFolders();
                        bool isExists = false;
                        foreach (FolderInfo item in folds)
                        {
                            if (item.DisplayName == folder)
                            {
                                isExists = true;
                                fd = item;
                            }
                        }
                        if (isExists == false)
                        {
                            // This folder name forces the class from oIp2h2Krio(1240) whatever
                            // type was normalised above.
                            if (folder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(250836))
                            { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1240); }
                            else if (Types == "")
                            {

                               // With no type given, the class is inferred from the folder name,
                               // using the same strings CreatePSTFile passes as predefined folder
                               // names. Once a class is chosen, Types is no longer empty, so every
                               // later new segment in this path reuses it.
                               if (folder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(860))
                                { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1240); }
                                 else if (folder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(822))
                                { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1214); }
                                else if (folder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(802))
                                { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(976); }
                                else if (folder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(842))
                                { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1048); }
                                else if (folder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1120))
                                { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1146); }
                                else if (folder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1260))
                                { Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1100); }
                            else
                            {
                                    // Unrecognised names with no type get the same default class
                                    // as the forced case.
                                    Types = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1240);
                                }
                            }
                            // Existing folders keep their class; only newly created ones receive
                            // Types.
                            fd = fd.AddSubFolder(folder, Types);
                        }
                    }
                    catch { }
                }    
            }
            return pstStore.RootFolder.RetrieveFullPath();
        }


        /// <summary>
        /// The output folder text box is only updated when the dialog returns OK with a non-empty
        /// path.
        /// </summary>
        private void btnBrowseClick(object vSender, System.EventArgs vData)
        {
            DialogResult lvResult;
            using (FolderBrowserDialog fbdialog = new FolderBrowserDialog())
            {
                lvResult = fbdialog.ShowDialog();
                if (lvResult == DialogResult.OK)
                {
                    this.pstFolderPath = fbdialog.SelectedPath;
                    if (this.pstFolderPath != "")
                    {
                        this.txtOutputFolder.Text = this.pstFolderPath;
                    }

                }
            }
        }

        /// <summary>
        /// Any exception from building the argument or saving is reported in a message box instead
        /// of propagating, so the caller continues with the next mailbox.
        /// </summary>
        private void AddMailBoxFolderStructure(ExMailBoxFolderTreeClass mailbox)
        {
            try
            {
                #region
                // The argument depends on the Exchange version stored in exchangeVersion, so that
                // field must be set before this runs.
                string procArgument = GetProcessArg(exchangeVersion, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(16496));
                SaveMailDynamically(exchangeVersion, procArgument, mailbox);
                #endregion
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message, pd.pd_title); }
        }

        #endregion

        /// <summary>
        /// Maps a request type and Exchange version to an argument string. vType is lowercased
        /// before comparison, so mixed-case input still matches as long as the constant is
        /// lowercase. Only 2013 and 2010 produce arguments (only 2013 for the third type), and
        /// every other combination, including an unknown type, returns "".
        /// </summary>
        private string GetProcessArg(int exVersion, string vType)
        {

            string arguments = string.Empty;
            if (vType.ToLower() == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(16496))
            {
                if (exVersion == 2013)
                { arguments = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238356); }
                else if (exVersion == 2010)
                { arguments = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(253342); }
                else
                { arguments = ""; }
            }
            else if (vType.ToLower() == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(228148))
            {
                if (exVersion == 2013)
                { arguments = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238356); }
                else if (exVersion == 2010)
                { arguments = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(228190); }
                else
                { arguments = ""; }
            }
            else if (vType.ToLower() == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(18182))
            {
                if (exVersion == 2013)
                { arguments = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238400); }
                else
                { arguments = ""; }
            }
            return arguments;
        }

        /// <summary>
        /// Resolves an existing attachment table name rather than creating one. The first 8
        /// characters of the id supply two prefix codes, and the rest, stripped of leading zeros,
        /// is the table suffix. Example: "0A1B2C3D00000457" gives PrefixCode "0A", PrefixCode2 "1B"
        /// and suffix "457".
        /// </summary>
        private string CreateTable(string AttachmentId, string folderpath, int exchangeVersion)
        {
            string output = "";
            string AttachmentOldId = "";

            string PrefixCode = "";

            string PrefixCode2 = "";

            string AttachmentNewId = "";
            try
            {

                if (AttachmentId.Length >= 8)
                {

                    AttachmentOldId = AttachmentId.Substring(0, 8);
                }
                if (AttachmentId.Length > 8)
                {
                    AttachmentNewId = AttachmentId.Substring(8);
                }
                // The first pass already removes all leading zeros; later passes change nothing.
                for (int i = 0; i < AttachmentNewId.Length; i++)
                {
                    AttachmentNewId = AttachmentNewId.TrimStart('0');
                }
                if (AttachmentOldId.Length >= 2)
                {
                  
                    PrefixCode = AttachmentOldId.Substring(0, 2);
                }
                // An 8-character prefix always yields two characters here; the one-character
                // branch only applies to ids shorter than four characters.
                if (AttachmentOldId.Length >= 4)
                {
                  
                    PrefixCode2 = AttachmentOldId.Substring(2, 2);
                }
                else if (AttachmentOldId.Length >= 3)
                {
                    PrefixCode2 = AttachmentOldId.Substring(2, 1);
                }
                
                string browseTable = string.Empty;

                // Only table names that contain folderpath (case-insensitive) and whose tail
                // contains the suffix are candidates for prefix matching.
                foreach (string item in HashListOfTables.Keys)
                {
                    var value = HashListOfTables[item];
                    string str = value.ToString();

                    int MaxLength = str.Length;
                    MaxLength = MaxLength - AttachmentNewId.Length;
                    // When the suffix is longer than the stored name, the offset clamps to 0 and
                    // the whole name is searched.
                    if (MaxLength < 0)
                    {
                        MaxLength = 0;
                    }

                    string folderid1 = str.Substring(MaxLength);
                    if (str.ToLower().Contains(folderpath.ToLower()) && folderid1.ToLower().Contains(AttachmentNewId.ToLower()))
                    {
                        string AttacmentFolderID2 = PrefixCode;
                        string AttacmentFolderID3 = PrefixCode2;
                        // Tries four prefix forms in turn: both codes as given, PrefixCode without
                        // leading zeros, PrefixCode2 without leading zeros, then both stripped.
                        // Version 2003 puts PrefixCode first; the others reverse the order.
                        for (int k = 0; k <= 3; k++)
                        {
                            if (exchangeVersion == 2003)
                            { browseTable = folderpath + AttacmentFolderID2 + AttacmentFolderID3 + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(5272); }
                            else
                            { browseTable = folderpath + AttacmentFolderID3 + AttacmentFolderID2 + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(5272); }
                            // A stored name shorter than the candidate does not match.
                            var str1 = str.Length < browseTable.Length ? "" : str.Substring(0, browseTable.Length);
                            if (str1.ToLower() == browseTable.ToLower())
                            {
                                // After a prefix match, the text following the last separator
                                // string must also occur inside the full attachment id before the
                                // stored name is accepted.
                                int len1 = str.LastIndexOf(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(5272));
                                if (len1 > 0)
                                {
                                    var str2 = str.Substring(len1 + 1);
                                    if (AttachmentId.ToLower().Contains(str2.ToLower()))
                                    {
                                        return str;
                                    }
                                }
                            }
                            if (k == 0)
                            {
                                AttacmentFolderID2 = PrefixCode.TrimStart('0');
                            }
                            else if (k == 1)
                            {
                                AttacmentFolderID3 = PrefixCode2.TrimStart('0');
                                AttacmentFolderID2 = PrefixCode;
                            }
                            else if (k == 2)
                            {
                                AttacmentFolderID2 = PrefixCode.TrimStart('0');
                                AttacmentFolderID3 = PrefixCode2.TrimStart('0');
                            }
                        }
                    }
                }
                // No stored name matched, so a name is built from both prefixes stripped of zeros.
                // For the example id under 2003 this is folderpath + "A" + "1B" + separator +
                // "457". Exceptions also return output, which is "" if it was never assigned.
                if (exchangeVersion == 2003)
                {
                    output = folderpath + PrefixCode.TrimStart('0') + PrefixCode2.TrimStart('0') + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(5272) + AttachmentNewId;
                }
                else
                {
                    output = folderpath + PrefixCode2.TrimStart('0') + PrefixCode.TrimStart('0') + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(5272) + AttachmentNewId;
                }
                return output;
            }
            catch { return output; }
        }

        /// <summary>
        /// For 2013 the table name is simply folderid followed by the id. Other versions derive a
        /// decimal table number from the id, and if that name is absent from HashListOfTables they
        /// fall back to CreateTable's search. Any failure yields "".
        /// </summary>
        private string GetReplaceTableName(string AttachmentId, int exchangeVersion, string folderid)
        {
            string finalOutput;

            #region "Old version"
            try
            {
                if (exchangeVersion == 2013)
                {
                    finalOutput = folderid + AttachmentId;
                }
                else
                {
                    if (exchangeVersion == 2010)
                    {
                        // For 2010, ids longer than 16 characters lose their first three
                        // characters before parsing.
                        if (AttachmentId.Length > 16)
                        {
                            AttachmentId = AttachmentId.Substring(3);
                        }
                    }
                    string AttachmentNewId = AttachmentId;
                    if (AttachmentNewId.Length >= 8)
                    {
                        string AttachmentOldId = "";
                        string AttachmentNewId1 = "";

                        if (AttachmentNewId.Length >= 8)
                        {
                            AttachmentOldId = AttachmentNewId.Substring(0, 8);
                        }

                        if (AttachmentNewId.Length >= 16)
                        {
                            AttachmentNewId1 = AttachmentNewId.Substring(8, 8);
                        }
                        // Trailing zeros are trimmed before parsing, so "00012A00" becomes
                        // "00012A" and parses as 298, not as the full eight digits. An all-zero
                        // prefix becomes empty, int.Parse throws, and the result is "".
                        for (int i = 0; i < AttachmentOldId.Length; i++)
                        {
                            AttachmentOldId = AttachmentOldId.TrimEnd('0');
                        }
                        // Leading zeros go from the second 8-character block, so "00000457"
                        // becomes "457". Ids of 8 to 15 characters leave this part empty.
                        for (int i = 0; i < AttachmentOldId.Length; i++)
                        {
                            AttachmentNewId1 = AttachmentNewId1.TrimStart('0');
                        }

                        int NewDecimalValue = int.Parse(AttachmentOldId, System.Globalization.NumberStyles.HexNumber);

                        bool IsNewTable = false;
                        // With the example values this builds folderid + "298" + separator +
                        // "457".
                        string Output = folderid + NewDecimalValue + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(5272) + AttachmentNewId1;
                        // Both a missing key and an empty stored value count as not found.
                        if (HashListOfTables[Output.ToLower()] != null && HashListOfTables[Output.ToLower()].ToString() != "")
                        {
                            IsNewTable = true;
                        }
                        if (!IsNewTable)
                        {
                            // The fallback receives the whole (possibly shortened) id, not just
                            // the second block, because CreateTable splits it again itself.
                            Output = CreateTable(AttachmentNewId, folderid, exchangeVersion);
                        }
                        finalOutput = Output;
                    }
                    else
                    {
                        finalOutput = "";
                    }
                }
            }
            catch
            {
                finalOutput = "";
            }
            #endregion
            return finalOutput;
        }
        
       /// <summary>
       /// Null input returns null and an empty array returns "". Each byte is appended using the
       /// format string from oIp2h2Krio(227662); the initial capacity assumes two characters per
       /// byte.
       /// </summary>
       internal static string GetHexStringFromBytes(byte[] bytes)
        {
            if (bytes == null)
                return null;
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            for (int offset = 0; offset < bytes.Length; offset++)
            {
                byte b = bytes[offset];
                sb.AppendFormat(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(227662), b);
            }
            return sb.ToString();
        }
        #endregion
    }
}
