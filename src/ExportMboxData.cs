/*
 * Exports mail from the checked source folders, either into a PST store built with Aspose.Email or
 * into one file per message on disk, in one of four modes picked from comboBox1. btnStart_Click
 * maps the combo text to selectedOption and runs LoadData on a BackgroundWorker. For each checked
 * FolderList entry, LoadData calls LoadMBOXs to parse the messages, copies each one into a
 * MapiMessage through GetMessageHeader, and then adds it to the store or saves it. Worker and UI
 * share the savingProgress row, which is redrawn through Invoke, and the StopProcess flag, which
 * Cancel sets. CreatePST must open newPST before PST folders are built, and ReleaseStore disposes
 * it when LoadData ends.
 */
using Aspose.Email.Storage.Pst;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace qualeMex
{
    public class ExportMboxData : Form
    {
        #region Declaration

        /// <summary>
        /// Export mode, held as one of the strings oIp2h2Krio returns. LoadData compares it with
        /// oIp2h2Krio(158), (2744), (168) and (1308) in that order. For any other value it writes
        /// nothing and goes straight to the completion message. btnStart_Click overwrites it from
        /// comboBox1 before every run, so the constructor default and the SelectXOption handlers
        /// decide nothing for a run that Start begins.
        /// </summary>
        private String selectedOption;
        private string cmdStr;
        private Mime mm;

        private Thread exportThread;
        private ThreadStart exportFunctionThreadStart;

        private Aspose.Email.Storage.Pst.PersonalStorage mStorage;
        /// <summary>
        /// The PST store written in the oIp2h2Krio(158) mode. CreatePST assigns it, AddFolder and
        /// initFolder walk its folder tree, and ReleaseStore disposes it in LoadData's finally
        /// block after every run, whatever the mode. The field is not cleared afterwards, so a
        /// later run in another mode disposes the same object again. If no PST run has happened,
        /// the field is null, and ReleaseStore's catch absorbs the resulting exception.
        /// </summary>
        private Aspose.Email.Storage.Pst.PersonalStorage newPST;
        /// <summary>
        /// The PST folder that receives the AddMessage calls. initFolder sets it for each checked
        /// folder before that folder's messages are written. It keeps its value between folders and
        /// between runs until the next successful initFolder.
        /// </summary>
        private FolderInfo currentFolder;
        /// <summary>
        /// Root of every output path. Only btnBrowse_Click sets it, when its dialog returns OK, and
        /// txtfilePath is disabled, so the user cannot type it. It starts empty, in which case
        /// output paths begin with the joining string oIp2h2Krio(402) with no directory before it.
        /// </summary>
        string DestinationFolderPath;
        int RowIndex;
        string logformat;
        string log_ProcessInfoPath;
        int StopProcess;
        int line_losscount;
        string line_format;
        StreamWriter ErrLogWriter;

        /// <summary>
        /// Working list that LoadMBOXs appends parsed messages to and then assigns to the folder
        /// entry. LoadData replaces it with a new list before each LoadMBOXs call, so two entries
        /// never receive the same list object. The entry and this field then share one list, and
        /// the Clear at the end of each folder empties both.
        /// </summary>
        List<Mime> MBOXMessageList;
        /// <summary>
        /// Header records built alongside MBOXMessageList, normally one per parsed message in the
        /// same order, and handed to the entry by LoadMBOXs. LoadData reads only its Count: exactly
        /// one record makes the destination folder come from the tree node's parent.
        /// </summary>
        List<clsMessageHeader> MBOXMessageHeaderList;
        List<savingLogProgress> savedLogList;
        /// <summary>
        /// Progress row for the folder being exported. The worker replaces it at the start of each
        /// folder and writes its counts. AddProgressRow and RefreshProgressRow read the field when
        /// they run on the UI thread, which is why every Invoke that shows it comes after the
        /// assignment.
        /// </summary>
        savingLogProgress savingProgress;
        private System.ComponentModel.IContainer components;
        private TextBox txtfilePath;
        private GroupBox groupBox1;
        private LinkLabel linkLabel8;
        private Button btnBrowse;
        private Button btnStart;
        private Button btnCancel;
        private ProgressBar progressBar1;
        private Label lblSubject;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label label10;
        private ComboBox comboBox1;
        private Label lblSelectSource;
        private Label label1;
        /// <summary>
        /// Progress list bound by object rather than by row index: AddObject adds a savingProgress
        /// instance, and RefreshObject redraws it from that instance's current values. Its four
        /// columns take their values from the properties named in the designer's AspectName
        /// strings.
        /// </summary>
        private BrightIdeasSoftware.FastObjectListView dataGridView;
        private BrightIdeasSoftware.OLVColumn col0;
        private BrightIdeasSoftware.OLVColumn col1;
        private BrightIdeasSoftware.OLVColumn col2;
        private BrightIdeasSoftware.OLVColumn col3;
        private Label label22;
        private Product product;
        private TreeView folderTreeView;
        /// <summary>
        /// Compared with oIp2h2Krio(204) in btnStart_Click and in every export loop. Any other
        /// value shows a message box before each run and stops each folder after 30 messages.
        /// ExportMboxData_Load also appends it to label22, so it must be set before the form loads
        /// for it to appear there.
        /// </summary>
        private string softwareAs;
        /// <summary>
        /// Used in three places: as the base name of the PST file built by getPSTPath, as the
        /// display name CreatePST gives the store, and as the mailbox_name of each progress row.
        /// With an empty value, CreatePST neither renames the store nor creates its predefined
        /// folders.
        /// </summary>
        private string destinationStoreName;
        /// <summary>
        /// Prefix removed from each tree node's FullPath to get the folder's path relative to the
        /// source; it is also shown in lblSubject while a folder is written. It must be non-empty
        /// when a checked folder is exported. String.Replace throws ArgumentException on an empty
        /// search string and ArgumentNullException on null, and that exception ends the whole run.
        /// </summary>
        private string sourceFolderPath;
        /// <summary>
        /// Folder entries to export. Each entry's TreeNode.Checked selects it, its
        /// TreeNode.FullPath names the directory or single file LoadMBOXs reads, and its two lists
        /// carry the parsed messages from LoadMBOXs to the export loop.
        /// </summary>
        private List<clsFolderList> folderinfos;
        private string tempFolderPath;

        public TreeView treeView
        {
            get
            {
                return folderTreeView;
            }

            set
            {
                folderTreeView = value;
            }
        }

        /// <summary>
        /// Product details used for captions. pd.pd_title is the caption of the message boxes in
        /// btnStart_Click, LoadData and ShowRunCompleted, so pd must be set before Start is
        /// pressed; otherwise a NullReferenceException is raised instead.
        /// </summary>
        public Product pd
        {
            get
            {
                return product;
            }

            set
            {
                product = value;
            }
        }

        public string SoftwareAs
        {
            get
            {
                return softwareAs;
            }

            set
            {
                softwareAs = value;
            }
        }

        public string DestinationStoreName
        {
            get
            {
                return destinationStoreName;
            }

            set
            {
                destinationStoreName = value;
            }
        }

        public string SourceFolderPath
        {
            get
            {
                return sourceFolderPath;
            }

            set
            {
                sourceFolderPath = value;
            }
        }

        /// <summary>
        /// Entries exported by LoadData, in list order. LoadData enumerates the list with foreach
        /// on the worker thread, so entries must not be added or removed while a run is in
        /// progress. List&lt;T&gt; enumeration would then throw InvalidOperationException, and
        /// LoadData's outer catch would end the run with that message.
        /// </summary>
        public List<clsFolderList> FolderList
        {
            get
            {
                return folderinfos;
            }

            set
            {
                folderinfos = value;
            }
        }

        public string tempPath
        {
            get
            {
                return tempFolderPath;
            }

            set
            {
                tempFolderPath = value;
            }
        }
        #endregion Declaration

        #region constructor

        /// <summary>
        /// Sets the default mode to oIp2h2Krio(158), the mode btnStart_Click also picks for the
        /// first combo entry and for any unrecognised text. It also creates empty working lists
        /// before InitializeComponent builds the controls.
        /// </summary>
        public ExportMboxData()
        {
            this.selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158);
            this.DestinationFolderPath = "";
            MBOXMessageList = new List<Mime>();
            MBOXMessageHeaderList = new List<clsMessageHeader>();
            InitializeComponent();
        }
        #endregion constructor

        #region button_click

        /// <summary>
        /// Sets the EML mode string oIp2h2Krio(168). btnStart_Click replaces selectedOption from
        /// comboBox1 before a run, so the value set here only lasts until the next Start.
        /// </summary>
        private void SelectEmlOption(object sender, EventArgs e)
        {
            selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(168);
        }

        /// <summary>
        /// Handles Start. With a non-empty selectedOption and button text equal to oIp2h2Krio(178),
        /// the text InitializeComponent sets, it fixes the mode and starts LoadData in the
        /// background. When the text does not match, which is the case once ShowRunCompleted has
        /// replaced it with a different string, the click closes the form. Errors while picking the
        /// mode or starting the worker are swallowed by the inner catch; only failures outside it
        /// reach the message box.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // StopProcess is zeroed here, and the Cancel handler sets it to 1.
                StopProcess = 0;

                if (this.selectedOption != "" && btnStart.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(178))
                {
                    // With SoftwareAs other than oIp2h2Krio(204), this notice appears on every run
                    // and the run still goes on. The same test later stops each folder after 30
                    // messages.
                    if (SoftwareAs != N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(204))
                        MessageBox.Show(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(216), pd.pd_title);
                    try
                    {
                        #region Setting Source Mailbox Type
                        // The combo text picks the output mode. Any unrecognised text falls back
                        // to the first mode, so selectedOption always holds one of the four values that
                        // LoadData branches on.
                        if (comboBox1.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260528))
                        {
                            this.selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158);
                        }
                        else if (comboBox1.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260554))
                        {
                            this.selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(168);
                        }
                        else if (comboBox1.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260580))
                        {
                            this.selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2744);
                        }
                        else if (comboBox1.Text == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260606))
                        {
                            this.selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1308);
                        }
                        else
                        {
                            this.selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158);
                        }
                        #endregion

                        // LoadData runs on a thread-pool thread, so every control it touches is
                        // reached through Invoke. The worker is a local with no RunWorkerCompleted
                        // handler and no cancellation support. StopProcess stops it, and LoadData
                        // restores the UI itself at its end.
                        BackgroundWorker backgroundWorker2 = new BackgroundWorker();
                        backgroundWorker2.DoWork +=
                            new DoWorkEventHandler(LoadData);
                        // RunWorkerAsync returns at once, so this handler ends while the export
                        // runs. btnStart is disabled by LoadData's first step on the worker, not
                        // here.
                        backgroundWorker2.RunWorkerAsync();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex4)
            {
                MessageBox.Show(ex4.Message, pd.pd_title);
            }
        }

        /// <summary>
        /// Worker-thread body of the export. It walks every checked folder in FolderList, loads its
        /// messages, and writes them in the mode chosen by selectedOption. Every stage swallows its own
        /// exceptions, so one bad message or folder does not stop the rest.
        /// </summary>
        public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                savedLogList = new List<savingLogProgress>();

                #region progress control
                // The worker's first action is to disable Start. The InvokeRequired test lets
                // LoadData also be called directly on the UI thread, where the else branch does
                // the same work without Invoke.
                if (btnStart.InvokeRequired)
                {
                    // This is a worker thread so delegate the task.
                    btnStart.Invoke(new MethodInvoker(this.DisableStartButton));
                }
                else
                {
                    // This is the UI thread so perform the task.
                    this.btnStart.Enabled = false;
                }
                #endregion progress control

                //##########################################
                //## IF : save source mail boxes to .pst
                //##########################################
                if (this.selectedOption == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158))
                {
                    // Opens the output store before the folder loop, since AddFolder and
                    // initFolder read newPST. getPSTPath builds the name from the
                    // DestinationFolderPath and DestinationStoreName fields and adds a timestamp
                    // when that file already exists, so a new store file is normally created.
                    // CreatePST opens an existing file only if the timestamped name also exists.
                    CreatePST(getPSTPath(DestinationFolderPath), DestinationStoreName);
                    foreach (clsFolderList folderInfo in FolderList)
                    {
                        // Checked once per folder here and once per message below, so Cancel takes
                        // effect at the next message. Messages already added stay in the store,
                        // and the store is still disposed by the finally block.
                        if (StopProcess == 1)
                            break;
                        // Unchecked entries are skipped: they get no progress row and their
                        // messages are not loaded.
                        if (folderInfo.TreeNode.Checked == true)
                        {
                            #region FOLDER FOR EACH

                            string currentDestFolderName;
                            string currentFolderName;
                            string sourceFolderName;

                            // A new row object per folder. Replacing the shared field makes
                            // AddProgressRow and later refreshes act on this folder's row, while
                            // rows of earlier folders keep their final counts. LoadMBOXs raises
                            // loaded_message_count, and the loop below raises saved_message_count.
                            savingProgress = new savingLogProgress();
                            savingProgress.mailbox_name = DestinationStoreName;
                            savingProgress.folder_path = folderInfo.TreeNode.FullPath;
                            savingProgress.loaded_message_count = 0;
                            savingProgress.saved_message_count = 0;

                            #region progress control
                            // Invoke is synchronous, so the row is in the list before LoadMBOXs
                            // starts raising its loaded count.
                            if (progressBar1.InvokeRequired)
                            {
                                // This is a worker thread so delegate the task.
                                progressBar1.Invoke(new MethodInvoker(this.AddProgressRow));
                            }
                            else
                            {
                                // This is the UI thread so perform the task.
                                if (savingProgress != null)
                                {
                                    dataGridView.AddObject(savingProgress);
                                    dataGridView.RefreshObject(savingProgress);
                                    dataGridView.EnsureVisible(dataGridView.GetItemCount() - 1);
                                }
                            }
                            #endregion progress control

                            // Fresh lists before each load. LoadMBOXs appends to these fields and
                            // hands the same objects to the entry, so without new lists the
                            // previous folder's messages would be exported again under this
                            // folder.
                            MBOXMessageList = new List<Mime>();
                            MBOXMessageHeaderList = new List<clsMessageHeader>();

                            // When LoadMBOXs assigns nothing (a directory containing no files, or
                            // a failure before its assignment), the entry keeps the lists it
                            // already had. If those are null, the test below skips the folder, and
                            // only its empty progress row remains.
                            LoadMBOXs(folderInfo);

                            sourceFolderName = "";
                            currentFolderName = "";
                            // A null header list means the folder was never loaded. Such a folder
                            // gets no PST folder and no messages.
                            if (folderInfo.MBOXMessageHeaderList != null)
                            {
                                // Exactly one header record makes the destination come from the
                                // parent tree node instead of the node itself. For a node whose
                                // path is SourceFolderPath followed by \Box\One, one message
                                // targets \Box, while two messages target \Box\One. For a node
                                // with no parent, Parent is null, and the NullReferenceException
                                // ends the whole run through LoadData's outer catch.
                                if (folderInfo.MBOXMessageHeaderList.Count == 1)
                                {
                                    sourceFolderName = SourceFolderPath;
                                    currentFolderName = folderInfo.TreeNode.Parent.FullPath;
                                }
                                else
                                {
                                    sourceFolderName = SourceFolderPath;
                                    currentFolderName = folderInfo.TreeNode.FullPath;
                                }
                                // Every occurrence of SourceFolderPath is removed, not only a
                                // leading one. For example, SourceFolderPath C:\Mail and node
                                // C:\Mail\Inbox give \Inbox. AddFolder and initFolder split that
                                // on Path.DirectorySeparatorChar, so the first segment is the
                                // empty text before the leading separator.
                                currentDestFolderName = currentFolderName.Replace(SourceFolderPath, "");
                                // Creates any missing folders along the relative path in newPST,
                                // typed by AddFolder's mapping of oIp2h2Krio(324), or by segment
                                // name when the type is empty. It must run before initFolder,
                                // which creates untyped folders for any segments it cannot find.
                                AddFolder(currentDestFolderName, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(324));
                                // Resolves the same path again to set currentFolder, the target of
                                // AddMessage below. This call sits outside the inner try, so a
                                // throw from initFolder's final RetrieveFullPath ends the run
                                // through the outer catch.
                                initFolder(currentDestFolderName);
                                try
                                {
                                    // Folders with no loaded messages still get their PST folder
                                    // above; only the message loop is skipped.
                                    if (folderInfo.MBOXMessageList.Count() > 0)
                                    {
                                        int countfile = folderInfo.MBOXMessageList.Count();

                                        #region progress control
                                        // progressBar1.Maximum becomes this folder's message
                                        // count, and Value is set to counti after each message.
                                        // counti never exceeds that count, so Value stays in
                                        // range. With the 30-message cap the bar stops short of
                                        // Maximum, for example at 30 of 45.
                                        if (lblSubject.InvokeRequired)
                                        {
                                            // This is a worker thread so delegate the task.
                                            lblSubject.Invoke(new MethodInvoker(delegate
                                                {
                                                    progressBar1.Maximum = countfile;
                                                    // This is the UI thread so perform the task.
                                                    lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3874) + sourceFolderName;
                                                }
                                            ));
                                        }
                                        else
                                        {
                                            progressBar1.Maximum = countfile;
                                            // This is the UI thread so perform the task.
                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3874) + sourceFolderName;
                                        }
                                        #endregion progress control

                                        if (countfile > 0)
                                        {
                                            // 1-based number of the current message in the folder.
                                            // It is raised before the try, so messages whose
                                            // conversion fails are numbered too, and counti can
                                            // run ahead of saved_message_count.
                                            int counti = 0;

                                            foreach (Mime msg_ in folderInfo.MBOXMessageList)
                                            {
                                                counti += 1;
                                                // When SoftwareAs differs from oIp2h2Krio(204), the
                                                // 31st message ends the loop, so at most 30 messages
                                                // per folder are written. A folder of 45 messages
                                                // yields 30, and the next folder starts counting
                                                // again at 1.
                                                if (SoftwareAs != N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(204) && counti > 30)
                                                    break;
                                                if (StopProcess == 1)
                                                    break;
                                                try
                                                {
                                                    #region IF1 : save source to .pst

                                                    // When MimeEntities is null, the whole block below
                                                    // is skipped, and an empty MapiMessage is still
                                                    // added to the folder and counted as saved.
                                                    MimeEntity[] me = msg_.MimeEntities;
                                                    Aspose.Email.Mapi.MapiMessage msg = new Aspose.Email.Mapi.MapiMessage();
                                                    String subject = "";

                                                    if (me != null)
                                                    {
                                                        try
                                                        {
                                                            // Copies sender, recipients, subject and dates. A
                                                            // throw here skips the status subject and the read
                                                            // flag, but the attachments and body below still
                                                            // run, since each part has its own try.
                                                            GetMessageHeader(msg_, msg);
                                                            // This subject only feeds the status label. The
                                                            // stored subject is the one GetMessageHeader took
                                                            // from the last entity that has one.
                                                            subject = msg_.MainEntity.Subject;
                                                            // Marks the copied message as read in the target.
                                                            msg.SetMessageFlags(Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        #region set attachment

                                                        // Only attachments with a
                                                        // ContentDisposition_FileName are carried over. Each
                                                        // is added from its decoded Data, or from
                                                        // DataEncoded if that throws, so a part that fails
                                                        // both ways is dropped while the message and its
                                                        // other attachments are kept. If Attachments itself
                                                        // throws, the per-message catch drops the whole
                                                        // message.
                                                        int rLength = msg_.Attachments.Length;
                                                        for (int i = 0; i <= rLength - 1; i++)
                                                        {
                                                            if (msg_.Attachments[i].ContentDisposition_FileName != null)
                                                            {
                                                                try
                                                                {
                                                                    msg.Attachments.Add(msg_.Attachments[i].ContentDisposition_FileName, msg_.Attachments[i].Data);
                                                                }
                                                                catch
                                                                {
                                                                    try
                                                                    {
                                                                        msg.Attachments.Add(msg_.Attachments[i].ContentDisposition_FileName, msg_.Attachments[i].DataEncoded);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        #endregion set attachment

                                                        #region set body

                                                        // Body choice: HTML when BodyHtml is set; otherwise
                                                        // BodyText, stored as RTF when it contains
                                                        // oIp2h2Krio(3898) and as plain text when it does
                                                        // not; otherwise the raw data of the MIME entities.
                                                        // A failure leaves the message without a body but
                                                        // does not stop it from being added.
                                                        try
                                                        {
                                                            if (msg_.BodyHtml != null)
                                                            {
                                                                msg.SetBodyContent(msg_.BodyHtml, Aspose.Email.Mapi.BodyContentType.Html);
                                                            }
                                                            else
                                                            {
                                                                if (msg_.BodyText != null)
                                                                {
                                                                    if (msg_.BodyText.Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3898)))
                                                                    {
                                                                        msg.SetBodyContent(msg_.BodyText, Aspose.Email.Mapi.BodyContentType.Rtf);
                                                                    }
                                                                    else
                                                                    {
                                                                        msg.SetBodyContent(msg_.BodyText, Aspose.Email.Mapi.BodyContentType.PlainText);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // With neither body text set, every entity that has
                                                                    // Data is decoded by ConvertBytesToText and set as
                                                                    // an RTF body. Each call sets the body again, so the
                                                                    // last entity with data decides it. For example, if
                                                                    // entities 0 and 2 carry data and entity 1 does not,
                                                                    // the body comes from entity 2.
                                                                    int rlengthMimeTypeRoot = msg_.MimeEntities.Length;

                                                                    if (rlengthMimeTypeRoot > 0)
                                                                    {
                                                                        for (int i = 0; i <= rlengthMimeTypeRoot - 1; i++)
                                                                        {
                                                                            MimeEntity childMimeEntities = msg_.MimeEntities[i];

                                                                            if (childMimeEntities.Data != null)
                                                                            {
                                                                                byte[] bytes = childMimeEntities.Data;
                                                                                msg.SetBodyContent(ConvertBytesToText(bytes), Aspose.Email.Mapi.BodyContentType.Rtf);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {

                                                        }
                                                        #endregion set body
                                                    }

                                                    // Adds the message to currentFolder, which
                                                    // initFolder set for this tree node. If this throws,
                                                    // the message is neither stored nor counted.
                                                    currentFolder.AddMessage(msg);
                                                    #endregion IF1 : save source to .pst

                                                    // Raised only after the write succeeded, so a row's
                                                    // saved count can be lower than its loaded count
                                                    // when messages fail.
                                                    savingProgress.saved_message_count += 1;

                                                    #region progress control
                                                    // Each message triggers two synchronous Invoke
                                                    // calls, so the worker waits for the UI thread to
                                                    // redraw the row and the label before converting the
                                                    // next message.
                                                    if (progressBar1.InvokeRequired)
                                                    {
                                                        // This is a worker thread so delegate the task.
                                                        progressBar1.Invoke(new MethodInvoker(this.RefreshProgressRow));
                                                    }
                                                    else
                                                    {
                                                        // This is the UI thread so perform the task.
                                                        if (savingProgress != null)
                                                        {
                                                            dataGridView.RefreshObject(savingProgress);
                                                        }
                                                    }

                                                    // The bar is updated only in the Invoke branch; when
                                                    // this runs on the UI thread, the block changes the
                                                    // label alone.
                                                    if (lblSubject.InvokeRequired)
                                                    {
                                                        lblSubject.Invoke(new MethodInvoker(delegate
                                                        {
                                                            // This is the UI thread so perform the task.
                                                            progressBar1.Value = counti;
                                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3914) + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(492) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        // This is the UI thread so perform the task.
                                                        lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3914) + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(492) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                                    }
                                                    #endregion progress control
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                    }

                                }
                                catch
                                {

                                }
                            }
                            #region clear object

                            // Releases the folder's parsed messages once it is done. These are the
                            // same objects as MBOXMessageList and MBOXMessageHeaderList, so those
                            // fields are emptied too. With null lists, the NullReferenceException
                            // is swallowed.
                            try
                            {
                                folderInfo.MBOXMessageHeaderList.Clear();
                                folderInfo.MBOXMessageList.Clear();
                            }
                            catch (Exception)
                            {

                            }
                            #endregion clear object
                            #endregion FOLDER FOR EACH folder
                        }//END IF:check selected folder
                    }//END FOR:each folder

                }


                //##########################################
                //## IF : save source mail boxes to disk
                //##########################################
                else if (this.selectedOption == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2744))
                {
                    // Disk mode: each message is saved as a standalone message file in a directory
                    // tree that mirrors the source folders under DestinationFolderPath.
                    foreach (clsFolderList folderInfo in FolderList)
                    {
                        // Each checked folder goes through the same stop check, progress row and
                        // LoadMBOXs call as in the PST branch. No PST store is opened in this
                        // mode.
                        if (StopProcess == 1)
                            break;
                        if (folderInfo.TreeNode.Checked == true)
                        {
                            #region FOLDER FOR EACH

                            string currentFolderName;
                            string folderName;
                            string sourceFolderName;

                            savingProgress = new savingLogProgress();
                            savingProgress.mailbox_name = DestinationStoreName;
                            savingProgress.folder_path = folderInfo.TreeNode.FullPath;
                            savingProgress.loaded_message_count = 0;
                            savingProgress.saved_message_count = 0;

                            #region progress control
                            if (progressBar1.InvokeRequired)
                            {
                                // This is a worker thread so delegate the task.
                                progressBar1.Invoke(new MethodInvoker(this.AddProgressRow));
                            }
                            else
                            {
                                // This is the UI thread so perform the task.
                                if (savingProgress != null)
                                {
                                    dataGridView.AddObject(savingProgress);
                                    dataGridView.RefreshObject(savingProgress);
                                    dataGridView.EnsureVisible(dataGridView.GetItemCount() - 1);
                                }
                            }
                            #endregion progress control

                            MBOXMessageList = new List<Mime>();
                            MBOXMessageHeaderList = new List<clsMessageHeader>();
                            LoadMBOXs(folderInfo);


                            sourceFolderName = "";
                            currentFolderName = "";
                            if (folderInfo.MBOXMessageHeaderList != null)
                            {
                                // Same single-message rule as the PST branch: one header record
                                // sends the folder's messages to the directory of the node's
                                // parent.
                                if (folderInfo.MBOXMessageHeaderList.Count == 1)
                                {
                                    sourceFolderName = SourceFolderPath;
                                    currentFolderName = folderInfo.TreeNode.Parent.FullPath;
                                }
                                else
                                {
                                    sourceFolderName = SourceFolderPath;
                                    currentFolderName = folderInfo.TreeNode.FullPath;
                                }
                                // The target directory is DestinationFolderPath plus the relative source
                                // path. The second Replace rewrites one separator form into the
                                // form used at the join.
                                folderName = DestinationFolderPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + currentFolderName.Replace(SourceFolderPath, "");
                                folderName = folderName.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(21758), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402));
                                // Directory.CreateDirectory makes every missing level and does
                                // nothing when the directory already exists. It runs outside the
                                // inner try, so a path it rejects ends the whole run through the
                                // outer catch. A folder with no messages still gets its directory.
                                System.IO.Directory.CreateDirectory(folderName);

                                try
                                {
                                    if (folderInfo.MBOXMessageList.Count() > 0)
                                    {
                                        int countfile = folderInfo.MBOXMessageList.Count();

                                        #region progress control
                                        if (lblSubject.InvokeRequired)
                                        {
                                            // This is a worker thread so delegate the task.
                                            lblSubject.Invoke(new MethodInvoker(delegate
                                            {
                                                // This is the UI thread so perform the task.
                                                progressBar1.Maximum = countfile;
                                                lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3874) + sourceFolderName;
                                            }
                                        ));
                                        }
                                        else
                                        {
                                            // This is the UI thread so perform the task.
                                            progressBar1.Maximum = countfile;
                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3874) + sourceFolderName;
                                        }
                                        #endregion progress control

                                        if (countfile > 0)
                                        {
                                            int counti = 0;

                                            foreach (Mime msg_ in folderInfo.MBOXMessageList)
                                            {
                                                counti += 1;

                                                // Same 30-message cap as the PST branch, with the
                                                // same counting.
                                                if (SoftwareAs != N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(204) && counti > 30)
                                                    break;
                                                if (StopProcess == 1)
                                                    break;

                                                try
                                                {
                                                    #region IF1 : set message info.

                                                    MimeEntity[] me = msg_.MimeEntities;
                                                    Aspose.Email.Mapi.MapiMessage msg = new Aspose.Email.Mapi.MapiMessage();
                                                    String subject = "";

                                                    // With MimeEntities null, the message still reaches
                                                    // the save below with no subject, so it is written
                                                    // under the empty-subject name.
                                                    if (me != null)
                                                    {
                                                        try
                                                        {
                                                            GetMessageHeader(msg_, msg);
                                                            subject = msg_.MainEntity.Subject;
                                                            msg.SetMessageFlags(Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                        #region set attachment
                                                        int rLength = msg_.Attachments.Length;
                                                        for (int i = 0; i <= rLength - 1; i++)
                                                        {
                                                            if (msg_.Attachments[i].ContentDisposition_FileName != null)
                                                            {
                                                                try
                                                                {
                                                                    msg.Attachments.Add(msg_.Attachments[i].ContentDisposition_FileName, msg_.Attachments[i].Data);
                                                                }
                                                                catch
                                                                {
                                                                    try
                                                                    {
                                                                        msg.Attachments.Add(msg_.Attachments[i].ContentDisposition_FileName, msg_.Attachments[i].DataEncoded);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        #endregion set attachment

                                                        #region set body
                                                        try
                                                        {
                                                            if (msg_.BodyHtml != null)
                                                            {
                                                                msg.SetBodyContent(msg_.BodyHtml, Aspose.Email.Mapi.BodyContentType.Html);
                                                            }
                                                            else if (msg_.BodyText != null)
                                                            {
                                                                if (msg_.BodyText.Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3898)))
                                                                {
                                                                    msg.SetBodyContent(msg_.BodyText, Aspose.Email.Mapi.BodyContentType.Rtf);
                                                                }
                                                                else
                                                                {
                                                                    msg.SetBodyContent(msg_.BodyText, Aspose.Email.Mapi.BodyContentType.PlainText);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Same body fallback as the PST branch: the last
                                                                // entity with data becomes the RTF body.
                                                                int rlengthMimeTypeRoot = msg_.MimeEntities.Length;
                                                                if (rlengthMimeTypeRoot > 0)
                                                                {
                                                                    for (int i = 0; i <= rlengthMimeTypeRoot - 1; i++)
                                                                    {
                                                                        MimeEntity childMimeEntities = msg_.MimeEntities[i];
                                                                        if (childMimeEntities.Data != null)
                                                                        {
                                                                            byte[] bytes = childMimeEntities.Data;
                                                                            msg.SetBodyContent(ConvertBytesToText(bytes), Aspose.Email.Mapi.BodyContentType.Rtf);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        #endregion set body
                                                    }

                                                    // The subject is cleaned (a missing one counts as
                                                    // empty), and four characters are replaced one by one,
                                                    // so the subject can be used as a file name.
                                                    string subject_tmp = RemoveSpecialCharacters(msg.Subject ?? "");
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(374), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2582), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2246), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));

                                                    // The file name comes from the subject. When that file
                                                    // already exists, the message number is added, so a
                                                    // later message with the same subject does not
                                                    // overwrite the earlier file.
                                                    var fileName = folderName + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + subject_tmp + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(362);
                                                    if (File.Exists(fileName))
                                                        fileName = folderName + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + subject_tmp + "_" + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(362);

                                                    // Unlike the EML and HTML branches, no SaveOptions
                                                    // is passed here, so MapiMessage's default save
                                                    // format applies. Only one alternative name is
                                                    // tried: a numbered name that also exists is not
                                                    // checked again. For example, messages 1 and 4 with
                                                    // the same subject X give X plus oIp2h2Krio(362) and
                                                    // X_4 plus oIp2h2Krio(362).
                                                    msg.Save(fileName);
                                                    #endregion IF1 : set message info.

                                                    // Counted only after Save returns, so a failed save
                                                    // leaves the count unchanged.
                                                    savingProgress.saved_message_count += 1;

                                                    #region progress control
                                                    if (progressBar1.InvokeRequired)
                                                    {
                                                        // This is a worker thread so delegate the task.
                                                        progressBar1.Invoke(new MethodInvoker(this.RefreshProgressRow));
                                                    }
                                                    else
                                                    {
                                                        // This is the UI thread so perform the task.
                                                        if (savingProgress != null)
                                                        {
                                                            dataGridView.RefreshObject(savingProgress);
                                                        }
                                                    }

                                                    if (lblSubject.InvokeRequired)
                                                    {
                                                        lblSubject.Invoke(new MethodInvoker(delegate
                                                        {
                                                            // This is the UI thread so perform the task.
                                                            progressBar1.Value = counti;
                                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3914) + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(492) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        // This is the UI thread so perform the task.
                                                        lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3914) + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(492) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                                    }
                                                    #endregion progress control
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                    }
                                }
                                catch
                                {
                                }
                            }

                            #region clear object

                            // Same clean-up as the PST branch. It also runs for folders that were
                            // skipped or whose loading failed.
                            try
                            {
                                folderInfo.MBOXMessageHeaderList.Clear();
                                folderInfo.MBOXMessageList.Clear();
                            }
                            catch (Exception)
                            {

                            }
                            #endregion clear object

                            #endregion FOLDER FOR EACH folder
                        }//END IF:check selected folder
                    }//END FOR:each folder

                }

                //##########################################
                //## IF : save source mail boxes to disk in .eml type
                //##########################################
                else if (this.selectedOption == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(168))
                {
                    // Same per-folder flow as the disk branch. Only the file suffix differs:
                    // oIp2h2Krio(408), which LoadMBOXs also uses to pick input files. The save
                    // also uses SaveOptions.DefaultEml.
                    foreach (clsFolderList folderInfo in FolderList)
                    {
                        if (StopProcess == 1)
                            break;
                        if (folderInfo.TreeNode.Checked == true)
                        {
                            #region FOLDER FOR EACH

                            string currentFolderName;
                            string folderName;
                            string sourceFolderName;

                            savingProgress = new savingLogProgress();
                            savingProgress.mailbox_name = DestinationStoreName;
                            savingProgress.folder_path = folderInfo.TreeNode.FullPath;
                            savingProgress.loaded_message_count = 0;
                            savingProgress.saved_message_count = 0;

                            #region progress control
                            if (progressBar1.InvokeRequired)
                            {
                                // This is a worker thread so delegate the task.
                                progressBar1.Invoke(new MethodInvoker(this.AddProgressRow));
                            }
                            else
                            {
                                // This is the UI thread so perform the task.
                                if (savingProgress != null)
                                {
                                    dataGridView.AddObject(savingProgress);
                                    dataGridView.RefreshObject(savingProgress);
                                    dataGridView.EnsureVisible(dataGridView.GetItemCount() - 1);
                                }
                            }
                            #endregion progress control

                            MBOXMessageList = new List<Mime>();
                            MBOXMessageHeaderList = new List<clsMessageHeader>();
                            LoadMBOXs(folderInfo);


                            sourceFolderName = "";
                            currentFolderName = "";
                            if (folderInfo.MBOXMessageHeaderList != null)
                            {
                                if (folderInfo.MBOXMessageHeaderList.Count == 1)
                                {
                                    sourceFolderName = SourceFolderPath;
                                    currentFolderName = folderInfo.TreeNode.Parent.FullPath;
                                }
                                else
                                {
                                    sourceFolderName = SourceFolderPath;
                                    currentFolderName = folderInfo.TreeNode.FullPath;
                                }
                                // Same directory rule as the disk branch, so both modes produce
                                // the same layout for one source.
                                folderName = DestinationFolderPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + currentFolderName.Replace(SourceFolderPath, "");
                                folderName = folderName.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(21758), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402));
                                System.IO.Directory.CreateDirectory(folderName);

                                try
                                {
                                    if (folderInfo.MBOXMessageList.Count() > 0)
                                    {
                                        int countfile = folderInfo.MBOXMessageList.Count();

                                        #region progress control
                                        if (lblSubject.InvokeRequired)
                                        {
                                            // This is a worker thread so delegate the task.
                                            lblSubject.Invoke(new MethodInvoker(delegate
                                            {
                                                // This is the UI thread so perform the task.
                                                progressBar1.Maximum = countfile;
                                                lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3874) + sourceFolderName;
                                            }
                                        ));
                                        }
                                        else
                                        {
                                            // This is the UI thread so perform the task.
                                            progressBar1.Maximum = countfile;
                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3874) + sourceFolderName;
                                        }
                                        #endregion progress control

                                        if (countfile > 0)
                                        {
                                            int counti = 0;

                                            foreach (Mime msg_ in folderInfo.MBOXMessageList)
                                            {
                                                counti += 1;

                                                // Same 30-message cap as the other branches.
                                                if (SoftwareAs != N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(204) && counti > 30)
                                                    break;
                                                if (StopProcess == 1)
                                                    break;

                                                try
                                                {
                                                    #region IF1 : set message info.

                                                    MimeEntity[] me = msg_.MimeEntities;
                                                    Aspose.Email.Mapi.MapiMessage msg = new Aspose.Email.Mapi.MapiMessage();
                                                    String subject = "";

                                                    if (me != null)
                                                    {
                                                        try
                                                        {
                                                            GetMessageHeader(msg_, msg);
                                                            subject = msg_.MainEntity.Subject;
                                                            msg.SetMessageFlags(Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                        #region set attachment
                                                        int rLength = msg_.Attachments.Length;
                                                        for (int i = 0; i <= rLength - 1; i++)
                                                        {
                                                            if (msg_.Attachments[i].ContentDisposition_FileName != null)
                                                            {
                                                                try
                                                                {
                                                                    msg.Attachments.Add(msg_.Attachments[i].ContentDisposition_FileName, msg_.Attachments[i].Data);
                                                                }
                                                                catch
                                                                {
                                                                    try
                                                                    {
                                                                        msg.Attachments.Add(msg_.Attachments[i].ContentDisposition_FileName, msg_.Attachments[i].DataEncoded);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        #endregion set attachment

                                                        #region set body
                                                        try
                                                        {
                                                            if (msg_.BodyHtml != null)
                                                            {
                                                                msg.SetBodyContent(msg_.BodyHtml, Aspose.Email.Mapi.BodyContentType.Html);
                                                            }
                                                            else if (msg_.BodyText != null)
                                                            {
                                                                if (msg_.BodyText.Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3898)))
                                                                {
                                                                    msg.SetBodyContent(msg_.BodyText, Aspose.Email.Mapi.BodyContentType.Rtf);
                                                                }
                                                                else
                                                                {
                                                                    msg.SetBodyContent(msg_.BodyText, Aspose.Email.Mapi.BodyContentType.PlainText);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                int rlengthMimeTypeRoot = msg_.MimeEntities.Length;
                                                                if (rlengthMimeTypeRoot > 0)
                                                                {
                                                                    for (int i = 0; i <= rlengthMimeTypeRoot - 1; i++)
                                                                    {
                                                                        MimeEntity childMimeEntities = msg_.MimeEntities[i];
                                                                        if (childMimeEntities.Data != null)
                                                                        {
                                                                            byte[] bytes = childMimeEntities.Data;
                                                                            msg.SetBodyContent(ConvertBytesToText(bytes), Aspose.Email.Mapi.BodyContentType.Rtf);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        #endregion set body
                                                    }

                                                    // Same subject clean-up as the disk branch. An empty
                                                    // subject gives a file name made of the suffix
                                                    // alone.
                                                    string subject_tmp = RemoveSpecialCharacters(msg.Subject ?? "");
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(374), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2582), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2246), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));

                                                    var fileName = folderName + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + subject_tmp + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(408);
                                                    // A second message with the same cleaned subject
                                                    // gets an underscore and its counti before the
                                                    // suffix; the numbered name is not tested again.
                                                    if (File.Exists(fileName))
                                                        fileName = folderName + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + subject_tmp + "_" + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(408);

                                                    // SaveOptions.DefaultEml writes the MapiMessage in
                                                    // EML form.
                                                    msg.Save(fileName, Aspose.Email.SaveOptions.DefaultEml);
                                                    #endregion IF1 : set message info.

                                                    savingProgress.saved_message_count += 1;

                                                    #region progress control
                                                    if (progressBar1.InvokeRequired)
                                                    {
                                                        // This is a worker thread so delegate the task.
                                                        progressBar1.Invoke(new MethodInvoker(this.RefreshProgressRow));
                                                    }
                                                    else
                                                    {
                                                        // This is the UI thread so perform the task.
                                                        if (savingProgress != null)
                                                        {
                                                            dataGridView.RefreshObject(savingProgress);
                                                        }
                                                    }

                                                    if (lblSubject.InvokeRequired)
                                                    {
                                                        lblSubject.Invoke(new MethodInvoker(delegate
                                                        {
                                                            // This is the UI thread so perform the task.
                                                            progressBar1.Value = counti;
                                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3914) + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(492) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        // This is the UI thread so perform the task.
                                                        lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3914) + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(492) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                                    }
                                                    #endregion progress control
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                    }
                                }
                                catch
                                {
                                }
                            }

                            #region clear object

                            try
                            {
                                folderInfo.MBOXMessageHeaderList.Clear();
                                folderInfo.MBOXMessageList.Clear();
                            }
                            catch (Exception)
                            {

                            }
                            #endregion clear object

                            #endregion FOLDER FOR EACH folder
                        }//END IF:check selected folder
                    }//END FOR:each folder

                }


                //##########################################
                //## IF : save source mail boxes to disk in .html type
                //##########################################
                else if (this.selectedOption == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1308))
                {
                    // HTML mode runs the same flow again, with the suffix oIp2h2Krio(8452) and
                    // SaveOptions.DefaultHtml in place of the EML ones.
                    foreach (clsFolderList folderInfo in FolderList)
                    {
                        if (StopProcess == 1)
                            break;
                        if (folderInfo.TreeNode.Checked == true)
                        {
                            #region FOLDER FOR EACH

                            string currentFolderName;
                            string folderName;
                            string sourceFolderName;

                            savingProgress = new savingLogProgress();
                            savingProgress.mailbox_name = DestinationStoreName;
                            savingProgress.folder_path = folderInfo.TreeNode.FullPath;
                            savingProgress.loaded_message_count = 0;
                            savingProgress.saved_message_count = 0;

                            #region progress control
                            if (progressBar1.InvokeRequired)
                            {
                                // This is a worker thread so delegate the task.
                                progressBar1.Invoke(new MethodInvoker(this.AddProgressRow));
                            }
                            else
                            {
                                // This is the UI thread so perform the task.
                                if (savingProgress != null)
                                {
                                    dataGridView.AddObject(savingProgress);
                                    dataGridView.RefreshObject(savingProgress);
                                    dataGridView.EnsureVisible(dataGridView.GetItemCount() - 1);
                                }
                            }
                            #endregion progress control

                            MBOXMessageList = new List<Mime>();
                            MBOXMessageHeaderList = new List<clsMessageHeader>();
                            LoadMBOXs(folderInfo);


                            sourceFolderName = "";
                            currentFolderName = "";
                            if (folderInfo.MBOXMessageHeaderList != null)
                            {
                                if (folderInfo.MBOXMessageHeaderList.Count == 1)
                                {
                                    sourceFolderName = SourceFolderPath;
                                    currentFolderName = folderInfo.TreeNode.Parent.FullPath;
                                }
                                else
                                {
                                    sourceFolderName = SourceFolderPath;
                                    currentFolderName = folderInfo.TreeNode.FullPath;
                                }
                                folderName = DestinationFolderPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + currentFolderName.Replace(SourceFolderPath, "");
                                folderName = folderName.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(21758), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402));
                                System.IO.Directory.CreateDirectory(folderName);

                                try
                                {
                                    if (folderInfo.MBOXMessageList.Count() > 0)
                                    {
                                        int countfile = folderInfo.MBOXMessageList.Count();

                                        #region progress control
                                        if (lblSubject.InvokeRequired)
                                        {
                                            // This is a worker thread so delegate the task.
                                            lblSubject.Invoke(new MethodInvoker(delegate
                                            {
                                                // This is the UI thread so perform the task.
                                                progressBar1.Maximum = countfile;
                                                lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3874) + sourceFolderName;
                                            }
                                        ));
                                        }
                                        else
                                        {
                                            // This is the UI thread so perform the task.
                                            progressBar1.Maximum = countfile;
                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3874) + sourceFolderName;
                                        }
                                        #endregion progress control

                                        if (countfile > 0)
                                        {
                                            int counti = 0;

                                            foreach (Mime msg_ in folderInfo.MBOXMessageList)
                                            {
                                                counti += 1;

                                                if (SoftwareAs != N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(204) && counti > 30)
                                                    break;
                                                if (StopProcess == 1)
                                                    break;

                                                try
                                                {
                                                    #region IF1 : set message info.

                                                    MimeEntity[] me = msg_.MimeEntities;
                                                    Aspose.Email.Mapi.MapiMessage msg = new Aspose.Email.Mapi.MapiMessage();
                                                    String subject = "";

                                                    if (me != null)
                                                    {
                                                        try
                                                        {
                                                            GetMessageHeader(msg_, msg);
                                                            subject = msg_.MainEntity.Subject;
                                                            msg.SetMessageFlags(Aspose.Email.Mapi.MapiMessageFlags.MSGFLAG_READ);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                        #region set attachment
                                                        int rLength = msg_.Attachments.Length;
                                                        for (int i = 0; i <= rLength - 1; i++)
                                                        {
                                                            if (msg_.Attachments[i].ContentDisposition_FileName != null)
                                                            {
                                                                try
                                                                {
                                                                    msg.Attachments.Add(msg_.Attachments[i].ContentDisposition_FileName, msg_.Attachments[i].Data);
                                                                }
                                                                catch
                                                                {
                                                                    try
                                                                    {
                                                                        msg.Attachments.Add(msg_.Attachments[i].ContentDisposition_FileName, msg_.Attachments[i].DataEncoded);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        #endregion set attachment

                                                        #region set body
                                                        try
                                                        {
                                                            if (msg_.BodyHtml != null)
                                                            {
                                                                msg.SetBodyContent(msg_.BodyHtml, Aspose.Email.Mapi.BodyContentType.Html);
                                                            }
                                                            else if (msg_.BodyText != null)
                                                            {
                                                                if (msg_.BodyText.Contains(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3898)))
                                                                {
                                                                    msg.SetBodyContent(msg_.BodyText, Aspose.Email.Mapi.BodyContentType.Rtf);
                                                                }
                                                                else
                                                                {
                                                                    msg.SetBodyContent(msg_.BodyText, Aspose.Email.Mapi.BodyContentType.PlainText);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                int rlengthMimeTypeRoot = msg_.MimeEntities.Length;
                                                                if (rlengthMimeTypeRoot > 0)
                                                                {
                                                                    for (int i = 0; i <= rlengthMimeTypeRoot - 1; i++)
                                                                    {
                                                                        MimeEntity childMimeEntities = msg_.MimeEntities[i];
                                                                        if (childMimeEntities.Data != null)
                                                                        {
                                                                            byte[] bytes = childMimeEntities.Data;
                                                                            msg.SetBodyContent(ConvertBytesToText(bytes), Aspose.Email.Mapi.BodyContentType.Rtf);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        #endregion set body
                                                    }

                                                    string subject_tmp = RemoveSpecialCharacters(msg.Subject ?? "");
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(374), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2582), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
                                                    subject_tmp = subject_tmp.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2246), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));

                                                    // Name collisions are handled as in the other file
                                                    // modes, numbered with counti.
                                                    var fileName = folderName + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + subject_tmp + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8452);
                                                    if (File.Exists(fileName))
                                                        fileName = folderName + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + subject_tmp + "_" + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(8452);

                                                    // SaveOptions.DefaultHtml writes the message out as
                                                    // HTML.
                                                    msg.Save(fileName, Aspose.Email.SaveOptions.DefaultHtml);
                                                    #endregion IF1 : set message info.

                                                    savingProgress.saved_message_count += 1;

                                                    #region progress control
                                                    if (progressBar1.InvokeRequired)
                                                    {
                                                        // This is a worker thread so delegate the task.
                                                        progressBar1.Invoke(new MethodInvoker(this.RefreshProgressRow));
                                                    }
                                                    else
                                                    {
                                                        // This is the UI thread so perform the task.
                                                        if (savingProgress != null)
                                                        {
                                                            dataGridView.RefreshObject(savingProgress);
                                                        }
                                                    }

                                                    if (lblSubject.InvokeRequired)
                                                    {
                                                        lblSubject.Invoke(new MethodInvoker(delegate
                                                        {
                                                            // This is the UI thread so perform the task.
                                                            progressBar1.Value = counti;
                                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3914) + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(492) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        // This is the UI thread so perform the task.
                                                        lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3914) + counti + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(492) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                                    }
                                                    #endregion progress control
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }

                                    }
                                }
                                catch
                                {
                                }
                            }

                            #region clear object

                            try
                            {
                                folderInfo.MBOXMessageHeaderList.Clear();
                                folderInfo.MBOXMessageList.Clear();
                            }
                            catch (Exception)
                            {

                            }
                            #endregion clear object

                            #endregion FOLDER FOR EACH folder
                        }//END IF:check selected folder
                    }//END FOR:each folder

                }

                #region progress control
                // The UI is restored only after every checked folder has been processed. When
                // called from the worker, ShowRunCompleted does the same work as the else block.
                if (btnStart.InvokeRequired)
                {
                    // This is a worker thread so delegate the task.
                    btnStart.Invoke(new MethodInvoker(this.ShowRunCompleted));
                }
                else
                {
                    // This is the UI thread so perform the task.
                    this.btnStart.Enabled = true;

                    // The completion message also appears when StopProcess ended the loops early
                    // or when every folder was skipped; only an exception leads to the other
                    // ending.
                    this.lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(556);

                    // Changing Start's text makes the next click close the form, unless this
                    // string equals oIp2h2Krio(178); see btnStart_Click.
                    btnStart.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(626);
                    MessageBox.Show(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(648), pd.pd_title);
                }
                #endregion progress control
            }
            catch (Exception ex)
            {
                // A run that stops on an error is not reported as done: Start is enabled again
                // and the error is shown.
                btnStart.Invoke(new MethodInvoker(delegate
                {
                    // Start is enabled again but its text is unchanged, so the next click starts a
                    // new run rather than closing the form.
                    this.btnStart.Enabled = true;
                    MessageBox.Show(ex.Message, pd.pd_title);
                }));
            }
            finally
            {
                // Runs after success, stop and error alike, so the store is released even when the
                // run failed; see newPST for runs in other modes.
                ReleaseStore();
            }
        }

        /// <summary>
        /// Decodes bytes with a StreamReader that has no explicit encoding: it honours a byte-order
        /// mark and otherwise reads UTF-8. An empty array gives an empty string. Callers pass only
        /// non-null Data.
        /// </summary>
        private static string ConvertBytesToText(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Copies sender, recipients, subject and dates from a parsed Mime message into msg. Every
        /// MIME entity is visited, not only the main one, so headers of nested entities add
        /// recipients and can replace a sender and subject set by earlier ones. Each header list
        /// has its own try, and each address another, so one bad address drops only itself.
        /// </summary>
        public void GetMessageHeader(Mime tempmime, Aspose.Email.Mapi.MapiMessage msg)
        {
            MimeEntity[] me = tempmime.MimeEntities;
            AddressList addrList;
            MailboxAddress mbxAddr;

            // A null entity array leaves msg untouched, including its dates.
            if (me != null)
            {
                int rLength = me.Length;
                for (int i = 0; i <= rLength - 1; i++)
                {
                    // A later entity's From replaces the SenderName and SenderEmailAddress set by
                    // an earlier one; with several From addresses in one entity, the last wins.
                    if (me[i].From != null)
                    {
                        try
                        {
                            addrList = me[i].From;
                            for (int j = 0; j <= addrList.Count - 1; j++)
                            {
                                if (addrList[j] != null)
                                {
                                    try
                                    {
                                        // An address that is not a MailboxAddress makes the cast
                                        // throw, and the catch skips only that entry.
                                        mbxAddr = (MailboxAddress)addrList[j];
                                        if (mbxAddr != null)
                                        {
                                            // The display name becomes the sender name unless it
                                            // is exactly empty, in which case the address stands
                                            // in. SenderEmailAddress is set to the address either
                                            // way.
                                            if (mbxAddr.DisplayName != "")
                                                msg.SenderName = mbxAddr.DisplayName;
                                            else
                                                msg.SenderName = mbxAddr.EmailAddress;
                                            msg.SenderEmailAddress = mbxAddr.EmailAddress;
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // Recipients accumulate across entities and are added per entity in Cc, Bcc,
                    // To order. Nothing removes duplicates, so an address listed in two entities
                    // is added twice.
                    if (me[i].Cc != null)
                    {
                        try
                        {
                            addrList = me[i].Cc;
                            for (int j = 0; j <= addrList.Count - 1; j++)
                            {
                                if (addrList[j] != null)
                                {
                                    try
                                    {
                                        mbxAddr = (MailboxAddress)addrList[j];
                                        if (mbxAddr != null)
                                        {
                                            msg.Recipients.Add(mbxAddr.EmailAddress, mbxAddr.DisplayName, Aspose.Email.Mapi.MapiRecipientType.MAPI_CC);
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    if (me[i].Bcc != null)
                    {
                        try
                        {
                            addrList = me[i].Bcc;
                            for (int j = 0; j <= addrList.Count - 1; j++)
                            {
                                if (addrList[j] != null)
                                {
                                    try
                                    {
                                        mbxAddr = (MailboxAddress)addrList[j];
                                        if (mbxAddr != null)
                                        {
                                            msg.Recipients.Add(mbxAddr.EmailAddress, mbxAddr.DisplayName, Aspose.Email.Mapi.MapiRecipientType.MAPI_BCC);
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    if (me[i].To != null)
                    {
                        try
                        {
                            addrList = me[i].To;
                            for (int j = 0; j <= addrList.Count - 1; j++)
                            {
                                if (addrList[j] != null)
                                {
                                    try
                                    {
                                        mbxAddr = (MailboxAddress)addrList[j];
                                        if (mbxAddr != null)
                                        {
                                            msg.Recipients.Add(mbxAddr.EmailAddress, mbxAddr.DisplayName, Aspose.Email.Mapi.MapiRecipientType.MAPI_TO);
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }

                    // The last entity with a non-null Subject wins.
                    if (me[i].Subject != null)
                    {
                        msg.Subject = me[i].Subject;
                    }
                }

                // Both times come from the main entity's Date, so delivery and submit time are
                // equal. If this throws, the caller's try skips the subject and read flag for that
                // message.
                msg.DeliveryTime = tempmime.MainEntity.Date;
                msg.ClientSubmitTime = tempmime.MainEntity.Date;
            }
        }

        /// <summary>
        /// Deletes every oIp2h2Krio(374), then every oIp2h2Krio(728), from input. A null input
        /// throws NullReferenceException.
        /// </summary>
        private string RemoveSeparators(string input)
        {
            input = input.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(374), "");
            return input.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728), string.Empty);
        }

        /// <summary>
        /// Writes the whole array to _FileName, replacing any file already there, since
        /// FileMode.Create truncates. It returns true on success. On any exception, including a
        /// null array or a missing directory, it prints the exception text through the format
        /// string oIp2h2Krio(734) and returns false, so a caller must test the result.
        /// </summary>
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                using (FileStream _FileStream =
                   new FileStream(_FileName, FileMode.Create, FileAccess.Write))
                {
                    _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
                    _FileStream.Close();
                }

                return true;
            }
            catch (Exception _Exception)
            {
                Console.WriteLine(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(734), _Exception.ToString());
            }


            return false;
        }

        /// <summary>
        /// Finds the PST folder for a separator-delimited path and makes it currentFolder. Starting
        /// at newPST's root, each segment is matched against the display names of the current
        /// folder's subfolders. A missing segment is created as a plain subfolder without a type,
        /// which is why LoadData calls AddFolder first. It returns currentFolder's full path.
        /// </summary>
        public string initFolder(string FolderPath)
        {
            try
            {
                string[] FolderName = FolderPath.Split(System.IO.Path.DirectorySeparatorChar);

                // RootFolder is read before the per-segment null test, so a null newPST throws
                // here. The outer catch then leaves currentFolder as it was, and the return below
                // uses that older value.
                FolderInfo folder = newPST.RootFolder;
                bool folderexist;
                foreach (string newsfolder in FolderName)
                {
                    if (newPST != null)
                    {
                        try
                        {
                            IEnumerable<FolderInfo> subFolders = folder.EnumerateFolders();
                            folderexist = false;
                            // The scan does not stop at a match, so among subfolders with the same
                            // display name the last one is used. Names are compared exactly and
                            // case-sensitively.
                            foreach (FolderInfo subfolder in subFolders)
                            {
                                if (subfolder.DisplayName == newsfolder)
                                {
                                    folderexist = true;
                                    folder = subfolder;
                                }
                            }
                            // A segment created here becomes the starting point for the next
                            // segment. A throw at any segment leaves folder at the deepest level
                            // reached, and that is what currentFolder gets.
                            if (folderexist == false)
                            {
                                folder = folder.AddSubFolder(newsfolder);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                currentFolder = folder;
            }
            catch
            {
            }
            // RetrieveFullPath is outside the try, so when currentFolder is still null it throws
            // to the caller.
            return currentFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Creates the missing folders of a path in newPST, typing each created folder. FolderType
        /// is first normalised: five pairs of accepted strings each map to one canonical string,
        /// for example oIp2h2Krio(930) or (956) becomes (976), and any other value passes through
        /// unchanged. Existing folders are reused by exact display name, with the last match
        /// winning. The return value is the root folder's path, not the created folder's.
        /// </summary>
        public string AddFolder(string folderPath, string FolderType)
        {
            // Split keeps empty entries, so a path with a leading separator starts with an empty
            // segment name.
            string[] FolderName = folderPath.Split(System.IO.Path.DirectorySeparatorChar);

            if (FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(930) ||
                FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(956))
            {
                FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(976);
            }
            else if (FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1010) ||
                FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1030))
            {
                FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1048);
            }
            else if (FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1076) ||
                FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1088))
            {
                FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1100);
            }
            else if (FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1120) ||
                FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1134))
            {
                FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1146);
            }
            else if (FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1178) ||
                FolderType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1196))
            {
                FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1214);
            }


            // RootFolder is read outside any try, so a null newPST throws to the caller; in
            // LoadData that ends the run.
            FolderInfo folder = newPST.RootFolder;
            bool folderexist;
            foreach (string newsfolder in FolderName)
            {
                if (newPST != null)
                {
                    try
                    {
                        IEnumerable<FolderInfo> subFolders = folder.EnumerateFolders();
                        folderexist = false;
                        foreach (FolderInfo subfolder in subFolders)
                        {
                            if (subfolder.DisplayName == newsfolder)
                            {
                                folderexist = true;
                                folder = subfolder;
                            }
                        }
                        if (folderexist == false)
                        {
                            // An empty type is resolved from the name of the first missing
                            // segment. Names equal to oIp2h2Krio(860), (822), (802), (842), (1120)
                            // or (1260) get fixed types, and any other name gets (1240). The
                            // chosen type stays in FolderType, so every later missing segment gets
                            // it too. For example, with missing segments A then B and an empty
                            // type, B gets the type that A's name chose.
                            if (FolderType == "")
                            {
                                if (newsfolder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(860))
                                {
                                    FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1240);
                                }
                                else if (newsfolder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(822))
                                {
                                    FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1214);
                                }
                                else if (newsfolder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(802))
                                {
                                    FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(976);
                                }
                                else if (newsfolder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(842))
                                {
                                    FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1048);
                                }
                                else if (newsfolder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1120))
                                {
                                    FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1146);
                                }
                                else if (newsfolder == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1260))
                                {
                                    FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1100);
                                }
                                else
                                {
                                    FolderType = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1240);
                                }
                            }
                            // The type string goes to AddSubFolder as the new folder's container
                            // class. A failure skips only this segment, and the next segment is
                            // then looked for under the last folder reached.
                            folder = folder.AddSubFolder(newsfolder, FolderType);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return newPST.RootFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Builds a multipart/mixed MIME message from delimited text fields and writes it to
        /// save_path. It returns save_path in every case and swallows all failures, so the caller
        /// cannot tell from the result whether a file was written. Address fields are lists split
        /// by the regex oIp2h2Krio(1274), and each entry is split by oIp2h2Krio(1280) into display
        /// name and address. chkAttachment lists file paths split by oIp2h2Krio(1292).
        /// </summary>
        private string CreateMimeInstance(string save_path, string header, string chkBody, string chkBodyType, string chkAttachment, string chkFrom, string chkTo, string chkCC, string chkBCC, string chkTime, string chkSubject)
        {
            string filenameonly = "";
            try
            {
                //Create a new MIME message
                Mime message = new Mime();
                //Retrieve a handle to the MIME message's entities.
                MimeEntity me = message.MainEntity;

                //Initialize mailbox address collection containing all recipients
                me.To = new AddressList();
                // chkTo is trimmed before its empty test, unlike the other address fields. A null
                // chkTo throws here, and through the outer catch no file is written.
                chkTo = chkTo.Trim();
                if (chkTo != "")
                {
                    try
                    {
                        //Initialize mailbox address collection containing all "To:" recipients
                        string[] chkTosplit = Regex.Split(chkTo, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1274));

                        //Add each "To:" recipient to our address collection
                        foreach (string chkTo1 in chkTosplit)
                        {
                            if (chkTo1 != "")
                            {
                                // A single part becomes a bare MailboxAddress. With two or more
                                // parts, part 0 is the display name and part 1 the address, and
                                // any later parts are ignored; an entry splitting into N and A
                                // gives name N with address A.
                                string[] chkTo1split = Regex.Split(chkTo1, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1280));

                                int chkTo_len;
                                string resultTo_ename;
                                string resultTo_email;

                                chkTo_len = 0;
                                chkTo_len = chkTo1split.Length;
                                resultTo_ename = "";
                                resultTo_email = "";

                                if (chkTo_len == 1)
                                {
                                    me.To.Add(new MailboxAddress(chkTo1));
                                }
                                else
                                {


                                    if (chkTo_len > 1)
                                    {
                                        resultTo_ename = chkTo1split[0];
                                        resultTo_email = chkTo1split[1];

                                        // Every oIp2h2Krio(1286) in the address part is replaced
                                        // by oIp2h2Krio(728) before use.
                                        string from_emailreplace = resultTo_email.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1286), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));

                                        resultTo_email = from_emailreplace;
                                    }

                                    // When the name and the cleaned address are equal, only the
                                    // one-argument form is used, giving a mailbox without a
                                    // separate display name.
                                    if (resultTo_ename == resultTo_email)
                                    {
                                        me.To.Add(new MailboxAddress(resultTo_ename));
                                    }
                                    else
                                    {
                                        me.To.Add(new MailboxAddress(resultTo_ename, resultTo_email));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Here the empty test comes before Trim, so a whitespace-only chkFrom still
                // creates an empty From list. Entries are parsed the same way as in the To block.
                if (chkFrom != "")
                {
                    try
                    {
                        //Initialize mailbox address collection containing all senders
                        me.From = new AddressList();
                        chkFrom = chkFrom.Trim();

                        string[] chkFromsplit = Regex.Split(chkFrom, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1274));

                        foreach (string chkTo1 in chkFromsplit)
                        {
                            if (chkTo1 != "")
                            {
                                string[] chkTo1split = Regex.Split(chkTo1, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1280));

                                int chkTo_len;
                                string resultTo_ename;
                                string resultTo_email;

                                chkTo_len = 0;
                                chkTo_len = chkTo1split.Length;
                                resultTo_ename = "";
                                resultTo_email = "";

                                if (chkTo_len == 1)
                                {
                                    me.From.Add(new MailboxAddress(chkTo1));
                                }
                                else
                                {


                                    if (chkTo_len > 1)
                                    {
                                        resultTo_ename = chkTo1split[0];
                                        resultTo_email = chkTo1split[1];

                                        string from_emailreplace = resultTo_email.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1286), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));

                                        resultTo_email = from_emailreplace;
                                    }

                                    if (resultTo_ename == resultTo_email)
                                    {
                                        me.From.Add(new MailboxAddress(resultTo_ename));
                                    }
                                    else
                                    {
                                        me.From.Add(new MailboxAddress(resultTo_ename, resultTo_email));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Cc uses the same parsing, and the same test-before-Trim order, as chkFrom.
                if (chkCC != "")
                {
                    try
                    {
                        //Initialize mailbox address collection containing all "Cc:" recipients
                        me.Cc = new AddressList();
                        chkCC = chkCC.Trim();

                        string[] chkCCsplit = Regex.Split(chkCC, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1274));

                        foreach (string chkTo1 in chkCCsplit)
                        {
                            if (chkTo1 != "")
                            {
                                string[] chkTo1split = Regex.Split(chkTo1, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1280));

                                int chkTo_len;
                                string resultTo_ename;
                                string resultTo_email;

                                chkTo_len = 0;
                                chkTo_len = chkTo1split.Length;
                                resultTo_ename = "";
                                resultTo_email = "";

                                if (chkTo_len == 1)
                                {
                                    me.Cc.Add(new MailboxAddress(chkTo1));
                                }
                                else
                                {


                                    if (chkTo_len > 1)
                                    {
                                        resultTo_ename = chkTo1split[0];
                                        resultTo_email = chkTo1split[1];

                                        string from_emailreplace = resultTo_email.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1286), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));

                                        resultTo_email = from_emailreplace;
                                    }

                                    if (resultTo_ename == resultTo_email)
                                    {
                                        me.Cc.Add(new MailboxAddress(resultTo_ename));
                                    }
                                    else
                                    {
                                        me.Cc.Add(new MailboxAddress(resultTo_ename, resultTo_email));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Bcc is parsed exactly as Cc.
                if (chkBCC != "")
                {
                    try
                    {
                        //Initialize mailbox address collection containing all "Bcc:" recipients
                        me.Bcc = new AddressList();
                        chkBCC = chkBCC.Trim();

                        string[] chkBCCsplit = Regex.Split(chkBCC, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1274));

                        foreach (string chkTo1 in chkBCCsplit)
                        {
                            if (chkTo1 != "")
                            {
                                string[] chkTo1split = Regex.Split(chkTo1, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1280));

                                int chkTo_len;
                                string resultTo_ename;
                                string resultTo_email;

                                chkTo_len = 0;
                                chkTo_len = chkTo1split.Length;
                                resultTo_ename = "";
                                resultTo_email = "";

                                if (chkTo_len == 1)
                                {
                                    me.Bcc.Add(new MailboxAddress(chkTo1));
                                }
                                else
                                {


                                    if (chkTo_len > 1)
                                    {
                                        resultTo_ename = chkTo1split[0];
                                        resultTo_email = chkTo1split[1];

                                        string from_emailreplace = resultTo_email.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1286), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));

                                        resultTo_email = from_emailreplace;
                                    }

                                    if (resultTo_ename == resultTo_email)
                                    {
                                        me.Bcc.Add(new MailboxAddress(resultTo_ename));
                                    }
                                    else
                                    {
                                        me.Bcc.Add(new MailboxAddress(resultTo_ename, resultTo_email));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                //Set the delivery date
                if (chkTime != null && chkTime != "")
                {
                    try
                    {
                        // DateTime.Parse follows the current culture. Text it cannot parse leaves
                        // the entity without a date.
                        me.Date = DateTime.Parse(chkTime);
                    }
                    catch
                    {
                    }
                }

                // A null subject is skipped, while an empty one is set as empty.
                if (chkSubject != null)
                {
                    me.Subject = chkSubject;
                }

                try
                {
                    //Set the content type that will enable us to set the body text and attachments
                    me.ContentType = MediaType_enum.Multipart_mixed;

                    // Each non-empty path becomes a base64 attachment entity named only by its
                    // file name. All attachments share one try, so a missing file stops the
                    // remaining attachments, while the body below is still added.
                    if (chkAttachment != "")
                    {
                        //Add Attachment related block to MIME message 
                        //This will create sub blocks inside the message body which will be used to attach our file
                        string[] chkAttachmentsplit = Regex.Split(chkAttachment, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1292));

                        //Add path of each file to attachment collection.
                        foreach (string chkAttachment1 in chkAttachmentsplit)
                        {
                            if (chkAttachment1 != "")
                            {
                                filenameonly = Path.GetFileName(chkAttachment1);

                                MimeEntity chkAttEntity = me.ChildEntities.Add();
                                chkAttEntity.ContentType = MediaType_enum.Application_octet_stream;
                                chkAttEntity.ContentDisposition = ContentDisposition_enum.Attachment;
                                chkAttEntity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                chkAttEntity.ContentDisposition_FileName = filenameonly;
                                chkAttEntity.DataFromFile(chkAttachment1);
                            }
                        }
                    }
                }
                catch
                {
                }

                //Add a sub block inside the message that will hold our new mail's body text.
                try
                {
                    // The body entity is added after the attachments, so it is the last child
                    // part. With a chkBodyType other than the two tested values, it stays an empty
                    // entity.
                    MimeEntity chkAttEntity = me.ChildEntities.Add();
                    // oIp2h2Krio(1298) selects a plain-text body. oIp2h2Krio(1308), the same
                    // string LoadData uses for its HTML mode, selects an HTML body. Both are
                    // quoted-printable inline parts.
                    if (chkBodyType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1298))
                    {
                        chkAttEntity.ContentType = MediaType_enum.Text_plain;
                        chkAttEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        chkAttEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        chkAttEntity.DataText = chkBody;
                    }
                    else if (chkBodyType == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1308))
                    {
                        chkAttEntity.ContentType = MediaType_enum.Text_html;
                        chkAttEntity.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        chkAttEntity.ContentDisposition = ContentDisposition_enum.Inline;
                        chkAttEntity.DataText = chkBody;
                    }
                }
                catch
                {
                }

                //Save the MIME message to disk
                message.ToFile(save_path);
            }
            catch
            {
            }

            return save_path;
        }

        /// <summary>
        /// Reads the file whose path is given in content, as UTF-8 unless a byte-order mark says
        /// otherwise, and returns its text with every U+0000 character removed. Characters are read
        /// one at a time and appended to a string.
        /// </summary>
        private static string ReadFileWithoutNulls(string content)
        {

            System.IO.StreamReader chkContent;
            string contentReplace;
            char key;
            contentReplace = "";

            chkContent = new System.IO.StreamReader(content, Encoding.UTF8, true);

            try
            {
                while (chkContent.EndOfStream == false)
                {
                    key = (char)chkContent.Read();

                    // EndOfStream is tested before each Read, so the cast never sees Read's
                    // end-of-stream value of -1.
                    if (Convert.ToInt32(key) != 0)
                    {
                        contentReplace = contentReplace + key;
                    }
                }
            }
            finally
            {
                chkContent.Close();
                chkContent.Dispose();
            }

            return contentReplace;
        }

        /// <summary>
        /// Turns markup text into plain text through a fixed chain of replacements whose patterns
        /// come from oIp2h2Krio. There are three literal replacements, then regex replacements that
        /// are case-insensitive from the second one on, each applied to the previous result. The
        /// order matters, since later patterns see the output of earlier ones. A null source throws
        /// NullReferenceException.
        /// </summary>
        public static string ConvertHtmlToText(string source)
        {
            string result = source.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1320), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
            result = result.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1326), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
            result = result.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1332), string.Empty);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1338), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728));
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1350), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1388), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1404), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1454), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1472), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1514), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1556), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1576), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1630), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1652), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1702), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1742), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1760), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1812), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1832), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1878), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1332), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1912), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1940), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1948), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1940), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1976), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2012), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2024), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2012), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2058), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2090), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2098), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2116), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2132), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2148), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2158), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1280), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2178), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1286), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2198), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2216), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2228), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2246), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1280), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1280), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1286), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1286), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2252), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2268), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2278), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2292), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2302), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2326), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2090), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2350), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2374), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2382), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2406), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2414), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2438), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2446), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2090), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2470), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2438), RegexOptions.IgnoreCase);
            // junk and keyChar start as two fixed strings, and each grows by one copy of its own
            // suffix on every pass below.
            string junk = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2488);
            string keyChar = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2498);
            // The loop runs while i is below the current result length, which is read again on
            // every pass, so replacements that shorten result also shorten the loop. Pass 0
            // replaces junk and keyChar as given, pass 1 their versions with one suffix copy
            // appended, pass 2 with two, and so on.
            for (int i = 0; i < result.Length; i++)
            {
                result = result.Replace(junk, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2090));
                result = result.Replace(keyChar, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2512));
                junk += N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1320);
                keyChar += N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1332);
            }
            return result;
        }

        /// <summary>
        /// Replaces each match of the regex oIp2h2Krio(2524) with oIp2h2Krio(728). Static
        /// Regex.Replace caches recently used patterns, so the Compiled option is paid once per
        /// cached pattern rather than on every call. A null str throws ArgumentNullException, which
        /// LoadData avoids by passing msg.Subject ?? "".
        /// </summary>
        public string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2524), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728), RegexOptions.Compiled);
        }

        /// <summary>
        /// Decodes base64 text and reads the bytes as UTF-8, with invalid UTF-8 sequences becoming
        /// U+FFFD. Text that is not valid base64 makes FromBase64String throw FormatException to
        /// the caller.
        /// </summary>
        private string base64Decode(string sourceData)
        {
            string dataDecoded;
            byte[] data = System.Convert.FromBase64String(sourceData);
            dataDecoded = System.Text.Encoding.UTF8.GetString(data);

            return dataDecoded;
        }

        /// <summary>
        /// Expects message to be an object array and returns the text of its first element, or
        /// oIp2h2Krio(2558) for null. Any other type throws InvalidCastException, an empty array
        /// throws IndexOutOfRangeException, and a null first element throws NullReferenceException.
        /// </summary>
        private static string GetProcessName(object message)
        {
            if (message == null)
            {
                return N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2558);
            }
            return ((object[])message)[0].ToString();
        }

        /// <summary>
        /// Depth-first, pre-order search for the node whose FullPath equals path exactly, using
        /// ordinal, case-sensitive comparison. Each node is tested before its children, and the
        /// first match in that order is returned, or null when nothing matches. With root R holding
        /// children A and B, the order is R, then A and A's subtree, then B.
        /// </summary>
        public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
        {
            TreeNode foundNode = null;

            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == path)
                {
                    return node;
                }
                if (node.Nodes.Count > 0)
                {
                    foundNode = GetNodeFromPath(node.Nodes, path);
                }
                if (foundNode != null)
                {
                    return foundNode;
                }
            }
            return null;
        }
        #endregion Button_click

        #region eml function

        /// <summary>
        /// Shows a new folder dialog on each click. Cancelling or closing the dialog keeps the
        /// previous DestinationFolderPath and the text shown in txtfilePath.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog browserDialog = new FolderBrowserDialog();

            System.Windows.Forms.DialogResult result = browserDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                DestinationFolderPath = browserDialog.SelectedPath;
                txtfilePath.Text = DestinationFolderPath;
            }
        }

        /// <summary>
        /// Returns DestinationFolderPath, oIp2h2Krio(402), DestinationStoreName and the suffix
        /// oIp2h2Krio(2570), joined. If that file exists, the current local time's text, with four
        /// strings stripped out, is inserted before the suffix. The timestamped name is not checked
        /// again.
        /// </summary>
        public string getPSTPath(string SelectedFolder)
        {
            string outputFile;
            outputFile = DestinationFolderPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + DestinationStoreName + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2570);
            if (File.Exists(outputFile))
            {
                string formatedNow;
                DateTime now = DateTime.Now;

                // DateTime.ToString() uses the current culture's short date and long time, so the
                // inserted text varies by machine and has a resolution of one second. Two runs
                // within the same second get the same name, and CreatePST then opens the first
                // run's file.
                formatedNow = now.ToString();

                formatedNow = formatedNow.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(374), "");
                formatedNow = formatedNow.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402), "");
                formatedNow = formatedNow.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2246), "");
                formatedNow = formatedNow.Replace(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2582), "");

                outputFile = DestinationFolderPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(402) + DestinationStoreName + formatedNow + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2570);
            }
            return outputFile;
        }

        /// <summary>
        /// Sets the PST mode string oIp2h2Krio(158). Like the other handlers of this kind, its
        /// value lasts only until btnStart_Click reads comboBox1.
        /// </summary>
        private void SelectPstOption(object sender, EventArgs e)
        {
            selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(158);
        }

        /// <summary>
        /// Sets oIp2h2Krio(3948), a value that none of LoadData's branches test. btnStart_Click
        /// replaces it before a run.
        /// </summary>
        private void SelectSingleTextOption(object sender, EventArgs e)
        {
            selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3948);
        }

        /// <summary>
        /// Sets oIp2h2Krio(512), which LoadData does not test either. It is replaced at the next
        /// Start.
        /// </summary>
        private void SelectCombinedOption(object sender, EventArgs e)
        {
            selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(512);
        }

        /// <summary>
        /// Sets oIp2h2Krio(2744), the string of LoadData's disk branch. It is replaced from
        /// comboBox1 at Start.
        /// </summary>
        private void SelectMsgOption(object sender, EventArgs e)
        {
            selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2744);
        }

        /// <summary>
        /// Sets oIp2h2Krio(3960), which no LoadData branch tests. It is replaced at the next Start.
        /// </summary>
        private void SelectMultipleEmailOption(object sender, EventArgs e)
        {
            selectedOption = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3960);
        }

        /// <summary>
        /// After a Yes, sets StopProcess to 1 and closes the form without waiting; the worker sees
        /// the flag at its next folder or message check. A No leaves the export running.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result = MessageBox.Show(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2588), N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2636), MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                StopProcess = 1;
                try
                {
                    // Thread.Suspend is deprecated, and exportThread is never set: the worker is a pool
                    // thread, stopped by StopProcess, which it reads before each folder and message.
                    if (exportThread != null && exportThread.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString())
                    {
                        exportThread.Suspend();
                        exportFunctionThreadStart = null;
                    }
                }
                catch
                {
                }
                this.Close();
            }
        }

        /// <summary>
        /// Runs on every close, including the ones started by btnStart_Click and btnCancel_Click.
        /// It does not set StopProcess; only btnCancel_Click does.
        /// </summary>
        private void ExportMboxData_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (exportThread != null && exportThread.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString())
                {
                    exportThread.Suspend();
                    exportFunctionThreadStart = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates a Unicode PST at Path when no file is there, or else opens the existing file
        /// with the writable flag set. With a non-empty PSTStoreName, it renames the store and
        /// creates seven predefined folders. These share one try, so if one throws, the rest are
        /// skipped. With an empty name none are created, and AddFolder later creates same-named
        /// folders as ordinary typed folders.
        /// </summary>
        public void CreatePST(string Path, string PSTStoreName)
        {
            if (!File.Exists(Path))
            {
                newPST = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
            }
            else
            {
                newPST = PersonalStorage.FromFile(Path, true);
            }

            if (PSTStoreName != "")
            {
                newPST.Store.ChangeDisplayName(PSTStoreName);
                try
                {
                    newPST.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(802), StandardIpmFolder.Appointments);
                    newPST.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(822), StandardIpmFolder.Contacts);
                    newPST.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(842), StandardIpmFolder.Journal);
                    newPST.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(860), StandardIpmFolder.Inbox);
                    newPST.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(874), StandardIpmFolder.Outbox);
                    newPST.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(890), StandardIpmFolder.SentItems);
                    newPST.CreatePredefinedFolder(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(914), StandardIpmFolder.Tasks);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Disposes newPST, releasing its file. Exceptions, including the one from a null store,
        /// are swallowed.
        /// </summary>
        public void ReleaseStore()
        {
            try
            {
                newPST.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lazy line reader: the file is opened on the first MoveNext, not when ReadLines is
        /// called, so a missing file throws inside the caller's foreach. The reader is closed when
        /// enumeration ends or the enumerator is disposed, which foreach also does after a break or
        /// an exception. File.OpenText reads UTF-8.
        /// </summary>
        public static IEnumerable<string> ReadLines(string fileName)
        {
            using (StreamReader reader = File.OpenText(fileName))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    yield return line;
                }
            }
        }

        /// <summary>
        /// Parses the messages of one folder entry into MBOXMessageList and MBOXMessageHeaderList
        /// and assigns both lists to the entry. It writes savingProgress.loaded_message_count as it
        /// goes, so LoadData must create the folder's row first, and it relies on LoadData having
        /// replaced both lists. Errors are swallowed at several levels, so a failed load just
        /// leaves fewer messages, or none.
        /// </summary>
        private void LoadMBOXs(clsFolderList cFolderInfo)
        {
            try
            {
                // A path naming an existing directory is read as one file per message. Any other
                // path is treated as a single file holding many messages.
                if (Directory.Exists(cFolderInfo.TreeNode.FullPath))
                {
                    #region progress control
                    if (lblSubject.InvokeRequired)
                    {
                        // This is a worker thread so delegate the task.
                        lblSubject.Invoke(new MethodInvoker(delegate
                        {
                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260634) + cFolderInfo.TreeNode.FullPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                        }));
                    }
                    else
                    {
                        lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260634) + cFolderInfo.TreeNode.FullPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                    }
                    #endregion progress control

                    DirectoryInfo directory = new DirectoryInfo(cFolderInfo.TreeNode.FullPath);
                    // The directory is listed three times. The lists are assigned to the entry
                    // only when the first listing is non-empty, so an empty directory leaves the
                    // entry's previous lists in place.
                    if (directory.GetFiles().Count() > 0)
                    {
                        int fileCount = directory.GetFiles().Count();
                        if (fileCount > 0)
                        {
                            int index = 0;
                            foreach (FileInfo file in directory.GetFiles())
                            {
                                // FileInfo.Extension includes the dot and keeps its case, and ==
                                // compares ordinally. A file whose extension differs from
                                // oIp2h2Krio(408) only in letter case is therefore skipped.
                                if (file.Extension == N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(408))
                                {
                                    try
                                    {
                                        String subject = "";
                                        String strFrom = "";
                                        String strDate = "";

                                        Mime mime = Mime.Parse(file.FullName);
                                        // The message is added before its header record is built.
                                        // A failure after this point keeps the message but adds no
                                        // header, so the header list can end up shorter than the
                                        // message list.
                                        MBOXMessageList.Add(mime);
                                        clsMessageHeader messageHeader = new clsMessageHeader();

                                        MimeEntity[] me = mime.MimeEntities;
                                        if (me != null)
                                        {
                                            for (int i = 0; i <= me.Length - 1; i++)
                                            {
                                                if (me[i].From != null)
                                                {
                                                    try
                                                    {
                                                        AddressList addrList = me[i].From;
                                                        for (int j = 0; j <= addrList.Count - 1; j++)
                                                        {
                                                            if (addrList[j] != null)
                                                            {
                                                                try
                                                                {
                                                                    MailboxAddress mbxAddr = (MailboxAddress)addrList[j];
                                                                    if (mbxAddr != null)
                                                                    {
                                                                        // Every From mailbox of every entity is appended as
                                                                        // MailboxString followed by oIp2h2Krio(1274), the
                                                                        // same string CreateMimeInstance splits address
                                                                        // lists on. The result therefore ends with that
                                                                        // separator; two senders A and B give A, separator,
                                                                        // B, separator.
                                                                        strFrom = strFrom + mbxAddr.MailboxString + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1274);
                                                                    }
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }
                                                }

                                                // The last entity with a subject wins, as in
                                                // GetMessageHeader.
                                                if (me[i].Subject != null)
                                                {
                                                    subject = me[i].Subject;
                                                }
                                            }
                                            // strDate stays empty when the entity array is null.
                                            // Unlike the single-file branch, this branch does not
                                            // replace a missing date from the raw text.
                                            strDate = mime.MainEntity.Date.ToString();
                                        }

                                        // Attachment status starts at oIp2h2Krio(222218) and
                                        // becomes oIp2h2Krio(238076) if any attachment has a file
                                        // name.
                                        messageHeader.szATTSTAT = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(222218);
                                        for (int i = 0; i <= mime.Attachments.Length - 1; i++)
                                        {
                                            if (mime.Attachments[i].ContentDisposition_FileName != null)
                                            {
                                                messageHeader.szATTSTAT = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238076);
                                            }
                                        }

                                        // no is the 0-based position among successfully parsed
                                        // files, so files that fail to parse do not use up a
                                        // number. loaded_message_count then equals the number
                                        // parsed so far, for example 3 after the third.
                                        messageHeader.no = index;
                                        messageHeader.szDate = strDate;
                                        messageHeader.szFrom = strFrom;
                                        messageHeader.szSubject = subject;
                                        MBOXMessageHeaderList.Add(messageHeader);
                                        index++;
                                        savingProgress.loaded_message_count = index;

                                        #region progress control
                                        if (lblSubject.InvokeRequired)
                                        {
                                            lblSubject.Invoke(new MethodInvoker(delegate
                                            {
                                                dataGridView.RefreshObject(savingProgress);
                                                lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260676) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                            }));
                                        }
                                        else
                                        {
                                            dataGridView.RefreshObject(savingProgress);
                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260676) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                        }
                                        #endregion progress control
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        cFolderInfo.MBOXMessageList = MBOXMessageList;
                        cFolderInfo.MBOXMessageHeaderList = MBOXMessageHeaderList;
                    }
                }
                else
                {
                    // Splits one file into messages, writing each to a temporary file and parsing
                    // that file with Mime.Parse.
                    try
                    {
                        string filePath = cFolderInfo.TreeNode.FullPath;
                        bool firstLine = true;

                        #region progress control
                        if (lblSubject.InvokeRequired)
                        {
                            // This is a worker thread so delegate the task.
                            lblSubject.Invoke(new MethodInvoker(delegate
                            {
                                lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260634) + cFolderInfo.TreeNode.FullPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                            }));
                        }
                        else
                        {
                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260634) + cFolderInfo.TreeNode.FullPath + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                        }
                        #endregion progress control

                        // Path.GetTempPath() ends with a separator, and oIp2h2Krio(238138) is
                        // appended directly to it. An existing folder is emptied first, so
                        // leftover temporary files from an earlier folder are removed rather than
                        // mixed in. CreateDirectory does nothing when the folder exists.
                        string tempFolder = Path.GetTempPath() + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238138);
                        if (Directory.Exists(tempFolder))
                        {
                            ClearFolder(tempFolder);
                        }
                        Directory.CreateDirectory(tempFolder);

                        StringBuilder messageBuilder = new StringBuilder();
                        int index = 0;
                        clsMessageHeader messageHeader = null;
                        // One extra separator line is appended after the file's lines so the
                        // separator test below also fires after the last line; without it, the
                        // final message would stay in messageBuilder unparsed. An empty file
                        // yields only that line, which counts as the first line, so nothing is
                        // parsed.
                        IEnumerable<string> lines = ReadLines(filePath).Concat(new string[] { N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238154) });
                        try
                        {
                            foreach (string line in lines)
                            {
                                // A separator line closes the message collected so far, except on
                                // the very first line, where nothing has been collected yet;
                                // separator lines are never stored. For example, lines S, h1, b1,
                                // S, h2 plus the appended S give two messages, [h1, b1] and [h2].
                                // Two separators in a row give an empty message.
                                if (line.StartsWith(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238154)) && !firstLine)
                                {
                                    String subject = "";
                                    String strFrom = "";
                                    String strDate = "";

                                    string content = messageBuilder.ToString();
                                    // The 0-based message index, formatted with the format string
                                    // oIp2h2Krio(238168), names the temporary file. emlPath is the
                                    // plain concatenation of tempFolder, that name and the suffix
                                    // oIp2h2Krio(408).
                                    string fileName = index.ToString(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238168));
                                    string emlPath = tempFolder + fileName + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(408);
                                    // File.WriteAllText writes UTF-8 without a byte-order mark and
                                    // replaces any file of that name.
                                    File.WriteAllText(emlPath, content);

                                    // The parsed object is kept in the list. Its temporary file
                                    // stays in the folder until the next single-file load clears
                                    // it.
                                    Mime mime = Mime.Parse(emlPath);
                                    MBOXMessageList.Add(mime);
                                    messageHeader = new clsMessageHeader();

                                    MimeEntity[] me = mime.MimeEntities;
                                    if (me != null)
                                    {
                                        for (int i = 0; i <= me.Length - 1; i++)
                                        {
                                            if (me[i].From != null)
                                            {
                                                try
                                                {
                                                    AddressList addrList = me[i].From;
                                                    for (int j = 0; j <= addrList.Count - 1; j++)
                                                    {
                                                        if (addrList[j] != null)
                                                        {
                                                            try
                                                            {
                                                                MailboxAddress mbxAddr = (MailboxAddress)addrList[j];
                                                                if (mbxAddr != null)
                                                                {
                                                                    strFrom = strFrom + mbxAddr.MailboxString + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(1274);
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }

                                            if (me[i].Subject != null)
                                            {
                                                subject = me[i].Subject;
                                            }
                                        }

                                        strDate = mime.MainEntity.Date.ToString();
                                        // The date is compared as text with default(DateTime).
                                        // When the two are equal, GetMessageDate searches the raw
                                        // message text, and with no usable match the current time
                                        // is used.
                                        if (strDate == default(DateTime).ToString())
                                        {
                                            strDate = GetMessageDate(content).ToString();
                                        }
                                    }

                                    messageHeader.szATTSTAT = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(222218);
                                    for (int i = 0; i <= mime.Attachments.Length - 1; i++)
                                    {
                                        // In this branch a ContentType_Name also counts as an
                                        // attachment, while the directory branch checks only the
                                        // file name.
                                        if (mime.Attachments[i].ContentDisposition_FileName != null || mime.Attachments[i].ContentType_Name != null)
                                        {
                                            messageHeader.szATTSTAT = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238076);
                                        }
                                    }

                                    messageHeader.no = index;
                                    messageHeader.szDate = strDate;
                                    messageHeader.szFrom = strFrom;
                                    messageHeader.szSubject = subject;
                                    MBOXMessageHeaderList.Add(messageHeader);
                                    // index is raised only at the end of this block, so index + 1
                                    // is the count loaded so far, for example 1 after the first
                                    // message.
                                    savingProgress.loaded_message_count = index + 1;

                                    #region progress control
                                    if (lblSubject.InvokeRequired)
                                    {
                                        lblSubject.Invoke(new MethodInvoker(delegate
                                        {
                                            dataGridView.RefreshObject(savingProgress);
                                            lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260676) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                        }));
                                    }
                                    else
                                    {
                                        dataGridView.RefreshObject(savingProgress);
                                        lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260676) + subject + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(504);
                                    }
                                    #endregion progress control

                                    // The builder is emptied only after a successful parse. Any
                                    // exception in this block reaches the catch around the whole
                                    // loop, so the rest of the file is not read; messages parsed
                                    // before it are kept.
                                    messageBuilder.Remove(0, messageBuilder.Length);
                                    index++;
                                }
                                else if (!line.StartsWith(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238154)))
                                {
                                    // AppendLine adds Environment.NewLine after each line, so the
                                    // rebuilt message uses that line ending whatever the source
                                    // used.
                                    messageBuilder.AppendLine(line);
                                }
                                firstLine = false;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // Assigned even when reading stopped on an error, so the entry gets
                        // whatever was parsed, possibly nothing.
                        cFolderInfo.MBOXMessageList = MBOXMessageList;
                        cFolderInfo.MBOXMessageHeaderList = MBOXMessageHeaderList;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes every file, then empties and deletes each subdirectory depth-first; the folder
        /// itself is kept. The first failure, such as a locked file, stops the rest of that level,
        /// and deleting a subdirectory that was left non-empty then throws into the same catch.
        /// </summary>
        private void ClearFolder(string folderPath)
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(folderPath);
                foreach (FileInfo file in directory.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                {
                    // The recursive call runs first, so each subdirectory is already empty when
                    // the non-recursive Delete is called.
                    ClearFolder(subDirectory.FullName);
                    subDirectory.Delete();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Searches the whole raw message, body included, for the first case-insensitive match of
        /// the regex oIp2h2Krio(238184), and parses the match with DateTime.TryParse under the
        /// current culture. No match and an unparsable match both return DateTime.Now, so the
        /// header then shows the load time.
        /// </summary>
        private DateTime GetMessageDate(string content)
        {
            string pattern = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(238184);
            Match match = Regex.Match(content, pattern, RegexOptions.IgnoreCase);
            if (match.Success)
            {
                string dateText = match.Value.ToString();
                DateTime messageDate;
                if (DateTime.TryParse(dateText, out messageDate))
                {
                    return messageDate;
                }
                return DateTime.Now;
            }
            return DateTime.Now;
        }

        #endregion

        private void ExportMboxData_Load(object sender, EventArgs e)
        {
            // Selecting the first entry at load keeps comboBox1.Text in step with the
            // constructor's default value for selectedOption.
            comboBox1.SelectedIndex = comboBox1.FindStringExact(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260528));
            // Appends oIp2h2Krio(728), SoftwareAs and oIp2h2Krio(2878) to label22's designer text.
            // A null SoftwareAs adds nothing for its part, since string concatenation treats null
            // as empty.
            label22.Text = label22.Text + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(728) + SoftwareAs + N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2878);
        }

        #region form

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportMboxData));
            this.txtfilePath = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.linkLabel8 = new System.Windows.Forms.LinkLabel();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblSubject = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lblSelectSource = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView = new BrightIdeasSoftware.FastObjectListView();
            this.col0 = new BrightIdeasSoftware.OLVColumn();
            this.col1 = new BrightIdeasSoftware.OLVColumn();
            this.col2 = new BrightIdeasSoftware.OLVColumn();
            this.col3 = new BrightIdeasSoftware.OLVColumn();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtfilePath
            // 
            this.txtfilePath.Enabled = false;
            this.txtfilePath.Location = new System.Drawing.Point(11, 16);
            this.txtfilePath.Multiline = true;
            this.txtfilePath.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2898);
            this.txtfilePath.Size = new System.Drawing.Size(501, 29);
            this.txtfilePath.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.txtfilePath);
            this.groupBox1.Location = new System.Drawing.Point(9, 33);
            this.groupBox1.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2918);
            this.groupBox1.Size = new System.Drawing.Size(605, 56);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(520, 15);
            this.btnBrowse.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2940);
            this.btnBrowse.Size = new System.Drawing.Size(75, 29);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2958);
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // linkLabel8
            // 
            this.linkLabel8.AutoSize = true;
            this.linkLabel8.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel8.Font = new System.Drawing.Font(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3628), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.linkLabel8.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel8.Location = new System.Drawing.Point(6, 11);
            this.linkLabel8.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2974);
            this.linkLabel8.Size = new System.Drawing.Size(111, 16);
            this.linkLabel8.TabIndex = 13;
            this.linkLabel8.TabStop = true;
            this.linkLabel8.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(2998);
            // 
            // btnStart
            // 
            this.btnStart.Image = global::qualeMex.Properties.Resources.StartImage;
            this.btnStart.Location = new System.Drawing.Point(220, 507);
            this.btnStart.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3038);
            this.btnStart.Size = new System.Drawing.Size(120, 40);
            this.btnStart.TabIndex = 14;
            this.btnStart.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(178);
            this.btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::qualeMex.Properties.Resources.CancelImage;
            this.btnCancel.Location = new System.Drawing.Point(346, 507);
            this.btnCancel.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3056);
            this.btnCancel.Size = new System.Drawing.Size(85, 40);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3074);
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(8, 480);
            this.progressBar1.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3090);
            this.progressBar1.Size = new System.Drawing.Size(605, 18);
            this.progressBar1.TabIndex = 17;
            // 
            // lblSubject
            // 
            this.lblSubject.BackColor = System.Drawing.Color.Transparent;
            this.lblSubject.Font = new System.Drawing.Font(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3118), 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSubject.Location = new System.Drawing.Point(166, 459);
            this.lblSubject.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3130);
            this.lblSubject.Size = new System.Drawing.Size(448, 13);
            this.lblSubject.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3628), 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(6, 99);
            this.label10.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3186);
            this.label10.Size = new System.Drawing.Size(100, 16);
            this.label10.TabIndex = 20;
            this.label10.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260720);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260528),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260554),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260580),
            N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260606)});
            this.comboBox1.Location = new System.Drawing.Point(9, 123);
            this.comboBox1.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3146);
            this.comboBox1.Size = new System.Drawing.Size(605, 21);
            this.comboBox1.TabIndex = 21;
            // 
            // lblSelectSource
            // 
            this.lblSelectSource.AutoSize = true;
            this.lblSelectSource.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectSource.Font = new System.Drawing.Font(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3168), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectSource.Location = new System.Drawing.Point(5, 459);
            this.lblSelectSource.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3558);
            this.lblSelectSource.Size = new System.Drawing.Size(160, 13);
            this.lblSelectSource.TabIndex = 22;
            this.lblSelectSource.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3574);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3168), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 150);
            this.label1.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3234);
            this.label1.Size = new System.Drawing.Size(37, 14);
            this.label1.TabIndex = 24;
            this.label1.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3250);
            // 
            // dataGridView
            // 
            this.dataGridView.AllColumns.Add(this.col0);
            this.dataGridView.AllColumns.Add(this.col1);
            this.dataGridView.AllColumns.Add(this.col2);
            this.dataGridView.AllColumns.Add(this.col3);
            this.dataGridView.AllowColumnReorder = true;
            this.dataGridView.AllowDrop = true;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataGridView.CellEditUseWholeCell = false;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col0,
            this.col1,
            this.col2,
            this.col3});
            this.dataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridView.FullRowSelect = true;
            this.dataGridView.GridLines = true;
            this.dataGridView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.dataGridView.HeaderUsesThemes = true;
            this.dataGridView.HeaderWordWrap = true;
            this.dataGridView.HideSelection = false;
            this.dataGridView.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.dataGridView.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.dataGridView.IncludeColumnHeadersInCopy = true;
            this.dataGridView.Location = new System.Drawing.Point(9, 170);
            this.dataGridView.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3262);
            this.dataGridView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.dataGridView.ShowGroups = false;
            this.dataGridView.ShowImagesOnSubItems = true;
            this.dataGridView.Size = new System.Drawing.Size(606, 279);
            this.dataGridView.TabIndex = 23;
            this.dataGridView.UseCompatibleStateImageBehavior = false;
            this.dataGridView.UseExplorerTheme = true;
            this.dataGridView.UseFiltering = true;
            this.dataGridView.View = System.Windows.Forms.View.Details;
            this.dataGridView.VirtualMode = true;
            // 
            // col0
            // 
            this.col0.AspectName = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3304);
            this.col0.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3332);
            this.col0.Width = 123;
            // 
            // col1
            // 
            this.col1.AspectName = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3354);
            this.col1.FillsFreeSpace = true;
            this.col1.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3380);
            this.col1.Width = 181;
            // 
            // col2
            // 
            this.col2.AspectName = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3406);
            this.col2.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3450);
            this.col2.Width = 150;
            // 
            // col3
            // 
            this.col3.AspectName = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3480);
            this.col3.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3522);
            this.col3.Width = 100;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Font = new System.Drawing.Font(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3628), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Teal;
            this.label22.Location = new System.Drawing.Point(12, 518);
            this.label22.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3672);
            this.label22.Size = new System.Drawing.Size(97, 17);
            this.label22.TabIndex = 30;
            this.label22.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3698);
            // 
            // ExportMboxData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3728))));
            this.ClientSize = new System.Drawing.Size(626, 554);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.lblSelectSource);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.linkLabel8);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(3774))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260756);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(260788);
            this.Load += new System.EventHandler(this.ExportMboxData_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportMboxData_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        #region dataGrid method

        /// <summary>
        /// Runs on the UI thread through Invoke from LoadData. It adds the current row and scrolls
        /// to the last item, whose index is GetItemCount() - 1, for example 2 when the list holds 3
        /// rows. With savingProgress still null, nothing happens.
        /// </summary>
        private void AddProgressRow()
        {
            if (savingProgress != null)
            {
                dataGridView.AddObject(savingProgress);
                dataGridView.RefreshObject(savingProgress);
                dataGridView.EnsureVisible(dataGridView.GetItemCount() - 1);
            }
        }

        /// <summary>
        /// Redraws savingProgress from the counts the worker has changed since the last call. Rows
        /// of earlier folders are not redrawn.
        /// </summary>
        private void RefreshProgressRow()
        {
            if (savingProgress != null)
            {
                dataGridView.RefreshObject(savingProgress);
            }
        }

        /// <summary>
        /// Ends a run on the UI thread: re-enables Start, sets the status text and changes Start's
        /// text, which decides what the next click does in btnStart_Click. It then shows the
        /// completion box captioned with pd.pd_title.
        /// </summary>
        private void ShowRunCompleted()
        {
            this.btnStart.Enabled = true;
            this.lblSubject.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(556);
            btnStart.Text = N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(626);
            MessageBox.Show(N8th7T5Eqvh9nMkNN8.mlH4oH89fSnOI1K4Wp.oIp2h2Krio(648), pd.pd_title);
        }

        /// <summary>
        /// Disables Start for the duration of a run. LoadData calls it through Invoke as its first
        /// step, and ShowRunCompleted or the error path enables Start again.
        /// </summary>
        private void DisableStartButton()
        {
            this.btnStart.Enabled = false;
        }

        #endregion dataGrid method
    }
}
